/*
 * Lets Lua create and edit YunvaIM.ImChannelPushMsgNotify objects. Register publishes the type
 * under its YunvaMsgBase parent with a New constructor, __tostring and two string properties, type
 * and data. Each getter pushes one string and returns 1. Each setter reads a string from stack
 * slot 2, assigns it, and returns 0 because it pushes nothing.
 */
using System;
using LuaInterface;

public class YunvaIM_ImChannelPushMsgNotifyWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(YunvaIM.ImChannelPushMsgNotify), typeof(YunvaMsgBase), null);
		L.RegFunction("New", _CreateYunvaIM_ImChannelPushMsgNotify);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("type", get_type, set_type);
		L.RegVar("data", get_data, set_data);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateYunvaIM_ImChannelPushMsgNotify(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments on the stack. Only a count of exactly one
			// reaches the constructor; any other count raises the invalid-arguments error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				object arg0 = ToLua.ToVarObject(L, 1);
				YunvaIM.ImChannelPushMsgNotify obj = new YunvaIM.ImChannelPushMsgNotify(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: YunvaIM.ImChannelPushMsgNotify.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_type(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelPushMsgNotify o = (YunvaIM.ImChannelPushMsgNotify)obj;
			string ret = (string)o.type;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index type on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_data(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelPushMsgNotify o = (YunvaIM.ImChannelPushMsgNotify)obj;
			string ret = (string)o.data;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// The nil-value message is chosen only while obj is still null. If ToObject returned
			// an object of another type, the cast's own error text is passed on instead.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index data on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_type(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelPushMsgNotify o = (YunvaIM.ImChannelPushMsgNotify)obj;
			// The string is read into arg0 before the assignment, so if CheckString raises an
			// error the object's type keeps its old value.
			string arg0 = ToLua.CheckString(L, 2);
			o.type = arg0;
            return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index type on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_data(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelPushMsgNotify o = (YunvaIM.ImChannelPushMsgNotify)obj;
			string arg0 = ToLua.CheckString(L, 2);
			o.data = arg0;
            return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index data on a nil value" : e.Message);
		}
	}
}
