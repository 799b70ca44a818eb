/*
 * Exposes the C# type P2PChatMsg to Lua through tolua. Register opens a class table, binds the New
 * constructor and __tostring, then pairs each of the 15 fields with a getter and a setter before
 * closing the class. Each accessor is a LuaCSFunction callback that receives the raw Lua state. It
 * reads the target object from stack slot 1, and setters also read the new value from slot 2.
 * Getters push one value and return 1, setters return 0, and any managed exception is turned into
 * a Lua error with a nil-index message when slot 1 held no object.
 */
using LuaInterface;

/// <summary>
/// C#类封装给lua使用
/// </summary>
public class P2PChatMsgWrap
{
	/// <summary>
	/// 一般的类方法导出（内部实现）
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		/// <summary>
		/// 使用类 P2PChatMsg，继承自 object
		/// </summary>
		L.BeginClass(typeof(P2PChatMsg), typeof(object));
		// Lua code builds instances with P2PChatMsg.New(), which is handled by _CreateP2PChatMsg
		// and accepts only an empty argument list.
		L.RegFunction("New", _CreateP2PChatMsg);
		// Uses the shared tolua string conversion instead of a type-specific one, so tostring(msg)
		// in Lua goes through the object's own ToString.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar binds a Lua field name to a getter and setter pair, so msg.userID reads
		// through get_userID and msg.userID = 5 writes through set_userID; the quoted names are
		// what Lua scripts must use.
		L.RegVar("userID", get_userID, set_userID);
		L.RegVar("name", get_name, set_name);
		L.RegVar("signature", get_signature, set_signature);
		L.RegVar("headUrl", get_headUrl, set_headUrl);
		L.RegVar("sendTime", get_sendTime, set_sendTime);
		L.RegVar("type", get_type, set_type);
		L.RegVar("data", get_data, set_data);
		L.RegVar("imageUrl", get_imageUrl, set_imageUrl);
		L.RegVar("audioTime", get_audioTime, set_audioTime);
		L.RegVar("attach", get_attach, set_attach);
		L.RegVar("ext1", get_ext1, set_ext1);
		L.RegVar("index", get_index, set_index);
		L.RegVar("cloudMsgID", get_cloudMsgID, set_cloudMsgID);
		L.RegVar("cloudResource", get_cloudResource, set_cloudResource);
		// texture is the only Unity object field, so its accessors use the Unity-aware ToLua
		// helpers rather than the integer or string push and check calls.
		L.RegVar("texture", get_texture, set_texture);
		// Closes the class opened by BeginClass; every RegFunction and RegVar for this type has to
		// sit between these two calls to land in the right class table.
		L.EndClass();
	}

	//构造函数
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateP2PChatMsg(System.IntPtr L)
	{
		try
		{
			// The number of values on the Lua stack equals the argument count. P2PChatMsg.New()
			// gives 0, while the colon form P2PChatMsg:New() passes the class table as self and
			// gives 1.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				P2PChatMsg obj = new P2PChatMsg();
				// Pushes the new instance as userdata carrying the class metatable, and returning
				// 1 tells Lua the call produced one result.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any non-zero count raises a Lua error instead of building an object; for example
				// New(5) sees count 1 and lands here.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: P2PChatMsg.New");
			}
		}
		catch(System.Exception e)
		{
			// Converts a managed exception thrown during construction into a Lua error, so the
			// script sees a normal error rather than an unhandled C# exception.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	//取类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_userID(System.IntPtr L)
	{
		// Declared outside the try block so the catch clause can tell whether slot 1 produced an
		// object when choosing its error message.
		object obj = null;

		try
		{
			// For field access from Lua, slot 1 holds the object being indexed, the msg in
			// msg.userID.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// If slot 1 holds some other C# type, this cast throws InvalidCastException and the
			// catch reports e.Message, because obj is not null.
			P2PChatMsg o = (P2PChatMsg)obj;
			// If slot 1 was nil, obj is null and the cast yields null, so reading the field throws
			// NullReferenceException. The catch then reports "attempt to index userID on a nil
			// value" instead of the raw .NET message.
			int ret = o.userID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// The ternary picks the Lua-style nil message only for a missing object; every other
			// failure passes through the exception's own text.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index userID on a nil value" : e.Message);
		}
	}

	//取类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_name(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			string ret = o.name;
			// The string field is pushed as a Lua string; the getters for every string field
			// follow this same pattern.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index name on a nil value" : e.Message);
		}
	}

	//取类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_signature(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			string ret = o.signature;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index signature on a nil value" : e.Message);
		}
	}

	//取类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_headUrl(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			string ret = o.headUrl;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index headUrl on a nil value" : e.Message);
		}
	}

	//取类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_sendTime(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			// sendTime is stored as an int and reaches Lua as an integer, with no conversion
			// applied in either direction by this wrapper.
			int ret = o.sendTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index sendTime on a nil value" : e.Message);
		}
	}

	//取类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_type(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			int ret = o.type;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index type on a nil value" : e.Message);
		}
	}

	//取类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_data(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			string ret = o.data;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index data on a nil value" : e.Message);
		}
	}

	//取类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_imageUrl(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			string ret = o.imageUrl;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index imageUrl on a nil value" : e.Message);
		}
	}

	//取类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_audioTime(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			int ret = o.audioTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index audioTime on a nil value" : e.Message);
		}
	}

	//取类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_attach(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			string ret = o.attach;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index attach on a nil value" : e.Message);
		}
	}

	//取类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ext1(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			string ret = o.ext1;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ext1 on a nil value" : e.Message);
		}
	}

	//取类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_index(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			int ret = o.index;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index index on a nil value" : e.Message);
		}
	}

	//取类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_cloudMsgID(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			int ret = o.cloudMsgID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index cloudMsgID on a nil value" : e.Message);
		}
	}

	//取类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_cloudResource(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			string ret = o.cloudResource;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index cloudResource on a nil value" : e.Message);
		}
	}

	//取类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_texture(System.IntPtr L)
	{
		object obj = null;

		try
		{
			// Same slot 1 lookup as the other getters; only the push call differs because the
			// value is a Unity object.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			UnityEngine.Texture2D ret = o.texture;
			// ToLua.Push takes the Unity-aware path for Texture2D, unlike the lua_pushinteger and
			// lua_pushstring calls used for the plain fields.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index texture on a nil value" : e.Message);
		}
	}

	//设类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_userID(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			// luaL_checknumber raises a Lua error if slot 2 is not a number. The double is then
			// truncated toward zero by the int cast, so assigning 3.9 from Lua stores 3 and -3.9
			// stores -3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.userID = arg0;
			// Returning 0 tells Lua the assignment produces no results, which matches how a field
			// store behaves.
			return 0;
		}
		catch(System.Exception e)
		{
			// A setter called on nil reports the same nil-index message as its getter, because obj
			// stays null before the field write throws.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index userID on a nil value" : e.Message);
		}
	}

	//设类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_name(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			// CheckString validates slot 2 as a string and raises a Lua error otherwise, so a bad
			// value never reaches the field write below it.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			o.name = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index name on a nil value" : e.Message);
		}
	}

	//设类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_signature(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			o.signature = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index signature on a nil value" : e.Message);
		}
	}

	//设类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_headUrl(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			o.headUrl = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index headUrl on a nil value" : e.Message);
		}
	}

	//设类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_sendTime(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			// Same numeric check and truncation as set_userID; for example a Lua value of 1.5 is
			// stored as 1.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.sendTime = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index sendTime on a nil value" : e.Message);
		}
	}

	//设类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_type(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.type = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index type on a nil value" : e.Message);
		}
	}

	//设类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_data(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			o.data = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index data on a nil value" : e.Message);
		}
	}

	//设类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_imageUrl(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			o.imageUrl = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index imageUrl on a nil value" : e.Message);
		}
	}

	//设类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_audioTime(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			// audioTime goes through the same numeric path, so a fractional value from Lua loses
			// its fraction when it is stored.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.audioTime = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index audioTime on a nil value" : e.Message);
		}
	}

	//设类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_attach(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			o.attach = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index attach on a nil value" : e.Message);
		}
	}

	//设类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ext1(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			o.ext1 = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ext1 on a nil value" : e.Message);
		}
	}

	//设类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_index(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			// index follows the same numeric path as the other int setters, checking slot 2 before
			// it casts and assigns.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.index = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index index on a nil value" : e.Message);
		}
	}

	//设类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_cloudMsgID(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			// cloudMsgID uses the int path too, so Lua numbers are truncated before the
			// assignment.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.cloudMsgID = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index cloudMsgID on a nil value" : e.Message);
		}
	}

	//设类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_cloudResource(System.IntPtr L)
	{
		object obj = null;

		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			// cloudResource is a string field, so it goes through CheckString rather than the
			// numeric check.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			o.cloudResource = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index cloudResource on a nil value" : e.Message);
		}
	}

	//设类成员，无需判空
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_texture(System.IntPtr L)
	{
		object obj = null;

		try
		{
			// The target object comes from slot 1 exactly as in every other setter; the new
			// texture is in slot 2.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			P2PChatMsg o = (P2PChatMsg)obj;
			// CheckUnityObject checks that slot 2 holds a Texture2D and raises a Lua error
			// otherwise, and the explicit cast narrows the returned object to the field's type.
			UnityEngine.Texture2D arg0 = (UnityEngine.Texture2D)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Texture2D));
			o.texture = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			// The error handling matches every other accessor: a nil target gets the nil-index
			// message, and any other exception passes through its own message.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index texture on a nil value" : e.Message);
		}
	}
}
