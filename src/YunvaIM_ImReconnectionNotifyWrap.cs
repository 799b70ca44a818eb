/*
 * Binds YunvaIM.ImReconnectionNotify for Lua as a class based on YunvaMsgBase, with a one-argument
 * New, __tostring and one integer field, userid.
 */
using System;
using LuaInterface;

public class YunvaIM_ImReconnectionNotifyWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(YunvaIM.ImReconnectionNotify), typeof(YunvaMsgBase), null);
		L.RegFunction("New", _CreateYunvaIM_ImReconnectionNotify);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("userid", get_userid, set_userid);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateYunvaIM_ImReconnectionNotify(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The constructor accepts exactly one argument; any other count raises the "invalid
			// arguments" error.
			if (count == 1)
			{
				object arg0 = ToLua.ToVarObject(L, 1);
				YunvaIM.ImReconnectionNotify obj = new YunvaIM.ImReconnectionNotify(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: YunvaIM.ImReconnectionNotify.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_userid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImReconnectionNotify obj = (YunvaIM.ImReconnectionNotify)o;
			int ret = obj.userid;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index userid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_userid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImReconnectionNotify obj = (YunvaIM.ImReconnectionNotify)o;
			// luaL_checknumber requires a number in slot 2. The cast to int truncates toward zero,
			// so 7.8 stores 7.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.userid = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index userid on a nil value" : e.Message);
		}
	}
}
