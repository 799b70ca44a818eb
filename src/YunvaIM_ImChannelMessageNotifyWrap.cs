/*
 * Exposes YunvaIM.ImChannelMessageNotify to Lua. Register declares it as a Lua class on top of
 * YunvaMsgBase and adds a one-argument New, string conversion, and a getter/setter pair for each
 * of eleven fields. Getters read the instance at Lua stack index 1 and push one value. Setters
 * also read the new value at index 2 and push nothing. The numeric fields come in two types, int
 * for channel and uint for userId, messageType, voiceDuration and shield, and the push and cast
 * calls differ to match. Every exception is caught in its callback and raised as a Lua error, with
 * a nil-specific message when no instance was found.
 */
using System;
using LuaInterface;

public class YunvaIM_ImChannelMessageNotifyWrap
{
	public static void Register(LuaState L)
	{
		// Registers this type with YunvaMsgBase as its Lua base. All registrations up to EndClass
		// attach to this class.
		L.BeginClass(typeof(YunvaIM.ImChannelMessageNotify), typeof(YunvaMsgBase), null);
		L.RegFunction("New", _CreateYunvaIM_ImChannelMessageNotify);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Lua field names match the C# members exactly, including case. So Lua uses wildcard here,
		// while the login response wrapper spells its list field wildCard.
		L.RegVar("userId", get_userId, set_userId);
		L.RegVar("messageBody", get_messageBody, set_messageBody);
		L.RegVar("nickname", get_nickname, set_nickname);
		L.RegVar("ext1", get_ext1, set_ext1);
		L.RegVar("ext2", get_ext2, set_ext2);
		L.RegVar("channel", get_channel, set_channel);
		L.RegVar("wildcard", get_wildcard, set_wildcard);
		L.RegVar("messageType", get_messageType, set_messageType);
		L.RegVar("voiceDuration", get_voiceDuration, set_voiceDuration);
		L.RegVar("attach", get_attach, set_attach);
		L.RegVar("shield", get_shield, set_shield);
		L.EndClass();
	}

	/// <summary>
	/// The attribute allows passing this method to native Lua under AOT compilation. New takes
	/// exactly one Lua value, converted by ToVarObject and forwarded to the constructor. Any other
	/// argument count raises the invalid-arguments error, and a constructor exception is converted
	/// by toluaL_exception.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateYunvaIM_ImChannelMessageNotify(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				object obj = ToLua.ToVarObject(L, 1);
				YunvaIM.ImChannelMessageNotify obj2 = new YunvaIM.ImChannelMessageNotify(obj);
				ToLua.PushObject(L, obj2);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: YunvaIM.ImChannelMessageNotify.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// userId is a uint and is pushed with lua_pushnumber. A Lua number holds every uint exactly,
	/// so 4294967295 reaches Lua unchanged.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_userId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			uint ret = obj.userId;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// o is still null here only when ToObject returned nothing, which produces the
			// nil-index message. Otherwise the caught exception's message is used, for example a
			// failed cast.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index userId on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes messageBody as a Lua string and returns 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_messageBody(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			string ret = obj.messageBody;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index messageBody on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_nickname(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			string ret = obj.nickname;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nickname on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// ext1 and ext2 are plain strings, read the same way as nickname.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_ext1(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			string ret = obj.ext1;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ext1 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_ext2(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			string ret = obj.ext2;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ext2 on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// channel is the one int field and goes out through lua_pushinteger, unlike the uint fields,
	/// which use lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_channel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			int ret = obj.channel;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index channel on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// In this class wildcard is a single string, pushed with lua_pushstring.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_wildcard(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			string ret = obj.wildcard;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index wildcard on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// messageType is a uint, so it takes the same lua_pushnumber path as userId.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_messageType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			uint ret = obj.messageType;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index messageType on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// voiceDuration is also a uint and uses lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_voiceDuration(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			uint ret = obj.voiceDuration;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index voiceDuration on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_attach(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			string ret = obj.attach;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index attach on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// shield is the last uint field and is pushed the same way.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_shield(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			uint ret = obj.shield;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index shield on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// luaL_checknumber raises a Lua error for a non-number argument 2. The uint cast then
	/// truncates the double toward zero, so 7.8 becomes 7.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_userId(IntPtr L)
	{
		object o = null;

		try
		{
			// o is assigned before the cast, so the catch can tell a missing instance from a
			// wrong-typed one.
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			obj.userId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index userId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_messageBody(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			// CheckString validates argument 2 before messageBody is overwritten.
			string arg0 = ToLua.CheckString(L, 2);
			obj.messageBody = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index messageBody on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_nickname(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			// Same string check as set_messageBody, applied to nickname.
			string arg0 = ToLua.CheckString(L, 2);
			obj.nickname = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nickname on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_ext1(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.ext1 = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ext1 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_ext2(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.ext2 = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ext2 on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// channel takes an int cast, so 3.9 from Lua stores 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_channel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.channel = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index channel on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Accepts one string, unlike the List&lt;string&gt; setter of the login response wrapper.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_wildcard(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.wildcard = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index wildcard on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Same uint truncation as set_userId, applied to messageType.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_messageType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			obj.messageType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index messageType on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// voiceDuration is stored through the same checked-number and uint-cast path.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_voiceDuration(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			obj.voiceDuration = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index voiceDuration on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// attach is validated by CheckString like the other string fields.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_attach(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.attach = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index attach on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// shield follows the uint setter pattern. Nothing is pushed, so the method returns 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_shield(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelMessageNotify obj = (YunvaIM.ImChannelMessageNotify)o;
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			obj.shield = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index shield on a nil value" : e.Message);
		}
	}
}
