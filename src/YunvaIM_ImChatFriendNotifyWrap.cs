/*
 * Makes YunvaIM.ImChatFriendNotify usable from Lua. Register adds a one-argument New constructor,
 * __tostring, and a single chatMsg property whose value is a P2PChatMsg object rather than a
 * string or number.
 */
using System;
using LuaInterface;

public class YunvaIM_ImChatFriendNotifyWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(YunvaIM.ImChatFriendNotify), typeof(YunvaMsgBase), null);
		L.RegFunction("New", _CreateYunvaIM_ImChatFriendNotify);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("chatMsg", get_chatMsg, set_chatMsg);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateYunvaIM_ImChatFriendNotify(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				object arg0 = ToLua.ToVarObject(L, 1);
				YunvaIM.ImChatFriendNotify obj = new YunvaIM.ImChatFriendNotify(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: YunvaIM.ImChatFriendNotify.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chatMsg(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChatFriendNotify o = (YunvaIM.ImChatFriendNotify)obj;
			// The P2PChatMsg is pushed with PushObject as a C# object, not broken into separate
			// Lua values.
			P2PChatMsg ret = (P2PChatMsg)o.chatMsg;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index chatMsg on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chatMsg(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			YunvaIM.ImChatFriendNotify o = (YunvaIM.ImChatFriendNotify)obj;
			// CheckObject checks slot 2 against P2PChatMsg before the cast, and the assignment
			// happens only after that check returns.
			o.chatMsg = (P2PChatMsg)ToLua.CheckObject(L, 2, typeof(P2PChatMsg));
            return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index chatMsg on a nil value" : e.Message);
		}
	}
}
