/*
 * Binds YunvaIM.ImNetStateNotify for Lua as a class based on YunvaMsgBase, with a one-argument
 * New, __tostring and a single netState field. Both field callbacks take the object from stack
 * slot 1, and the setter also reads slot 2.
 */
using System;
using LuaInterface;

public class YunvaIM_ImNetStateNotifyWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(YunvaIM.ImNetStateNotify), typeof(YunvaMsgBase), null);
		L.RegFunction("New", _CreateYunvaIM_ImNetStateNotify);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("netState", get_netState, set_netState);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateYunvaIM_ImNetStateNotify(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				object arg0 = ToLua.ToVarObject(L, 1);
				YunvaIM.ImNetStateNotify obj = new YunvaIM.ImNetStateNotify(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: YunvaIM.ImNetStateNotify.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_netState(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImNetStateNotify obj = (YunvaIM.ImNetStateNotify)o;
			YunvaIM.YvNet ret = obj.netState;
			// netState is a YunvaIM.YvNet value, so it goes through the generic ToLua.Push
			// overload rather than a primitive push.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index netState on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_netState(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImNetStateNotify obj = (YunvaIM.ImNetStateNotify)o;
			// CheckObject raises an error unless slot 2 holds a YvNet. Only after that check is
			// the value cast and stored, so a rejected value leaves netState unchanged.
			YunvaIM.YvNet arg0 = (YunvaIM.YvNet)ToLua.CheckObject(L, 2, typeof(YunvaIM.YvNet));
			obj.netState = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index netState on a nil value" : e.Message);
		}
	}
}
