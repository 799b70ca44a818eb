using UnityEngine;

namespace LuaFramework {
    /// <summary>
    /// 网络操作
    /// </summary>
    public class Protocal {
        /// <summary>
        /// Event codes for a socket connect, a drop on error and a normal close.
        /// </summary>
        public const int Connect = 101;   //Socket连接
        public const int Exception = 102;   //Socket异常断线
        public const int Disconnect = 103;   //Socket正常断线
    }
}
