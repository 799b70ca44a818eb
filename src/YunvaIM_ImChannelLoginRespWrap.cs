/*
 * Exposes YunvaIM.ImChannelLoginResp to Lua. Register declares the type as a Lua class on top of
 * YunvaMsgBase and binds a one-argument constructor, string conversion, and a getter/setter pair
 * for each of four fields. Every callback takes the instance from Lua stack index 1, and a setter
 * also takes the new value from index 2. Each callback returns the count of values it pushed.
 * Exceptions are turned into Lua errors inside each callback.
 */
using System;
using LuaInterface;

public class YunvaIM_ImChannelLoginRespWrap
{
	public static void Register(LuaState L)
	{
		// The second argument makes YunvaMsgBase the Lua-side base of this class. Every
		// RegFunction and RegVar below must sit between BeginClass and EndClass.
		L.BeginClass(typeof(YunvaIM.ImChannelLoginResp), typeof(YunvaMsgBase), null);
		L.RegFunction("New", _CreateYunvaIM_ImChannelLoginResp);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// RegVar binds a Lua field name to a getter for reads and a setter for assignments.
		L.RegVar("result", get_result, set_result);
		L.RegVar("msg", get_msg, set_msg);
		L.RegVar("wildCard", get_wildCard, set_wildCard);
		L.RegVar("announcement", get_announcement, set_announcement);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets this static method be passed to native Lua as a callback under AOT
	/// compilation. Exactly one argument is accepted: ToVarObject converts any Lua value to an
	/// object, which is passed to the constructor. Zero or two arguments raise the
	/// invalid-arguments error, and an exception from the constructor becomes a Lua error through
	/// toluaL_exception.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateYunvaIM_ImChannelLoginResp(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				object obj = ToLua.ToVarObject(L, 1);
				YunvaIM.ImChannelLoginResp obj2 = new YunvaIM.ImChannelLoginResp(obj);
				ToLua.PushObject(L, obj2);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: YunvaIM.ImChannelLoginResp.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes result as a Lua integer and returns 1 for that single value. If ToObject finds
	/// nothing, o stays null and the catch reports indexing a nil value. A wrong-typed value fails
	/// the cast instead, and that exception's own message is reported.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_result(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelLoginResp obj = (YunvaIM.ImChannelLoginResp)o;
			int ret = obj.result;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index result on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Same shape as get_result, but msg goes to Lua as a string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_msg(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelLoginResp obj = (YunvaIM.ImChannelLoginResp)o;
			string ret = obj.msg;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index msg on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_wildCard(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelLoginResp obj = (YunvaIM.ImChannelLoginResp)o;
			// PushObject hands the List<string> to Lua as an object, not as a string or number
			// like the other fields.
			System.Collections.Generic.List<string> ret = obj.wildCard;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index wildCard on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_announcement(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelLoginResp obj = (YunvaIM.ImChannelLoginResp)o;
			string ret = obj.announcement;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index announcement on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setters return 0 because they push nothing back. luaL_checknumber raises a Lua error when
	/// argument 2 is not a number. The int cast then truncates toward zero, so assigning 2.9 from
	/// Lua stores 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_result(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelLoginResp obj = (YunvaIM.ImChannelLoginResp)o;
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
			YunvaIM.ImChannelLoginResp obj = (YunvaIM.ImChannelLoginResp)o;
			// The string is validated by CheckString before the field is touched.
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
	private static int set_wildCard(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelLoginResp obj = (YunvaIM.ImChannelLoginResp)o;
			// Argument 2 must pass CheckObject as a List<string>, and the field is only assigned
			// after that check succeeds.
			System.Collections.Generic.List<string> arg0 = (System.Collections.Generic.List<string>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<string>));
			obj.wildCard = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index wildCard on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_announcement(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelLoginResp obj = (YunvaIM.ImChannelLoginResp)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.announcement = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index announcement on a nil value" : e.Message);
		}
	}
}
