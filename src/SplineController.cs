using UnityEngine;

public enum eOrientationMode { NODE = 0, TANGENT }

public enum eWrapMode { ONCE, LOOP }

/// <summary>
/// Settings of a spline walk, set from Lua through SplineControllerWrap.
/// </summary>
public class SplineController : MonoBehaviour
{
    public GameObject SplineRoot;
    public float Duration = 10;
    public eOrientationMode OrientationMode = eOrientationMode.NODE;
    public eWrapMode WrapMode = eWrapMode.ONCE;
    public bool AutoStart = true;
    public bool AutoClose = true;
    public bool HideOnExecute = true;
}
