/*
 * Binds YunvaIM.ImRecordFinishPlayResp for Lua as a class based on YunvaMsgBase. It has a
 * one-argument New, __tostring and three fields: result, describe and ext. Getters read the object
 * from stack slot 1 and push one value. Setters also read the new value from slot 2 and push
 * nothing. Failures in any callback are converted to Lua errors, with a "nil value" message when
 * slot 1 yielded no object.
 */
using System;
using LuaInterface;

public class YunvaIM_ImRecordFinishPlayRespWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(YunvaIM.ImRecordFinishPlayResp), typeof(YunvaMsgBase), null);
		L.RegFunction("New", _CreateYunvaIM_ImRecordFinishPlayResp);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("result", get_result, set_result);
		L.RegVar("describe", get_describe, set_describe);
		L.RegVar("ext", get_ext, set_ext);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateYunvaIM_ImRecordFinishPlayResp(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// As in the other wraps, New requires exactly one argument, converted with ToVarObject
			// before it is passed to the constructor.
			if (count == 1)
			{
				object arg0 = ToLua.ToVarObject(L, 1);
				YunvaIM.ImRecordFinishPlayResp obj = new YunvaIM.ImRecordFinishPlayResp(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: YunvaIM.ImRecordFinishPlayResp.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_result(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImRecordFinishPlayResp obj = (YunvaIM.ImRecordFinishPlayResp)o;
			uint ret = obj.result;
			// On this type, result is a uint and is pushed as a Lua number, not an integer. A uint
			// converts to double exactly, so a value such as 4000000000, above the int range,
			// reaches Lua unchanged.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index result on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_describe(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImRecordFinishPlayResp obj = (YunvaIM.ImRecordFinishPlayResp)o;
			string ret = obj.describe;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index describe on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_ext(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImRecordFinishPlayResp obj = (YunvaIM.ImRecordFinishPlayResp)o;
			string ret = obj.ext;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ext on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_result(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImRecordFinishPlayResp obj = (YunvaIM.ImRecordFinishPlayResp)o;
			// luaL_checknumber requires a number in slot 2, and the cast to uint drops any
			// fraction, so 12.6 stores 12.
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			obj.result = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index result on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_describe(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImRecordFinishPlayResp obj = (YunvaIM.ImRecordFinishPlayResp)o;
			// describe is set from a string via CheckString. If the value is rejected, the error
			// fires before the assignment and the field is left as it was.
			string arg0 = ToLua.CheckString(L, 2);
			obj.describe = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index describe on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_ext(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImRecordFinishPlayResp obj = (YunvaIM.ImRecordFinishPlayResp)o;
			// ext follows the same string pattern as describe.
			string arg0 = ToLua.CheckString(L, 2);
			obj.ext = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ext on a nil value" : e.Message);
		}
	}
}
