/*
 * Connects to a server through TinyNet, sends Lua byte buffers as PbRequest packets, and passes
 * received packets and connection events to Lua functions in mtNetWork. NetMgr lazily builds one
 * shared NetManager whose callbacks decrypt incoming packets when em.returnisopen is 1. connect
 * initializes TinyNet and starts the connection, and its callback stores the handle that Send and
 * the close methods use, so those need a completed connection.
 */
using System;
using LuaInterface;
using LuaFramework;
using UnityEngine;
using TinyNet;


namespace LuaFramework
{
    public class mtNetWorkManager : Manager
    {


        private static NetHandler socket = null;
        private static NetManager mgr = null;

        public static bool isselfclose = false;
        public static NetHandler lastsocket = null;

        public static NetManager NetMgr
        {
            get
            {
                // Built once on first access and then reused by every later connect.
                if (mgr == null)
                {
                    Settings setting = new Settings();
                    setting.events.request = (handler, request) =>
                    {
                        PbRequest req = request as PbRequest;
                        if (req == null)
                            return;
                        // The mirror of Send: with the cipher on, id and body are decrypted first.
                        if (em.returnisopen == 1)
                        {
                            // Decrypt takes the id by ref as an int and may change it, so the id
                            // goes through a local and is narrowed back to ushort.
                            int id = req.Value.id;
                            req.Value.msg = em.Decrypt(ref id, req.Value.msg);
                            req.Value.id = (ushort)id;
                        }
                        req.SendToLua();
                    };
                    setting.events.read = (handler, len) =>
                    {
                    };
                    setting.events.close = (handler) =>
                    {
                        Debug.Log("handler close");
                        if (isselfclose == false)
                            LuaFramework.Util.CallMethod("mtNetWork", "ConnetFailTip");
                    };
                    setting.events.write = (handler, len) =>
                    {
                    };
                    mgr = new NetManager<PbRequest>(setting);
                }
                return mgr;
            }
        }
        public void CloseConnect()
        {
            // The flag only hides the tip if the close callback runs before Close returns, because
            // it is reset on the next line.
            isselfclose = true;
            lastsocket.Close();
            isselfclose = false;
        }


        public void CloseSocketConnect()
        {
            // Unlike CloseConnect, this leaves isselfclose false, so the close callback calls
            // ConnetFailTip.
            socket.Close();

        }
        public void Send(LuaByteBuffer lbuff, int id)
        {
           if (id == 2 || id == 0)
            {
                // Ids 0 and 2 take a fresh sendKey before this packet is built and encrypted.
                em.e.sendKey = em.getintarr(2);
            }
            PbRequest request = new PbRequest();
            // lenght counts the 2-byte id plus the body, so a 10-byte buffer gives 12.
            request.Value.lenght = (ushort)(lbuff.buffer.Length+2);

            request.Value.id = (ushort)id;
            request.Value.msg = new byte[lbuff.buffer.Length];
            // Copying keeps the request from sharing the LuaByteBuffer's array.
            Array.Copy(lbuff.buffer,0, request.Value.msg, 0, lbuff.buffer.Length);
            if (em.returnisopen == 1)
            {
                
                request.Value.msg=em.Encrypt(ref id, request.Value.msg);
                request.Value.id = (ushort)id;
            }
            request.Send(socket);
           
        }

        public static TinyNet.EncryptManager em = new TinyNet.EncryptManager();

        public void StartConnect(string ipport)
        {

            // On success both socket and lastsocket point to the new handle; on failure Lua gets
            // ConnetFail and then ConnetFailTip.
            NetMgr.Connect(ipport, 3000, (handle, exception) =>
            {
                if(exception == null)
                {
                    Debug.Log("Connected" );
                    socket = handle;
                    lastsocket = handle;
                    LuaFramework.Util.CallMethod("mtNetWork", "Connected");
                }    
                else
                {
                    LuaFramework.Util.CallMethod("mtNetWork", "ConnetFail");
                    LuaFramework.Util.CallMethod("mtNetWork", "ConnetFailTip");
                }   
            }); 
        }

        public void connect(string url)
        {
            NetManager.Initialize();
            StartConnect(url);
        }

    }
}
