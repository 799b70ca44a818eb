/// <summary>
/// Data holders: ThreadEvent pairs a Key with a parameter list, NotiData pairs a name with one
/// parameter, and TimerInfo holds a tick count, stop and delete flags and a Unity target.
/// </summary>
public class ThreadEvent
{
    public string Key;
    /// <summary>
    /// Created empty so that parameters can be added right away.
    /// </summary>
    public System.Collections.Generic.List<object> evParams = new System.Collections.Generic.List<object>();
}

public class NotiData
{
    public string evName;
    public object evParam;
    public NotiData(string name, object param)
    {
        this.evName = name;
        this.evParam = param;
    }
}
namespace LuaFramework
{
    using System.Collections.Generic;
    using UnityEngine;

public class TimerInfo {

	public long tick;
	public bool stop;
	public bool delete = false;
	public UnityEngine.Object target;
	public string className;

	public TimerInfo(string className, UnityEngine.Object target) {
		this.className = className;
		this.target = target;
	}
}
}
