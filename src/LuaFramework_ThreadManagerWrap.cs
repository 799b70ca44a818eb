/// <summary>
/// Exposes LuaFramework.ThreadManager to Lua with Manager as its base type, registering AddEvent,
/// __eq and __tostring. AddEvent accepts its callback either as a plain Lua function, which it
/// wraps in an Action&lt;NotiData&gt;, or as an object that already holds such a delegate. It then
/// queues the event through ThreadManager.AddEvent.
/// </summary>
public class LuaFramework_ThreadManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.ThreadManager), typeof(Manager));
		L.RegFunction("AddEvent", AddEvent);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddEvent(System.IntPtr L)
	{
		try
		{
			// The three arguments are the receiver, a ThreadEvent object and the callback, in that
			// order.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.ThreadManager obj = (LuaFramework.ThreadManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ThreadManager));
			ThreadEvent arg0 = (ThreadEvent)LuaInterface.ToLua.CheckObject(L, 2, typeof(ThreadEvent));
			System.Action<NotiData> arg1 = null;
			LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

			// Any value other than a Lua function must already be an Action<NotiData>, and
			// CheckObject rejects other types.
			if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action<NotiData>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Action<NotiData>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
				// DelegateFactory builds a C# delegate that invokes the Lua function, so
				// ThreadManager can call it like any Action<NotiData>.
				arg1 = DelegateFactory.CreateDelegate(typeof(System.Action<NotiData>), func) as System.Action<NotiData>;
			}

			obj.AddEvent(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// As in the other wrappers, a non-Unity object in either slot makes this cast throw,
			// and the error is reported to Lua.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
