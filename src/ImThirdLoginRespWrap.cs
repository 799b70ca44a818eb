/// <summary>
/// Exposes ImThirdLoginResp to Lua through the LuaInterface binding. Register declares the class
/// with YunvaMsgBase as its base type, then attaches a constructor, a string conversion and one
/// getter/setter pair per field. Each callback receives the raw Lua state, reads its arguments from
/// stack slots (the instance at 1, a new value at 2), and returns how many values it pushed back.
/// Getters push int fields as Lua integers and the rest as strings, while setters convert the Lua
/// value and write it straight into the object's field. Each callback catches .NET exceptions and
/// turns them into Lua errors.
/// </summary>
public class ImThirdLoginRespWrap {
	/// <summary>
	/// Registration must happen between BeginClass and EndClass so that every function and variable
	/// below attaches to the ImThirdLoginResp class table rather than to whatever class was open
	/// before.
	/// </summary>
	public static void Register(LuaInterface.LuaState L) {
		L.BeginClass(typeof(ImThirdLoginResp), typeof(YunvaMsgBase));
		L.RegFunction("New", _CreateImThirdLoginResp);
		// __tostring is routed to the library's shared op_ToString, so Lua's tostring on an
		// instance goes through the common conversion instead of a routine written for this class.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a Lua field name with the getter and setter defined further down.
		// result, userId and sex travel as integers, and every other field travels as a string.
		L.RegVar("result", get_result, set_result);
		L.RegVar("msg", get_msg, set_msg);
		L.RegVar("userId", get_userId, set_userId);
		L.RegVar("nickName", get_nickName, set_nickName);
		L.RegVar("iconUrl", get_iconUrl, set_iconUrl);
		L.RegVar("thirdUserId", get_thirdUserId, set_thirdUserId);
		L.RegVar("thirdUseName", get_thirdUseName, set_thirdUseName);
		L.RegVar("level", get_level, set_level);
		L.RegVar("vip", get_vip, set_vip);
		L.RegVar("ext", get_ext, set_ext);
		L.RegVar("sex", get_sex, set_sex);
		// EndClass closes the registration opened by BeginClass; another class can only be
		// registered after this call.
		L.EndClass();
	}

	/// <summary>
	/// This callback backs ImThirdLoginResp.New in Lua. The attribute marks it as a native callback
	/// of the LuaCSFunction shape, and the int it returns is the number of values left on the Lua
	/// stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateImThirdLoginResp(System.IntPtr L) {
		try {
			// The argument count picks the constructor: New() with nothing uses the parameterless
			// one, and New(x) with one value uses the overload taking an object.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0) {
				ImThirdLoginResp obj = new ImThirdLoginResp();
				// The new instance is pushed as userdata, and returning 1 tells Lua one result is
				// on the stack.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			} else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(object))) {
				// ToVarObject turns the Lua value in slot 1 into a .NET object before it is handed
				// to the constructor.
				object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
				ImThirdLoginResp obj = new ImThirdLoginResp(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}

			// Two or more arguments, or one that fails the type check, end here with a Lua error
			// naming the constructor. The throw call's return value is passed back as this
			// callback's result.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ImThirdLoginResp.New");
		}
		catch(System.Exception e) {
			// An exception from either constructor is turned into a Lua error here instead of
			// escaping the callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_result(System.IntPtr L) {
		// o is declared outside the try so the catch block can tell a nil instance apart from
		// other failures.
		object o = null;
		try {
			// Slot 1 holds the instance. If it is nil, o stays null, the cast yields null, and
			// reading the field throws, which the catch reports as indexing a nil value. An object
			// of another type fails the cast instead, and its own exception message is used.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			int ret = obj.result;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			// Only a null o selects the nil-value text. With any other failure, e.Message goes to
			// Lua unchanged.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index result on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_msg(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			string ret = obj.msg;
			// String fields are pushed with lua_pushstring, and integer fields with
			// lua_pushinteger. Apart from that, every getter below has the same shape as
			// get_result.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index msg on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_userId(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			int ret = obj.userId;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index userId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_nickName(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			string ret = obj.nickName;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nickName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_iconUrl(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			string ret = obj.iconUrl;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iconUrl on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_thirdUserId(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			string ret = obj.thirdUserId;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index thirdUserId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_thirdUseName(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			string ret = obj.thirdUseName;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index thirdUseName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_level(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			// level is a string field, so this getter pushes a Lua string, unlike the integer
			// getters for result, userId and sex.
			string ret = obj.level;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index level on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_vip(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			// vip is also a string field and comes back to Lua as a string, not a number.
			string ret = obj.vip;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vip on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ext(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			string ret = obj.ext;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ext on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_sex(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			int ret = obj.sex;
			// sex is an int field, so it is pushed as a Lua integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sex on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Each setter takes the instance from slot 1 and the new value from slot 2, and returns 0
	/// because it pushes nothing back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_result(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			// luaL_checknumber raises a Lua error if slot 2 is not a number. The double it returns
			// is cast to int, which drops any fraction toward zero, so 3.9 stores 3 and -2.5
			// stores -2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// A nil instance is only detected at this assignment, after slot 2 has already been
			// read, because the null cast above does not throw.
			obj.result = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index result on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_msg(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			// CheckString reads slot 2 as a string before it is stored. No length or format check
			// is applied to the value.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.msg = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index msg on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_userId(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			// userId uses the same number-to-int conversion as result, so fractional input is
			// truncated before it is stored.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.userId = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index userId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_nickName(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.nickName = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nickName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_iconUrl(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.iconUrl = arg0;
			return 0;
		}
		catch(System.Exception e) {
			// The error text names the field, so a Lua caller can see which assignment hit a nil
			// instance.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iconUrl on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_thirdUserId(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.thirdUserId = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index thirdUserId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_thirdUseName(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.thirdUseName = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index thirdUseName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_level(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			// Even though level is a string field, a Lua number passed here goes through
			// CheckString, not luaL_checknumber.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.level = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index level on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_vip(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.vip = arg0;
			return 0;
		}
		catch(System.Exception e) {
			// As with every setter, a failure leaves the field unchanged, because the assignment
			// is the last step before returning.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vip on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ext(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.ext = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ext on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_sex(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ImThirdLoginResp obj = (ImThirdLoginResp)o;
			// sex uses the same truncating cast as result and userId, and the value is stored with
			// no range check.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.sex = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sex on a nil value" : e.Message);
		}
	}
}
