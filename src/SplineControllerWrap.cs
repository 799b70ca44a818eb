/*
 * Exposes SplineController to Lua through the ToLua binding layer. Register builds the Lua class
 * table, which links the equality and string metamethods and seven properties to static callbacks.
 * Each callback reads the Lua stack given as an IntPtr, with the controller at index 1 and, for
 * setters, the new value at index 2. Getters push one value and return 1, setters assign and
 * return 0, and every callback catches exceptions and reports them to Lua through
 * toluaL_exception.
 */
using System;
using LuaInterface;
using UnityEngine;

public class SplineControllerWrap
{
    public static void Register(LuaState L)
    {
        // Registrations between BeginClass and EndClass attach to SplineController's table, and
        // MonoBehaviour is passed as its base type; EndClass must come after the last RegVar.
        L.BeginClass(typeof(SplineController), typeof(MonoBehaviour));
        // Lua calls __eq when == compares two userdata values, so the comparison is routed to
        // op_Equality below.
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // Each RegVar pairs a getter with a setter: reading controller.SplineRoot in Lua runs
        // get_SplineRoot, and assigning it runs set_SplineRoot.
        L.RegVar("SplineRoot", get_SplineRoot, set_SplineRoot);
        L.RegVar("Duration", get_Duration, set_Duration);
        L.RegVar("OrientationMode", get_OrientationMode, set_OrientationMode);
        L.RegVar("WrapMode", get_WrapMode, set_WrapMode);
        L.RegVar("AutoStart", get_AutoStart, set_AutoStart);
        L.RegVar("AutoClose", get_AutoClose, set_AutoClose);
        L.RegVar("HideOnExecute", get_HideOnExecute, set_HideOnExecute);
        L.EndClass();
    }

    /// <summary>
    /// The attribute marks the method as a callback that native Lua code calls into, which
    /// ahead-of-time compiled Unity builds require.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int op_Equality(IntPtr L)
    {
        try
        {
            // Exactly two arguments are required, the two operands of ==.
            ToLua.CheckArgsCount(L, 2);
            // Casting both sides to UnityEngine.Object makes == use Unity's overloaded operator,
            // under which a destroyed object compares equal to null; an operand that is not a
            // UnityEngine.Object fails the cast and goes to the catch.
            UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
            bool ret = left == right;
            LuaDLL.lua_pushboolean(L, ret);
            // The return value tells Lua how many results were pushed, here the single boolean.
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SplineRoot(IntPtr L)
    {
        // o is declared outside the try so the catch can tell whether the self argument was nil.
        object o = null;

        try
        {
            // When the Lua self argument is nil, o is null, the cast still succeeds, and reading
            // obj.SplineRoot throws; the catch then sees o == null.
            o = ToLua.ToObject(L, 1);
            SplineController obj = (SplineController)o;
            GameObject ret = obj.SplineRoot;
            ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            // For example, nilValue.SplineRoot in Lua yields "attempt to index SplineRoot on a nil
            // value", while any other failure passes the exception's own message.
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SplineRoot on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Duration(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            SplineController obj = (SplineController)o;
            float ret = obj.Duration;
            // The float is widened to a Lua number, so 2.5 reads back in Lua as 2.5.
            LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Duration on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_OrientationMode(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            SplineController obj = (SplineController)o;
            eOrientationMode ret = obj.OrientationMode;
            // Enum values go through ToLua.Push, unlike the float and bool getters, which push
            // with LuaDLL calls.
            ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OrientationMode on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_WrapMode(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            SplineController obj = (SplineController)o;
            eWrapMode ret = obj.WrapMode;
            ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WrapMode on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_AutoStart(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            SplineController obj = (SplineController)o;
            bool ret = obj.AutoStart;
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoStart on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_AutoClose(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            SplineController obj = (SplineController)o;
            bool ret = obj.AutoClose;
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoClose on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_HideOnExecute(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            SplineController obj = (SplineController)o;
            bool ret = obj.HideOnExecute;
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HideOnExecute on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_SplineRoot(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            SplineController obj = (SplineController)o;
            // CheckUnityObject validates that argument 2 is a GameObject before the assignment, so
            // a wrongly typed value raises an error and leaves SplineRoot unchanged.
            GameObject value = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            obj.SplineRoot = value;
            // Setters push nothing, so they return 0 results.
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SplineRoot on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_Duration(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            SplineController obj = (SplineController)o;
            // luaL_checknumber raises a Lua error when argument 2 is not a number; the double it
            // returns is narrowed to float, so 0.1 is stored as the nearest float value.
            float value = (float)LuaDLL.luaL_checknumber(L, 2);
            obj.Duration = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Duration on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_OrientationMode(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            SplineController obj = (SplineController)o;
            // CheckObject checks argument 2 against the enum type, and the result is unboxed to
            // eOrientationMode.
            eOrientationMode value = (eOrientationMode)ToLua.CheckObject(L, 2, typeof(eOrientationMode));
            obj.OrientationMode = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OrientationMode on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_WrapMode(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            SplineController obj = (SplineController)o;
            // The same check as OrientationMode applies, here against eWrapMode.
            eWrapMode value = (eWrapMode)ToLua.CheckObject(L, 2, typeof(eWrapMode));
            obj.WrapMode = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WrapMode on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_AutoStart(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            SplineController obj = (SplineController)o;
            // luaL_checkboolean reads argument 2 as a bool for the AutoStart flag.
            bool value = LuaDLL.luaL_checkboolean(L, 2);
            obj.AutoStart = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoStart on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_AutoClose(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            SplineController obj = (SplineController)o;
            bool value = LuaDLL.luaL_checkboolean(L, 2);
            obj.AutoClose = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoClose on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_HideOnExecute(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            SplineController obj = (SplineController)o;
            bool value = LuaDLL.luaL_checkboolean(L, 2);
            // As in every setter, the assignment runs only after argument 2 passes its check, so a
            // failed check leaves the property unchanged.
            obj.HideOnExecute = value;
            return 0;
        }
        catch (Exception e)
        {
            // The nil check here works as in the other callbacks: a nil self gives the indexing
            // message, and other errors keep the exception's message.
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HideOnExecute on a nil value" : e.Message);
        }
    }
}
