/// <summary>
/// Exposes the List&lt;HistoryMsgInfo&gt; enumerator struct to Lua through ToLua, so Lua scripts
/// can step through a history message list. Register binds Lua-visible names to the static
/// callbacks below, with Current as a read-only property. Each callback reads its arguments from
/// the Lua stack at L and returns how many results it pushed. Because the enumerator is a value
/// type, the callbacks that change its position store the changed copy back into the caller's Lua
/// value.
/// </summary>
public class System_Collections_Generic_List_HistoryMsgInfo_EnumeratorWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.List<HistoryMsgInfo>.Enumerator), null, "Enumerator");
		L.RegFunction("Dispose", new LuaInterface.LuaCSFunction(Dispose));
		L.RegFunction("MoveNext", new LuaInterface.LuaCSFunction(MoveNext));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateSystem_Collections_Generic_List_HistoryMsgInfo_Enumerator));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.RegVar("Current", new LuaInterface.LuaCSFunction(get_Current), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSystem_Collections_Generic_List_HistoryMsgInfo_Enumerator(System.IntPtr L)
	{
		// The pushed default enumerator is not attached to any list.
		LuaInterface.ToLua.Push(L, (System.Collections.IEnumerator)default(System.Collections.Generic.List<HistoryMsgInfo>.Enumerator));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Dispose(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<HistoryMsgInfo>.Enumerator obj = (System.Collections.Generic.List<HistoryMsgInfo>.Enumerator)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<HistoryMsgInfo>.Enumerator));
			// Unboxing gave obj a copy of the struct, so Dispose changes only this local.
			obj.Dispose();
			// SetBack writes the changed copy back into argument 1, so later calls see its state.
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int MoveNext(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<HistoryMsgInfo>.Enumerator obj = (System.Collections.Generic.List<HistoryMsgInfo>.Enumerator)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<HistoryMsgInfo>.Enumerator));
			bool o = obj.MoveNext();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// Without this write-back, the advanced position would stay in the local copy, and the
			// next MoveNext would start again from the old position.
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Current(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// Unboxing a null o throws here; the catch turns that into a nil-index message.
			System.Collections.Generic.List<HistoryMsgInfo>.Enumerator obj = (System.Collections.Generic.List<HistoryMsgInfo>.Enumerator)o;
			HistoryMsgInfo ret = obj.Current;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Current on a nil value" : e.Message);
		}
	}
}
