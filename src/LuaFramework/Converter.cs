/*
 * Converts numeric values between host byte order and a fixed big- or little-endian order. Each
 * public GetBigEndian or GetLittleEndian overload reads BitConverter.IsLittleEndian and either
 * returns the value as is or hands it to the matching private swapByteOrder overload.
 * GetBigEndian(float) is the exception and reverses its bytes inline. Integer swaps use shifts and
 * byte masks, while double and float go through a BitConverter byte array. Reversing byte order is
 * its own inverse, so one call both converts a host value into the target order and turns a value
 * read in that order back into a host value.
 */
using System;
namespace LuaFramework
{
    public class Converter
    {
        public static int GetBigEndian(int value)
        {
            bool isLe = BitConverter.IsLittleEndian;
            if (isLe)
            {
                // Only a little-endian host needs a swap, since a big-endian host already stores
                // the value in this order.
                return Converter.swapByteOrder(value);
            }
            return value;
        }

        public static ushort GetBigEndian(ushort value)
        {
            bool isLe = BitConverter.IsLittleEndian;
            if (isLe)
            {
                return Converter.swapByteOrder(value);
            }
            return value;
        }
        public static uint GetBigEndian(uint value)
        {
            bool isLe = BitConverter.IsLittleEndian;
            if (isLe)
            {
                return Converter.swapByteOrder(value);
            }
            return value;
        }
        public static long GetBigEndian(long value)
        {
            bool isLe = BitConverter.IsLittleEndian;
            if (isLe)
            {
                return Converter.swapByteOrder(value);
            }
            return value;
        }
        public static double GetBigEndian(double value)
        {
            bool isLe = BitConverter.IsLittleEndian;
            if (isLe)
            {
                return Converter.swapByteOrder(value);
            }
            return value;
        }

        public static float GetBigEndian(float value)
        {
            bool isLe = BitConverter.IsLittleEndian;
            if (isLe)
            {
                byte[] bytes = BitConverter.GetBytes(value);
                // The bytes are reversed as raw bits, so the returned float only means something
                // once it is reversed again on the reading side.
                Array.Reverse(bytes);
                return BitConverter.ToSingle(bytes, 0);
            }
            return value;
        }
        public static int GetLittleEndian(int value)
        {
            bool isLe = BitConverter.IsLittleEndian;
            int result;
            if (isLe)
            {
                // A little-endian host already matches the target order, so only a big-endian host
                // swaps.
                result =  value;
            }
            else
            {
                result =  Converter.swapByteOrder(value);
            }
            return result;
        }

        public static uint GetLittleEndian(uint value)
        {
            bool isLe = BitConverter.IsLittleEndian;
            uint result;
            if (isLe)
            {
                result = value;
            }
            else
            {
                result = Converter.swapByteOrder(value);
            }
            return result;
        }

        public static ushort GetLittleEndian(ushort value)
        {
            bool isLe = BitConverter.IsLittleEndian;
            ushort result;
            if (isLe)
            {
                result = value;
            }
            else
            {
                result = Converter.swapByteOrder(value);
            }
            return result;
        }

        public static double GetLittleEndian(double value)
        {
            bool isLe = BitConverter.IsLittleEndian;
            double result;
            if (isLe)
            {
                result =  value;
            }
            else
            {
                result = Converter.swapByteOrder(value);
            }
            return result;
        }

        private static int swapByteOrder(int value)
        {
            // Each term moves one byte into place and masks off the rest. For 0x12345678: >>24
            // gives 0x12, >>8 masked gives 0x3400, <<8 masked gives 0x560000, and <<24 gives
            // 0x78000000, which OR together into 0x78563412. The 255 mask also drops the sign bits
            // that an arithmetic shift copies in for negative values.
            return (int)((255 & value >> 24) | ((65280 & value >> 8) | ((16711680 & value << 8) | (-16777216 & value << 24))));
        }
        private static long swapByteOrder(long value)
        {
            // Shifting as ulong makes the right shifts logical, so no sign bits leak into the low
            // bytes, and each of the eight masks keeps one byte position.
            ulong uvalue = (ulong)value;
            ulong val=( 255 & uvalue >> 56) | ((65280 & uvalue >> 40) | ((16711680 & uvalue >> 24) | ((4278190080L & uvalue >> 8) | ((1095216660480L & uvalue << 8) | ((280375465082880L & uvalue << 24) | ((71776119061217280L & uvalue << 40) | (18374686479671623680UL & uvalue << 56)))))));
            return (long)val;
        }
        private static ushort swapByteOrder(ushort value)
        {
            // value is promoted to int, so the left shift keeps the low byte in bits 8 to 15, and
            // 0x1234 becomes 0x3412.
            return (ushort)((255 & value >> 8) | (65280 & value << 8));
        }

        private static uint swapByteOrder(uint value)
        {
            // Combining the int mask with a uint operand promotes both to long, and the cast
            // brings the top byte back as uint.
            return (uint)((255 & value >> 24) | ((65280 & value >> 8) | ((16711680 & value << 8) | (uint)(-16777216 & value << 24))));
        }

        private static double swapByteOrder(double value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Reverse(bytes, 0, bytes.Length);//байты в обратном порядке
            return BitConverter.ToDouble(bytes, 0);
        }
    }
}
