// Stand-in for ToLua's references to Lua values (see LuaDLL.cs): a LuaFunction or LuaTable holds
// a registry reference in its LuaState; a LuaByteBuffer carries bytes that reach Lua as a string.
using System;
using System.Collections;
using System.Collections.Generic;
using KeraLua;

namespace LuaInterface
{
    public class LuaBaseRef : IDisposable
    {
        internal readonly LuaState state;
        internal int reference;

        internal LuaBaseRef(LuaState state, int reference)
        {
            this.state = state;
            this.reference = reference;
        }

        public void Dispose()
        {
            lock (state.sync)
            {
                if (reference > 0)
                    state.lua.Unref(LuaRegistry.Index, reference);
                reference = 0;
            }
        }
    }

    public class LuaFunction : LuaBaseRef
    {
        internal LuaFunction(LuaState state, int reference) : base(state, reference)
        {
        }

        /// <summary>Calls the function with args and gives back what it returned; a Lua error throws LuaException.</summary>
        public object[] Call(params object[] args)
        {
            lock (state.sync)
            {
                Lua lua = state.lua;
                int top = lua.GetTop();
                lua.RawGetInteger(LuaRegistry.Index, reference);
                args = args ?? new object[] { null };
                foreach (object arg in args)
                    ToLua.Push(lua.Handle, arg);
                if (lua.PCall(args.Length, -1, 0) != LuaStatus.OK)
                {
                    string msg = lua.ToString(-1, false);
                    lua.SetTop(top);
                    throw new LuaException(msg);
                }
                object[] results = new object[lua.GetTop() - top];
                for (int i = 0; i < results.Length; i++)
                    results[i] = ToLua.ToVarObject(lua.Handle, top + 1 + i);
                lua.SetTop(top);
                return results;
            }
        }
    }

    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(LuaState state, int reference) : base(state, reference)
        {
        }

        /// <summary>
        /// Only reads, and only by integer key; ToLua's LuaTable also takes string keys and can set
        /// entries.
        /// </summary>
        public object this[int key]
        {
            get
            {
                lock (state.sync)
                {
                    Lua lua = state.lua;
                    lua.RawGetInteger(LuaRegistry.Index, reference);
                    lua.GetInteger(-1, key);
                    object value = ToLua.ToVarObject(lua.Handle, -1);
                    lua.Pop(2);
                    return value;
                }
            }
        }

        /// <summary>The table's pairs, as DictionaryEntry items (numeric keys as doubles).</summary>
        public IEnumerable ToDictTable()
        {
            List<DictionaryEntry> pairs = new List<DictionaryEntry>();
            lock (state.sync)
            {
                Lua lua = state.lua;
                lua.RawGetInteger(LuaRegistry.Index, reference);
                lua.PushNil();
                while (lua.Next(-2))
                {
                    pairs.Add(new DictionaryEntry(ToLua.ToVarObject(lua.Handle, -2), ToLua.ToVarObject(lua.Handle, -1)));
                    lua.Pop(1);
                }
                lua.Pop(1);
            }
            return pairs;
        }
    }

    public class LuaByteBuffer
    {
        public byte[] buffer;

        public LuaByteBuffer(byte[] buf)
        {
            buffer = buf;
        }
    }
}
