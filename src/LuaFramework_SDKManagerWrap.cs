/// <summary>
/// Exposes LuaFramework.SDKManager to Lua as a class with Manager as its base type, registering
/// seven instance methods plus the __eq and __tostring metamethods. Each callback reads its
/// arguments by position from the Lua stack, with the receiver at index 1, and calls the matching
/// SDKManager method. It returns the number of values it pushed back to Lua. An exception thrown
/// while checking arguments or during the call is caught and passed to toluaL_exception rather than
/// escaping into native code.
/// </summary>
public class LuaFramework_SDKManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Naming Manager as the base type lets Lua code reach Manager's registered members through
		// an SDKManager instance.
		L.BeginClass(typeof(LuaFramework.SDKManager), typeof(Manager));
		L.RegFunction("doVibrator", doVibrator);
		L.RegFunction("SDKPay", SDKPay);
		L.RegFunction("payresult", payresult);
		L.RegFunction("payorderid", payorderid);
		L.RegFunction("downloadresult", downloadresult);
		L.RegFunction("IsCorrect", IsCorrect);
		L.RegFunction("GetMainVer", GetMainVer);
		// Binding __eq sends Lua's == on two wrapped objects through op_Equality below.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int doVibrator(System.IntPtr L)
	{
		try
		{
			// The count includes the receiver, so Lua must pass the object plus five numbers, as
			// obj:doVibrator(a, b, c, d, e) does.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			LuaFramework.SDKManager obj = (LuaFramework.SDKManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.SDKManager));
			// luaL_checknumber returns a double, and the int cast truncates toward zero, so 2.9
			// becomes 2 and -1.5 becomes -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			int arg4 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
			obj.doVibrator(arg0, arg1, arg2, arg3, arg4);
			// Zero tells Lua that no results were pushed.
			return 0;
		}
		catch (System.Exception e)
		{
			// Hands the caught exception to tolua so that it is reported as a Lua error, and
			// returns tolua's result.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SDKPay(System.IntPtr L)
	{
		try
		{
			// Ten slots hold the receiver plus nine arguments. They are read purely by position,
			// so the Lua call must list them in SDKPay's parameter order.
			LuaInterface.ToLua.CheckArgsCount(L, 10);
			LuaFramework.SDKManager obj = (LuaFramework.SDKManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.SDKManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			// This number is narrowed to float, while the last argument stays double. Large values
			// here can lose precision, for example 16777217 becomes 16777216.
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			string arg3 = LuaInterface.ToLua.CheckString(L, 5);
			string arg4 = LuaInterface.ToLua.CheckString(L, 6);
			string arg5 = LuaInterface.ToLua.CheckString(L, 7);
			string arg6 = LuaInterface.ToLua.CheckString(L, 8);
			string arg7 = LuaInterface.ToLua.CheckString(L, 9);
			double arg8 = LuaInterface.LuaDLL.luaL_checknumber(L, 10);
			obj.SDKPay(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int payresult(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.SDKManager obj = (LuaFramework.SDKManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.SDKManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.payresult(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int payorderid(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.SDKManager obj = (LuaFramework.SDKManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.SDKManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.payorderid(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int downloadresult(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.SDKManager obj = (LuaFramework.SDKManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.SDKManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.downloadresult(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsCorrect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.SDKManager obj = (LuaFramework.SDKManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.SDKManager));
			// The returned string is pushed as the only Lua result, which is why this callback
			// returns 1.
			string o = obj.IsCorrect();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetMainVer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.SDKManager obj = (LuaFramework.SDKManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.SDKManager));
			int o = obj.GetMainVer();
			// The int result is pushed as a Lua integer; returning 1 matches that single push.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a non-Unity object in either slot makes this cast
			// throw, and the catch reports it to Lua. The comparison then uses
			// UnityEngine.Object's overloaded ==.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
