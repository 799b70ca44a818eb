// Stand-in for ToLua's LuaState over KeraLua's Lua 5.4 (see LuaDLL.cs): runs chunks, hands out
// global functions, and registers the wraps' classes. One thread is in Lua at a time: every entry
// takes the state's lock, so network and worker threads wait for the frame loop and vice versa.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        class ClassInfo
        {
            public Type type;
            public Type baseType;
            public int table;   // registry ref of the class table, also the metatable of its objects
            public readonly Dictionary<string, LuaCSFunction> getters = new Dictionary<string, LuaCSFunction>();
            public readonly Dictionary<string, LuaCSFunction> setters = new Dictionary<string, LuaCSFunction>();
        }

        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();

        internal readonly Lua lua;
        internal readonly object sync = new object();
        readonly List<KeraLua.LuaFunction> keepAlive = new List<KeraLua.LuaFunction>();
        readonly Dictionary<Type, ClassInfo> classes = new Dictionary<Type, ClassInfo>();
        readonly Dictionary<Type, int> metatables = new Dictionary<Type, int>();
        readonly List<object> objects = new List<object>();
        readonly Stack<int> freeSlots = new Stack<int>();
        readonly int wrapFactory, plainMeta;
        readonly KeraLua.LuaFunction index, newIndex, gc, toString;
        ClassInfo current;

        public LuaState()
        {
            lua = new Lua();
            lua.Encoding = Encoding.UTF8;
            lock (states)
                states[lua.Handle] = this;
            // Wraps a C function so that the marker it returns becomes a Lua error at the caller.
            lua.LoadString(@"local mark = ...
                local pack, unpack, rawequal, error = table.pack, table.unpack, rawequal, error
                return function(f)
                    return function(...)
                        local r = pack(f(...))
                        if rawequal(r[1], mark) then error(r[2], 2) end
                        return unpack(r, 1, r.n)
                    end
                end", "LuaState");
            lua.PushLightUserData(LuaDLL.ErrorMark);
            lua.Call(1, 1);
            wrapFactory = lua.Ref(LuaRegistry.Index);
            index = Entry(Index);
            newIndex = Entry(NewIndex);
            gc = Entry(Collect);
            toString = Entry(ToLua.op_ToString);
            plainMeta = NewMetatable();
            // ToLua's base types: what a script needs to walk a list that C# hands it.
            BeginClass(typeof(IEnumerable), null, "IEnumerable");
            RegFunction("GetEnumerator", GetEnumerator);
            EndClass();
        }

        internal static LuaState Get(IntPtr L)
        {
            lock (states)
                return states[Lua.FromIntPtr(L).MainThread.Handle];
        }

        public void DoString(string chunk, string chunkName = "LuaState.cs")
        {
            lock (sync)
                Run(lua.LoadString(chunk, chunkName));
        }

        public void DoFile(string fileName)
        {
            lock (sync)
                Run(lua.LoadFile(fileName));
        }

        void Run(LuaStatus loaded)
        {
            if (loaded == LuaStatus.OK)
                loaded = lua.PCall(0, 0, 0);
            if (loaded != LuaStatus.OK)
            {
                string msg = lua.ToString(-1, false);
                lua.Pop(1);
                throw new LuaException(msg);
            }
        }

        /// <summary>The global function at a dotted path such as "mtNetWork.OnSocket", or null.</summary>
        public LuaFunction GetFunction(string funcName)
        {
            // Gives null with no message when the path does not lead to a function, and makes a
            // new registry reference on every call; ToLua's GetFunction logs the miss by default
            // and caches the functions it hands out.
            lock (sync)
            {
                int top = lua.GetTop();
                string[] parts = funcName.Split('.');
                lua.GetGlobal(parts[0]);
                for (int i = 1; i < parts.Length && lua.Type(-1) == LuaType.Table; i++)
                    lua.GetField(-1, parts[i]);
                LuaFunction func = null;
                if (lua.Type(-1) == LuaType.Function && lua.GetTop() == top + parts.Length)
                {
                    lua.PushCopy(-1);
                    func = new LuaFunction(this, lua.Ref(LuaRegistry.Index));
                }
                lua.SetTop(top);
                return func;
            }
        }

        public void Dispose()
        {
            lock (sync)
            {
                lock (states)
                    states.Remove(lua.Handle);
                lua.Dispose();
            }
        }

        /// <summary>Starts a class: a global table named name ?? t.Name, also the metatable of t's objects.</summary>
        public void BeginClass(Type t, Type baseType, string name = null)
        {
            lock (sync)
            {
                // Each class becomes a global under its own name, with no module nesting; ToLua
                // puts classes into the table of the module opened with BeginModule.
                current = new ClassInfo { type = t, baseType = baseType };
                current.table = NewMetatable();
                lua.RawGetInteger(LuaRegistry.Index, current.table);
                lua.SetGlobal(name ?? t.Name);
            }
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            lock (sync)
            {
                lua.RawGetInteger(LuaRegistry.Index, current.table);
                PushWrapped(Entry(func));
                lua.SetField(-2, name);
                lua.Pop(1);
            }
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            if (get != null)
                current.getters[name] = get;
            if (set != null)
                current.setters[name] = set;
        }

        public void EndClass()
        {
            lock (sync)
            {
                classes[current.type] = current;
                metatables.Clear();
                current = null;
            }
        }

        /// <summary>A C# function as KeraLua calls it: no exception goes back into native code.</summary>
        KeraLua.LuaFunction Entry(LuaCSFunction func)
        {
            KeraLua.LuaFunction entry = L =>
            {
                try
                {
                    return func(L);
                }
                catch (Exception e)
                {
                    return LuaDLL.toluaL_exception(L, e);
                }
            };
            keepAlive.Add(entry);
            return entry;
        }

        void PushWrapped(KeraLua.LuaFunction entry)
        {
            lua.RawGetInteger(LuaRegistry.Index, wrapFactory);
            lua.PushCFunction(entry);
            lua.Call(1, 1);
        }

        int NewMetatable()
        {
            lua.NewTable();
            lua.PushBoolean(true);
            lua.SetField(-2, "__cs");
            PushWrapped(index);
            lua.SetField(-2, "__index");
            PushWrapped(newIndex);
            lua.SetField(-2, "__newindex");
            lua.PushCFunction(gc);
            lua.SetField(-2, "__gc");
            PushWrapped(toString);
            lua.SetField(-2, "__tostring");
            return lua.Ref(LuaRegistry.Index);
        }

        ClassInfo Find(Type t)
        {
            for (Type x = t; x != null; x = x.BaseType)
                if (classes.TryGetValue(x, out ClassInfo info))
                    return info;
            if (t != null)
                foreach (Type i in t.GetInterfaces())
                    if (classes.TryGetValue(i, out ClassInfo info))
                        return info;
            return null;
        }

        ClassInfo Parent(ClassInfo info)
        {
            return Find(info.baseType ?? info.type.BaseType);
        }

        internal void PushObject(IntPtr L, object o)
        {
            Lua l = LuaDLL.Of(L);
            if (o == null)
            {
                l.PushNil();
                return;
            }
            // Every push takes a new slot and a new userdata, even for an object already in Lua,
            // so pushing one object twice gives two values that are not rawequal; ToLua keeps one
            // userdata per object and pushes that again.
            int slot;
            if (freeSlots.Count > 0)
            {
                slot = freeSlots.Pop();
                objects[slot] = o;
            }
            else
            {
                slot = objects.Count;
                objects.Add(o);
            }
            Marshal.WriteInt32(l.NewUserData(sizeof(int)), slot);
            Type t = o.GetType();
            if (!metatables.TryGetValue(t, out int meta))
            {
                ClassInfo info = Find(t);
                metatables[t] = meta = info != null ? info.table : plainMeta;
            }
            l.RawGetInteger(LuaRegistry.Index, meta);
            l.SetMetaTable(-2);
        }

        /// <summary>The object slot of the userdata at index, or -1 where it isn't one of ours.</summary>
        internal int Slot(IntPtr L, int index)
        {
            Lua l = LuaDLL.Of(L);
            if (l.Type(index) != LuaType.UserData)
                return -1;
            LuaType marked = l.GetMetaField(index, "__cs");
            if (marked == LuaType.Nil)
                return -1;
            l.Pop(1);
            return Marshal.ReadInt32(l.ToUserData(index));
        }

        internal object ToObject(IntPtr L, int index)
        {
            int slot = Slot(L, index);
            return slot < 0 ? null : objects[slot];
        }

        internal void SetBack(IntPtr L, int index, object o)
        {
            int slot = Slot(L, index);
            if (slot >= 0)
                objects[slot] = o;
        }

        int Index(IntPtr L)
        {
            object o = ToObject(L, 1);
            string key = LuaDLL.Of(L).ToString(2, false);
            for (ClassInfo info = Find(o?.GetType()); info != null; info = Parent(info))
            {
                if (info.getters.TryGetValue(key, out LuaCSFunction get))
                    return get(L);
                Lua l = LuaDLL.Of(L);
                l.RawGetInteger(LuaRegistry.Index, info.table);
                l.PushString(key);
                LuaType found = l.RawGet(-2);
                l.Remove(-2);
                if (found != LuaType.Nil)
                    return 1;
                l.Pop(1);
            }
            return LuaDLL.luaL_throw(L, string.Format("field or function {0} does not exist", key));
        }

        int NewIndex(IntPtr L)
        {
            object o = ToObject(L, 1);
            string key = LuaDLL.Of(L).ToString(2, false);
            for (ClassInfo info = Find(o?.GetType()); info != null; info = Parent(info))
            {
                if (info.setters.TryGetValue(key, out LuaCSFunction set))
                {
                    LuaDLL.Of(L).Remove(2);
                    return set(L);
                }
            }
            return LuaDLL.luaL_throw(L, string.Format("field {0} does not exist or is read-only", key));
        }

        int Collect(IntPtr L)
        {
            int slot = Slot(L, 1);
            if (slot >= 0)
            {
                objects[slot] = null;
                freeSlots.Push(slot);
            }
            return 0;
        }

        static int GetEnumerator(IntPtr L)
        {
            ToLua.CheckArgsCount(L, 1);
            IEnumerable list = (IEnumerable)ToLua.CheckObject(L, 1, typeof(IEnumerable));
            ToLua.Push(L, list.GetEnumerator());
            return 1;
        }
    }
}
