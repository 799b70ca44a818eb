using UnityEngine;

public class UserVibration : MonoBehaviour {
	public UserVibration()
	{

	}
	// Use this for initialization
	void Start () {
		// Android only: reaches the current activity through the UnityPlayer class.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		int num = jo.Call<int>("MAX",1,2);
		jo.Dispose();
		jc.Dispose();
	}
		
	// Update is called once per frame
	void Update () {
		
	}
	

}
