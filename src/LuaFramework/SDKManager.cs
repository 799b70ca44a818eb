/*
 * Bridges the Unity game to its Android activity. Start must run first: it caches the player
 * activity that every other call goes through, and it caches the on-screen text. A purchase is
 * two-step. SDKPay stores the charge details in static fields and starts the Java-side payment,
 * and the Java side later calls payorderid, which reports those stored details with the order id
 * to UserInput.onChargeRequest. The other methods hand download results to GameManager, read the
 * app's signing signature hash and turn the app version into a single number.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;
using LuaFramework;
using Debugger = LuaInterface.Debugger;
using Object = UnityEngine.Object;
using System.Net.Sockets;
using LitJson;
using UnityEngine.SceneManagement;


namespace LuaFramework
{
	/// <summary>
	/// android中对sdk进行管理的manager，用以与android层进行交互和调用
	/// </summary>
    public class SDKManager : Manager
    {
		/// <summary>
		/// The unity player.
		/// </summary>
		private AndroidJavaClass unityPlayer;
		/// <summary>
		/// The current activity.
		/// </summary>
		private AndroidJavaObject currentActivity;
		/// <summary>
		/// Static, so every instance shares the order id set by payorderid and read by payresult.
		/// </summary>
		static string orderId; 
		/// <summary>
		/// The charge details below are written by SDKPay and kept until the next SDKPay call.
		/// </summary>
		static string chargeName,currencyType; 
		static double chargeAmount,virtualChargeAmount; 
		static string methodCharge;

		Text webdemo;

		private void Start ()
		{
			// The scene must contain an object named WebViewDemo with a Text component.
			webdemo = GameObject.Find ("WebViewDemo").GetComponent<Text>();
			//一旦该类开始运行，就在对其进行初始化时进行如下两步：
			//1、取得调用android端代码层中的unityplayer类
			unityPlayer =  new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			//2、取得unityplayer中的activity
			currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		}

		/// <summary>
		/// 震动手机的方法
		/// </summary>
		/// 
		public void doVibrator(int a,int b,int c,int d,int dotimes)
		{					
			currentActivity.Call ("dovibrator", a,b,c,d,dotimes);
		}
		//Android SDK
		public void SDKPay(string changeRate,string productId,float rmb,string productname, string serverId, string charId, string cporderid, string callbackInfo, double virtualAmount)
		{
			webdemo.text = "close";
			chargeName = productId; 
			chargeAmount = (double)rmb; 
			currencyType = "CNY"; 
			virtualChargeAmount = virtualAmount; 
			methodCharge = "未知";
			currentActivity.Call("sdkpay",changeRate,productId,rmb,productname,serverId,charId,cporderid,callbackInfo);
		}

		public void payresult(string s)
		{
			// The length check stops Substring from throwing on strings shorter than four
			// characters.
			if (s.Length >= 4 && s.Substring (0, 4) == "支付成功") {
			
				print ("传入onChargeSuccess的参数为:" + orderId);
			
			}
		}

		public void payorderid(string s)
		{
			webdemo.text = "close";
			orderId = s;
			// If SDKPay never ran, chargeName is null and both amounts are zero.
			UserInput.onChargeRequest (orderId, chargeName, chargeAmount, currencyType, virtualChargeAmount, methodCharge); 
			print (s);
		}

		public void downloadresult(string s)
		{
			GameManager.DownName = s;
			GameManager.DownSuccess = true;
		}

		public string IsCorrect()
		{
			//取得当前activity关联的packagemanager
			AndroidJavaObject pm = currentActivity.Call<AndroidJavaObject>("getPackageManager");
			// 获得当前应用程序包名
			string packageName = currentActivity.Call<string>("getPackageName");
			int GET_SIGNATURES = pm.GetStatic<int>("GET_SIGNATURES");
			// 得到包信息
			AndroidJavaObject packageInfo = pm.Call<AndroidJavaObject>("getPackageInfo",packageName,GET_SIGNATURES);
			// 得到签名
			AndroidJavaObject[] signature = packageInfo.Get<AndroidJavaObject[]>("signatures");
			// Returns "0" when there are no signatures.
			if (signature != null && signature.Length > 0) {
				// Only the first signature's Java hashCode is used, returned as a decimal string.
				int sum = signature[0].Call<int>("hashCode");
				print ("当前的签名的哈希值"+sum.ToString());
				return sum.ToString ();
			}
			else
			return "0";
		}

		public int GetMainVer()
		{
			string ver = Application.version;
			print("当前版本号=="+ver);
			// For "1.25.3" this gives 1*1000+25 = 1025. A version with fewer than two numeric
			// dot-separated parts throws.
			int mainver = Convert.ToInt32(ver.Split('.')[0])*1000 + Convert.ToInt32(ver.Split('.')[1]);
			return mainver;
		}
    }
}
