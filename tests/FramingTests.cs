/*
 * Pins the byte-level rules that framing and ciphering depend on: Converter's endian reversal,
 * ProtoBufMsg's frame layout and argument checks, and EncryptManager's round trip. Each test
 * builds its values directly without starting the game.
 */
using System;
using LuaFramework;
using TinyNet;
using Xunit;

// The byte-order, framing and cipher calls that the network code rests on.
public class FramingTests
{
    [Fact]
    public void ConverterReversesEachOverloadOnALittleEndianHost()
    {
        Assert.True(BitConverter.IsLittleEndian);
        // GetBigEndian reverses the byte order, so 0x12345678 comes back as 0x78563412.
        Assert.Equal(0x78563412, Converter.GetBigEndian(0x12345678));
        Assert.Equal((ushort)0x3412, Converter.GetBigEndian((ushort)0x1234));
        Assert.Equal(0x78563412u, Converter.GetBigEndian(0x12345678u));
        Assert.Equal(unchecked((int)0xF0DEBC9A), Converter.GetBigEndian(unchecked((int)0x9ABCDEF0)));
        Assert.Equal(0x0807060504030201L, Converter.GetBigEndian(0x0102030405060708L));
        // 1.5 as a double is 0x3FF8000000000000, and with its bytes reversed it reads
        // 0x000000000000F83F.
        Assert.Equal(BitConverter.Int64BitsToDouble(0x000000000000F83FL), Converter.GetBigEndian(1.5));
        // 1.5f is 3F C0 00 00; reversed, its bytes read 00 00 C0 3F.
        Assert.Equal(BitConverter.Int32BitsToSingle(0x0000C03F), Converter.GetBigEndian(1.5f));
        // A value whose bytes read the same both ways is its own reverse.
        Assert.Equal(0x7F00007F, Converter.GetBigEndian(0x7F00007F));
        // On a little-endian host GetLittleEndian leaves each value as it is.
        Assert.Equal(42, Converter.GetLittleEndian(42));
        Assert.Equal((ushort)42, Converter.GetLittleEndian((ushort)42));
        Assert.Equal(42u, Converter.GetLittleEndian(42u));
        Assert.Equal(1.5, Converter.GetLittleEndian(1.5));
    }

    [Fact]
    public void ProtoBufMsgFramesAndParses()
    {
        ProtoBufMsg sent = new ProtoBufMsg();
        sent.ParseValue(new byte[] { 1, 2, 3, 4, 5, 6 }, 513);
        // lenght counts the 2-byte id plus the 6-byte body: 2 + 6 = 8.
        Assert.Equal(8, sent.lenght);
        byte[] frame = sent.SerialValue();
        // The frame is the length as 8, 0, then id 513 as 1, 2 (513 = 2 * 256 + 1, low byte
        // first), then the body, so both header fields are little-endian.
        Assert.Equal(new byte[] { 8, 0, 1, 2, 1, 2, 3, 4, 5, 6 }, frame);

        ProtoBufMsg got = new ProtoBufMsg();
        // The second argument matches the frame's length field; the checks below show that 1 and 9
        // are rejected.
        got.parseValue(frame, 8);
        Assert.Equal(513, got.id);
        Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, got.msg);

        Assert.Throws<ArgumentNullException>(() => got.parseValue(null, 2));
        Assert.Throws<ArgumentOutOfRangeException>(() => got.parseValue(frame, 1));
        Assert.Throws<ArgumentOutOfRangeException>(() => got.parseValue(frame, 9));
    }

    [Fact]
    public void EncryptThenDecryptWithEqualKeysRestoresIdAndBody()
    {
        EncryptManager em = new EncryptManager();
        int[] key = { 11, 22, 33, 44, 55, 66, 77, 88 };
        // The send and receive keys start equal but as separate copies, so decrypting can undo
        // encrypting without the two sides sharing one array.
        em.e.sendKey = (int[])key.Clone();
        em.e.recvKey = (int[])key.Clone();
        byte[] body = { 10, 20, 30, 40, 50, 60, 70, 80, 90 };

        int id = 0x0102;
        // Encrypt changes the id through ref as well as changing the body.
        byte[] sealedBody = em.Encrypt(ref id, (byte[])body.Clone());
        Assert.NotEqual(0x0102, id);
        Assert.NotEqual(body, sealedBody);
        byte[] opened = em.Decrypt(ref id, sealedBody);
        Assert.Equal(0x0102, id);
        Assert.Equal(body, opened);

        // The key stream moves on: the same message leaves differently the second time.
        int id2 = 0x0102;
        byte[] second = em.Encrypt(ref id2, (byte[])body.Clone());
        int id1 = 0x0102;
        // A fresh manager holding the same send key gives the first-use output to compare against.
        byte[] first = new EncryptManager { e = { sendKey = (int[])key.Clone() } }.Encrypt(ref id1, (byte[])body.Clone());
        Assert.NotEqual(first, second);
    }
}
