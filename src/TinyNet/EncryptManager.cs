/*
 * Applies XOR streams to message type codes and payload bytes, with separate send and receive keys
 * that change on every call. Each method masks the type's two bytes with key entries 2 and 3, then
 * chains each ciphertext byte into the key, so both peers must process messages in the same order.
 */
using System;

using UnityEngine;
using LuaInterface;
using LuaFramework;
namespace TinyNet
{
	public class EncryptManager
	{
		


		public Encrypt e ;

        public int returnisopen;

		public EncryptManager(){

			this.e = this.Init ();
		}


		public Encrypt Init(){
			Encrypt tempEncrypt =new Encrypt();
			tempEncrypt.recvKey = new int[8];
			tempEncrypt.sendKey = new int[8];
			return tempEncrypt;

		}

		/// <summary>
		/// Copies Lua table entries 1 to 8 into a zero-based array, and also stores the first entry
		/// returned by returnisopen.
		/// </summary>
		public int [] getintarr(int id){
			LuaTable openlist = Util.CallMethod("mtNetWork","returnisopen",1)[0] as LuaTable;  
			returnisopen = Convert.ToInt32(openlist[1]);

			UnityEngine.Debug.Log("returnisopen---"+returnisopen);

			LuaTable list = Util.CallMethod("mtNetWork","returnkey",id)[0] as LuaTable;  

			int[] arr = new int[8];
			for (int n = 0; n < 8; n++) {
				arr [n] = Convert.ToInt32 (list [n + 1]);
			}

			return arr;
		}


		/** @brief 编号加解密 */
		public byte[] Encrypt (ref int msgType, byte[] msgBuf )
		{
			// For msgType 0x1234, the high byte is 0x12 and the low byte is 0x34.
			int msgType_h = msgType >> 8;	/* 原类型高位 */
			msgType_h &= 0x000000ff;

			int msgType_l = 0x000000ff & msgType;	/* 原类型低位 */

			msgType_h = this.e.sendKey[2] ^ msgType_h;
			// Key entry 3 takes the masked high byte, which is why Decrypt uses the received high
			// byte here.
			this.e.sendKey[3] ^= msgType_h ^ 3;

			msgType_l = this.e.sendKey[3] ^ msgType_l;

			int _msgType_h = ((0x000000ff & msgType_h) << 8);
			int _msgType_l = 0x000000ff & msgType_l;
			int _msgType = _msgType_h | _msgType_l;

			byte onceReadBuffer = Convert.ToByte(0x000000ff & msgType_l);
			int msg_index = 0;
			// Starting n at 4 leaves the last four bytes unchanged, and the chain begins from the
			// masked low type byte.
			for (int n = 4; n < msgBuf.Length; n++) {
				e.sendKey [n % 8] ^= onceReadBuffer ^ n;

				msgBuf [msg_index] = Convert.ToByte( (0x000000ff & e.sendKey [n % 8]) ^ msgBuf [msg_index] );


				onceReadBuffer = msgBuf [msg_index];
				msg_index++;
			}

			msgType = _msgType;

			return msgBuf;
		}


		/** @brief 编号解密 */
		public byte[] Decrypt (ref int msgType, byte[] msgBuf)
		{
			int msgType_h = msgType >> 8;	/* 原类型高位 */
			msgType_h &= 0x000000ff;

			int msgType_l = 0x000000ff & msgType;	/* 原类型低位 */

			int onceReadBuffer_h = msgType_h;

			msgType_h = e.recvKey [2] ^ msgType_h;
			e.recvKey [3] ^= onceReadBuffer_h ^ 3;

			int onceReadBuffer_l = msgType_l;
			msgType_l = e.recvKey [3] ^ msgType_l;

			int _msgType_h = ((0x000000ff & msgType_h) << 8);
			int _msgType_l = 0x000000ff & msgType_l;
			int _msgType = _msgType_h | _msgType_l;

			int msg_index = 0;
			for (int n= 4; n < msgBuf.Length; n++) {
				e.recvKey [n % 8] ^= onceReadBuffer_l ^ n;

				// Saves the ciphertext byte before decoding it, so the key evolves exactly as in
				// Encrypt.
				onceReadBuffer_l = msgBuf [msg_index];
				msgBuf [msg_index] = Convert.ToByte( (0x000000ff & e.recvKey [n % 8]) ^ msgBuf [msg_index] );

				msg_index++;
			}
			msgType = _msgType;

			return msgBuf;
		}
	}
}
