using LuaInterface;

namespace LuaFramework
{
    public static class Util
    {
        /// <summary>
        /// Calls the Lua function module.func with args in the game's Lua state and returns what
        /// it returned; null when there is no state yet or no such function.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            LuaState lua = GameManager.luaState;
            LuaFunction function = lua == null ? null : lua.GetFunction(module + "." + func);
            if (function == null)
                return null;
            try
            {
                return function.Call(args);
            }
            finally
            {
                function.Dispose();
            }
        }
    }
}
