/*
 * Exposes YunvaIM.ImChannelMotifyResp to Lua through ToLua. Register declares the class under
 * YunvaMsgBase and adds a New constructor, a __tostring hook and three properties, each wired to a
 * static get_/set_ callback. Every callback reads its arguments from the Lua stack in L, works on
 * the C# object, and returns how many values it pushed. Exceptions are caught and turned into Lua
 * errors with toluaL_exception, and Register has to run before Lua code uses the class.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class YunvaIM_ImChannelMotifyRespWrap
{
	/// <summary>
	/// BeginClass and EndClass bracket the registration. Every RegFunction and RegVar between them
	/// attaches to this class, so new members must be added inside the pair.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(YunvaIM.ImChannelMotifyResp), typeof(YunvaMsgBase), null);
		L.RegFunction("New", _CreateYunvaIM_ImChannelMotifyResp);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("result", get_result, set_result);
		L.RegVar("msg", get_msg, set_msg);
		L.RegVar("wildcard", get_wildcard, set_wildcard);
		L.EndClass();
	}

	/// <summary>
	/// Lua calls this as New(x) and it needs exactly one argument. ToVarObject takes that argument
	/// as a plain object for the constructor, so New() or New(a, b) ends in the luaL_throw branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateYunvaIM_ImChannelMotifyResp(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				object arg0 = ToLua.ToVarObject(L, 1);
				YunvaIM.ImChannelMotifyResp obj = new YunvaIM.ImChannelMotifyResp(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: YunvaIM.ImChannelMotifyResp.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_result(IntPtr L)
	{
		// obj starts as null so the catch can tell a nil receiver from other failures. A null
		// passes the cast, o.result then throws, and the message reads as a nil-index error. With
		// an object of the wrong type the cast fails while obj is set, so e.Message is used.
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMotifyResp o = (YunvaIM.ImChannelMotifyResp)obj;
			int ret = (int)o.result;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index result on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msg(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMotifyResp o = (YunvaIM.ImChannelMotifyResp)obj;
			string ret = (string)o.msg;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index msg on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_wildcard(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMotifyResp o = (YunvaIM.ImChannelMotifyResp)obj;
			List<string> ret = (List<string>)o.wildcard;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index wildcard on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_result(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMotifyResp o = (YunvaIM.ImChannelMotifyResp)obj;
			// luaL_checknumber rejects non-numbers, and the cast drops the fraction toward zero,
			// so 2.9 stores 2 and -2.9 stores -2.
			o.result = (int)LuaDLL.luaL_checknumber(L, 2);
            return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index result on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msg(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMotifyResp o = (YunvaIM.ImChannelMotifyResp)obj;
			o.msg = ToLua.CheckString(L, 2);
            return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index msg on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_wildcard(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMotifyResp o = (YunvaIM.ImChannelMotifyResp)obj;
			// CheckObject checks slot 2 against List<string> before the assignment, so a failed
			// check leaves wildcard unchanged.
			o.wildcard = (List<string>)ToLua.CheckObject(L, 2, typeof(List<string>));
            return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index wildcard on a nil value" : e.Message);
		}
	}
}
