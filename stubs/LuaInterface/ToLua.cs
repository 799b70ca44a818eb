// Stand-in for ToLua's value conversions (see LuaDLL.cs): how C# values cross into Lua and back.
// Numbers, strings, booleans and nil cross as themselves, Lua functions and tables as
// LuaFunction and LuaTable, a LuaByteBuffer as a Lua string, and any other C# object as a
// userdata tied to that object.
using System;
using KeraLua;

namespace LuaInterface
{
    public static class ToLua
    {
        public static void CheckArgsCount(IntPtr L, int count)
        {
            int c = LuaDLL.lua_gettop(L);
            if (c != count)
                throw new LuaException(string.Format("no overload for method takes '{0}' arguments", c));
        }

        public static object ToObject(IntPtr L, int index)
        {
            return LuaState.Get(L).ToObject(L, index);
        }

        /// <summary>The object at index if it is a t (nil gives null for a class), else a Lua error.</summary>
        public static object CheckObject(IntPtr L, int index, Type t)
        {
            object o = ToObject(L, index);
            if (o == null ? LuaDLL.Of(L).IsNil(index) && !t.IsValueType : t.IsInstanceOfType(o))
                return o;
            throw LuaDLL.BadArgument(L, index, t.FullName);
        }

        public static object CheckUnityObject(IntPtr L, int index, Type t)
        {
            return CheckObject(L, index, t);
        }

        public static string CheckString(IntPtr L, int index)
        {
            Lua l = LuaDLL.Of(L);
            LuaType type = l.Type(index);
            if (type == LuaType.Nil)
                return null;
            if (type != LuaType.String && type != LuaType.Number)
                throw LuaDLL.BadArgument(L, index, "string");
            l.PushCopy(index);
            string s = l.ToString(-1, false);
            l.Pop(1);
            return s;
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int index)
        {
            return ToVarObject(L, index) as LuaFunction;
        }

        /// <summary>Any Lua value as C#: a number is a double, a table a LuaTable, a function a LuaFunction.</summary>
        public static object ToVarObject(IntPtr L, int index)
        {
            Lua l = LuaDLL.Of(L);
            switch (l.Type(index))
            {
                case LuaType.Number:
                    return l.ToNumber(index);
                case LuaType.String:
                    return l.ToString(index, false);
                case LuaType.Boolean:
                    return l.ToBoolean(index);
                case LuaType.Table:
                case LuaType.Function:
                    LuaState state = LuaState.Get(L);
                    l.PushCopy(index);
                    int reference = l.Ref(LuaRegistry.Index);
                    return l.Type(index) == LuaType.Table ? new LuaTable(state, reference) : (object)new LuaFunction(state, reference);
                default:
                    return ToObject(L, index);
            }
        }

        public static void Push(IntPtr L, object o)
        {
            Lua l = LuaDLL.Of(L);
            switch (o)
            {
                case null:
                    l.PushNil();
                    break;
                case string s:
                    l.PushString(s);
                    break;
                case bool b:
                    l.PushBoolean(b);
                    break;
                case float _:
                case double _:
                case decimal _:
                    l.PushNumber(Convert.ToDouble(o));
                    break;
                case LuaByteBuffer buffer:
                    l.PushBuffer(buffer.buffer);
                    break;
                case LuaBaseRef reference:
                    l.RawGetInteger(LuaRegistry.Index, reference.reference);
                    break;
                default:
                    if (o.GetType().IsPrimitive && o is IConvertible && !(o is char))
                        l.PushInteger(Convert.ToInt64(o));
                    else
                        PushObject(L, o);
                    break;
            }
        }

        public static void PushObject(IntPtr L, object o)
        {
            LuaState.Get(L).PushObject(L, o);
        }

        /// <summary>Writes a changed struct back into the userdata at index, as it was unboxed from there.</summary>
        public static void SetBack(IntPtr L, int index, object o)
        {
            LuaState.Get(L).SetBack(L, index, o);
        }

        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o != null ? o.ToString() : "null");
            return 1;
        }
    }

    public static class TypeChecker
    {
        /// <summary>Whether the value at index can be taken as a t.</summary>
        public static bool CheckTypes(IntPtr L, int index, Type t)
        {
            if (t == typeof(object))
                return true;
            object o = ToLua.ToVarObject(L, index);
            return o == null ? !t.IsValueType : t.IsInstanceOfType(o);
        }
    }
}
