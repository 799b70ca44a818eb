using System.IO;
using LuaInterface;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// The start: makes the game's Lua state, binds the wraps, adds the managers and runs
    /// Main.lua's Main().
    /// </summary>
    public class GameManager : Manager
    {
        /// <summary>Set by SDKManager.downloadresult when the platform reports a finished download.</summary>
        public static string DownName;
        public static bool DownSuccess;

        /// <summary>The game's Lua state, where Util.CallMethod calls.</summary>
        public static LuaState luaState;

        void Start()
        {
            luaState = new LuaState();
            LuaBinder.Bind(luaState);
            gameObject.AddComponent<UserInput>();
            gameObject.AddComponent<SDKManager>();
            gameObject.AddComponent<mtNetWorkManager>();
            gameObject.AddComponent<ThreadManager>();
            luaState.DoFile(Path.Combine(Application.dataPath, "Lua", "Main.lua"));
            LuaFunction main = luaState.GetFunction("Main");
            main.Call();
            main.Dispose();
        }
    }
}
