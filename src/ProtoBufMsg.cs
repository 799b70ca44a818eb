/*
 * Holds one packet as a length, an id and a body, which a byte array frames as a 2-byte length, a
 * 2-byte id and then the body. parseValue reads such an array, SerialValue builds one, and SendLua
 * hands the id and body to mtNetWork.OnSocket. Both SerialValue and SendLua then call Reset, so
 * each instance delivers its contents once.
 */
using System;
using LuaInterface;
using TinyNet;



public class ProtoBufMsg
{

    public byte[] msg;
    public ushort id;
    public ushort lenght;
    public ProtoBufMsg()
    {
    }

    public void parseValue(byte[] array, int len)
    {
        if (array == null)
            throw new ArgumentNullException("array");
        if (array.Length < 4 || len < 2 || len > array.Length - 2)
            throw new ArgumentOutOfRangeException("len");
        lenght = BitConverter.ToUInt16(array, 0);
        id = BitConverter.ToUInt16(array, 2);

        msg = new byte[len - 2];
        Buffer.BlockCopy(array, 4, msg, 0, len - 2);
    }
    /// <summary>
    /// 保存msg
    /// </summary>
    /// <param name="buffer"></param>
    /// <param name="id"></param>
    public void ParseValue(byte[] buffer, ushort id)
    {
        lenght = (ushort)(buffer.Length + 2);
        this.id = id;
        msg = buffer;
    }
    public byte[] SerialValue()
    {
        // lenght already counts the id, so adding 2 for the length field sizes the frame: a
        // 10-byte body gives lenght 12 and a 14-byte array.
        byte[] array = new byte[lenght + 2];
        Buffer.BlockCopy(BitConverter.GetBytes(lenght), 0, array, 0, 2);
        Buffer.BlockCopy(BitConverter.GetBytes(id), 0, array, 2, 2);
        Buffer.BlockCopy(msg, 0, array, 4, msg.Length);
        Reset();
        return array;
    }

    /// <summary>
    /// 传值给LUA ub=LuaByteBuffer ，protoId=id
    /// </summary>
    public void SendLua()
    {

        LuaByteBuffer ub = new LuaByteBuffer(msg);
        LuaFramework.Util.CallMethod("mtNetWork", "OnSocket", id, ub);
        Reset();
    }
    public void Reset()
    {
        id = 0;
        lenght = 0;
        msg = new byte[0];
    }
}
