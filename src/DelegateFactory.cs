using System;
using LuaInterface;

/// <summary>
/// Turns a Lua function into the C# delegate that a wrap hands on.
/// </summary>
public static class DelegateFactory
{
    /// <summary>
    /// Only Action&lt;NotiData&gt; is asked for (ThreadManager's AddEvent); each call hands the
    /// NotiData to the Lua function.
    /// </summary>
    public static Delegate CreateDelegate(Type t, LuaFunction func)
    {
        return new Action<NotiData>(data => func.Call(data));
    }
}
