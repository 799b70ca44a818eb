// Stand-in for ToLua's LuaInterface runtime (the Lua bridge that the game's *Wrap classes are
// generated for). It is not ToLua: a small replacement over a real Lua 5.4 VM from the KeraLua
// package, holding only what src/ calls. An IntPtr L here is a real lua_State.
//
// A C# function never raises a Lua error by itself (no longjmp may cross managed frames): it
// pushes a marker and the message and returns 2, and the Lua closure that LuaState wraps around
// every C# function turns that into error(message), which a script's pcall catches.
using System;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    /// <summary>Marks the static callbacks that native Lua calls; nothing to do here.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    /// <summary>A Lua error seen from C#: a failed chunk or call, or a bad argument to a wrap.</summary>
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message)
        {
        }
    }

    /// <summary>ToLua's logger; the game only names it in a using alias.</summary>
    public static class Debugger
    {
    }

    public static class LuaDLL
    {
        /// <summary>The marker that a C# function returns first to say "raise this message".</summary>
        internal static readonly IntPtr ErrorMark = new IntPtr(0x7E55);

        internal static Lua Of(IntPtr L)
        {
            return Lua.FromIntPtr(L);
        }

        public static int lua_gettop(IntPtr L)
        {
            return Of(L).GetTop();
        }

        public static LuaTypes lua_type(IntPtr L, int index)
        {
            return (LuaTypes)(int)Of(L).Type(index);
        }

        public static void lua_pushinteger(IntPtr L, long n)
        {
            Of(L).PushInteger(n);
        }

        public static void lua_pushnumber(IntPtr L, double n)
        {
            Of(L).PushNumber(n);
        }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null)
                Of(L).PushNil();
            else
                Of(L).PushString(s);
        }

        public static void lua_pushboolean(IntPtr L, bool b)
        {
            Of(L).PushBoolean(b);
        }

        public static double luaL_checknumber(IntPtr L, int index)
        {
            double? n = Of(L).ToNumberX(index);
            if (n == null)
                throw BadArgument(L, index, "number");
            return n.Value;
        }

        public static bool luaL_checkboolean(IntPtr L, int index)
        {
            if (Of(L).Type(index) != LuaType.Boolean)
                throw BadArgument(L, index, "boolean");
            return Of(L).ToBoolean(index);
        }

        /// <summary>Raises msg as a Lua error once the wrap returns what this returns.</summary>
        public static int luaL_throw(IntPtr L, string msg)
        {
            Lua lua = Of(L);
            lua.PushLightUserData(ErrorMark);
            lua.PushString(msg ?? "error");
            return 2;
        }

        public static int toluaL_exception(IntPtr L, Exception e)
        {
            return luaL_throw(L, e.Message);
        }

        public static int toluaL_exception(IntPtr L, Exception e, string msg)
        {
            return luaL_throw(L, msg ?? e.Message);
        }

        internal static LuaException BadArgument(IntPtr L, int index, string expected)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", index, expected, Of(L).TypeName(index)));
        }
    }
}
