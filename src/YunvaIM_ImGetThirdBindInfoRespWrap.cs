/*
 * Exposes YunvaIM.ImGetThirdBindInfoResp to Lua through the ToLua binding layer. Register declares
 * the type as a Lua class whose base is YunvaMsgBase. It binds a one-argument constructor, a
 * __tostring metamethod and ten fields, each read and written by a private static callback. Every
 * callback receives the raw Lua state, takes the target object from stack slot 1 and, for setters,
 * the new value from slot 2, then returns how many values it pushed. Exceptions are caught inside
 * each callback and handed to toluaL_exception, so they reach Lua as errors rather than unwinding
 * into native code.
 */
using System;
using LuaInterface;

public class YunvaIM_ImGetThirdBindInfoRespWrap
{
	/// <summary>
	/// Must run while the LuaState is building its bindings. BeginClass opens the class and
	/// EndClass closes it, so every RegFunction and RegVar call has to sit between the two.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(YunvaIM.ImGetThirdBindInfoResp), typeof(YunvaMsgBase), null);
		L.RegFunction("New", _CreateYunvaIM_ImGetThirdBindInfoResp);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a Lua field name with a getter and a setter. In Lua, reading
		// obj.result goes through get_result and assigning to it goes through set_result.
		L.RegVar("result", get_result, set_result);
		L.RegVar("msg", get_msg, set_msg);
		L.RegVar("yunvaId", get_yunvaId, set_yunvaId);
		L.RegVar("nickName", get_nickName, set_nickName);
		L.RegVar("iconUrl", get_iconUrl, set_iconUrl);
		L.RegVar("level", get_level, set_level);
		L.RegVar("vip", get_vip, set_vip);
		L.RegVar("ext", get_ext, set_ext);
		L.RegVar("sex", get_sex, set_sex);
		L.RegVar("uid", get_uid, set_uid);
		L.EndClass();
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute marks each callback so native Lua code can invoke it under
	/// ahead-of-time compilation.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateYunvaIM_ImGetThirdBindInfoResp(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with exactly one argument is accepted. ToVarObject turns that Lua value,
			// of any type, into a plain object for the constructor, and the new instance is pushed
			// back as the single result. Zero or two or more arguments fall through to the
			// "invalid arguments" error.
			if (count == 1)
			{
				object arg0 = ToLua.ToVarObject(L, 1);
				YunvaIM.ImGetThirdBindInfoResp obj = new YunvaIM.ImGetThirdBindInfoResp(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: YunvaIM.ImGetThirdBindInfoResp.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_result(IntPtr L)
	{
		// o is declared before the try so the catch can tell a nil receiver from other failures.
		// If slot 1 is nil, or ToObject itself throws, o stays null and the error reads "attempt
		// to index result on a nil value". If slot 1 holds an object of another type, the cast
		// fails and that exception's own message is used.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			int ret = obj.result;
			// result is an int, so it is pushed as a Lua integer. Returning 1 tells Lua that
			// exactly one value is on the stack.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index result on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_msg(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			string ret = obj.msg;
			// String fields are pushed with lua_pushstring, so Lua receives a plain string, not a
			// userdata.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index msg on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_yunvaId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			int ret = obj.yunvaId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index yunvaId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_nickName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			string ret = obj.nickName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nickName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_iconUrl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			string ret = obj.iconUrl;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iconUrl on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_level(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			// level is a string on this type, not a number, so Lua code comparing it numerically
			// must convert it first.
			string ret = obj.level;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index level on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_vip(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			// vip is also a string field and is pushed the same way as level.
			string ret = obj.vip;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vip on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_ext(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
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
	private static int get_sex(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			// sex is an int and is pushed as a Lua integer, unlike the string fields around it.
			int ret = obj.sex;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sex on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_uid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			// uid is a string, while yunvaId is an int, so the two identifiers reach Lua as
			// different types.
			string ret = obj.uid;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index uid on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setters reuse the getter pattern: the object comes from slot 1 and the new value from slot
	/// 2. They return 0 because nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_result(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			// luaL_checknumber raises an error unless slot 2 is a number. The cast to int drops
			// any fraction toward zero, so 2.9 stores 2 and -2.9 stores -2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.result = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index result on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_msg(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			// CheckString validates slot 2 and converts it to a C# string. If it rejects the
			// value, the error is raised before the assignment, so msg keeps its old content.
			string arg0 = ToLua.CheckString(L, 2);
			obj.msg = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index msg on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_yunvaId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			// yunvaId is truncated the same way as result, so assigning 10.5 from Lua stores 10.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.yunvaId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index yunvaId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_nickName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.nickName = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nickName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_iconUrl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.iconUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iconUrl on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_level(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			// level takes a string through CheckString, not a number, matching its getter.
			string arg0 = ToLua.CheckString(L, 2);
			obj.level = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index level on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_vip(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.vip = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vip on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_ext(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.ext = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ext on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_sex(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			// sex is checked as a number and truncated to int, like result.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.sex = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sex on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_uid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImGetThirdBindInfoResp obj = (YunvaIM.ImGetThirdBindInfoResp)o;
			// uid is set from a string, so a Lua number passed here is not handled like the
			// numeric setters.
			string arg0 = ToLua.CheckString(L, 2);
			obj.uid = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index uid on a nil value" : e.Message);
		}
	}
}
