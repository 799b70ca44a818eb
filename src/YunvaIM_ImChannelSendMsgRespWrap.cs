/*
 * Binds YunvaIM.ImChannelSendMsgResp to Lua with ToLua, so scripts can build the object with New
 * and read or write its eleven registered fields. Five fields (result, type, voiceDurationTime,
 * shield, channel) cross as integers via lua_pushinteger and luaL_checknumber, and the other six
 * cross as strings. Every callback has the same shape: fetch the object from stack slot 1, cast
 * it, move one value, and convert any exception into a Lua error. Getters return 1 for the single
 * value they push; setters return 0.
 */
using System;
using LuaInterface;

public class YunvaIM_ImChannelSendMsgRespWrap
{
	public static void Register(LuaState L)
	{
		// The second argument names YunvaMsgBase as the parent, so members registered for that
		// base can also be reached on this class.
		L.BeginClass(typeof(YunvaIM.ImChannelSendMsgResp), typeof(YunvaMsgBase), null);
		L.RegFunction("New", _CreateYunvaIM_ImChannelSendMsgResp);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("result", get_result, set_result);
		L.RegVar("msg", get_msg, set_msg);
		L.RegVar("type", get_type, set_type);
		// Lua field names are case-sensitive. Here the key is wildCard and holds a string, whereas
		// ImChannelMotifyResp registers wildcard as a List<string>.
		L.RegVar("wildCard", get_wildCard, set_wildCard);
		L.RegVar("textMsg", get_textMsg, set_textMsg);
		L.RegVar("url", get_url, set_url);
		L.RegVar("voiceDurationTime", get_voiceDurationTime, set_voiceDurationTime);
		L.RegVar("expand", get_expand, set_expand);
		L.RegVar("shield", get_shield, set_shield);
		L.RegVar("channel", get_channel, set_channel);
		// Renaming a field means changing both its RegVar string and the matching get_/set_
		// methods, because the string is the key that Lua code indexes.
		L.RegVar("flag", get_flag, set_flag);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateYunvaIM_ImChannelSendMsgResp(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Exactly one Lua argument is accepted, and ToVarObject passes it to the constructor
			// as an untyped object. The catch reports any exception from that constructor without
			// a nil-index message.
			if (count == 1)
			{
				object arg0 = ToLua.ToVarObject(L, 1);
				YunvaIM.ImChannelSendMsgResp obj = new YunvaIM.ImChannelSendMsgResp(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises the Lua error, and its result is returned so the method still
				// fits the int-returning callback signature.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: YunvaIM.ImChannelSendMsgResp.New");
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
		// obj is declared outside the try so the catch can inspect it. If obj is still null, the
		// failure is reported as indexing result on a nil value. Otherwise the exception's own
		// message is used, for example an invalid cast when slot 1 holds another type.
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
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
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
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
	static int get_type(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
			// type is an int on this class and is pushed as a Lua integer, while
			// ImChannelPushMsgNotify exposes a field with the same name as a string.
			int ret = (int)o.type;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index type on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_wildCard(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
			string ret = (string)o.wildCard;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index wildCard on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textMsg(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
			string ret = (string)o.textMsg;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index textMsg on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_url(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
			string ret = (string)o.url;
			LuaDLL.lua_pushstring(L, ret);
			return 1;

		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index url on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_voiceDurationTime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
			// voiceDurationTime is returned as the stored whole number; no unit conversion happens
			// here.
			int ret = (int)o.voiceDurationTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index voiceDurationTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_expand(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
			string ret = (string)o.expand;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index expand on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shield(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
			// shield is cast to int and pushed with lua_pushinteger, so Lua receives an integer,
			// not a float.
			int ret = (int)o.shield;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index shield on a nil value" : e.Message);
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_channel(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
            int ret = (int)o.channel;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index channel on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_flag(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
            string ret = (string)o.flag;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index flag on a nil value" : e.Message);
        }
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_result(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
			// luaL_checknumber raises a Lua error when slot 2 is not a number. A number such as
			// 7.8 is truncated toward zero and stored as 7.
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
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
			// CheckString checks slot 2 before the assignment, so an error there leaves msg with
			// its old value.
			o.msg = ToLua.CheckString(L, 2);
            return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index msg on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_type(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
			// type is set from a number, not a string, so a Lua string argument goes through
			// luaL_checknumber and the Lua API's own number-conversion rules.
			o.type = (int)LuaDLL.luaL_checknumber(L, 2);
            return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index type on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_wildCard(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
			o.wildCard = ToLua.CheckString(L, 2);
            return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index wildCard on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textMsg(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
			o.textMsg = ToLua.CheckString(L, 2);
            return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index textMsg on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_url(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
			// url is stored exactly as given; no format check is made on the string.
			o.url = ToLua.CheckString(L, 2);
            return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index url on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_voiceDurationTime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
			// A fractional duration loses its fraction here: 12.5 becomes 12, and -0.5 becomes 0.
			o.voiceDurationTime = (int)LuaDLL.luaL_checknumber(L, 2);
            return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index voiceDurationTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_expand(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
			o.expand = ToLua.CheckString(L, 2);
            return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index expand on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shield(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
			o.shield = (int)LuaDLL.luaL_checknumber(L, 2);
            return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index shield on a nil value" : e.Message);
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_channel(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
            // The cast runs only after luaL_checknumber returns, so a non-number in slot 2 stops
            // the call before channel is touched.
            o.channel = (int)LuaDLL.luaL_checknumber(L, 2);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index channel on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_flag(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            YunvaIM.ImChannelSendMsgResp o = (YunvaIM.ImChannelSendMsgResp)obj;
            // flag is the last registered field. Like the other string setters, set_flag returns 0
            // because it pushes nothing back to Lua.
            o.flag = ToLua.CheckString(L, 2);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index flag on a nil value" : e.Message);
        }
    }
}
