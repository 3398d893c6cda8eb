/*
 * Turns raw PDI byte fields into numbers, strings and dates, and writes numbers and strings back
 * into buffers. Integer reads take b0 as the least significant byte. Writers use BitConverter's
 * machine byte order, which matches the readers on little-endian hosts. Strings are one byte per
 * character: reads decode ASCII, and writes keep each char's low byte.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Briveren.Cab3.Pdi.Models;

namespace Briveren.Cab3.Pdi.Core.Pdi
{
    public static class PdiByteConverter
    {

        public static int SignedBytesWordToInt(byte b0, byte b1)
        {
            // The sum is built as an int and then narrowed to short, which sign-extends it. For
            // example, b0 = 0xFE and b1 = 0xFF give 0xFFFE, which returns -2.
            return (short)((b1 << 8) + b0);
        }

        public static int int16ToInt(byte b0, byte b1)
        {
            return (short)((b1 << 8) + b0);
        }

        public static int SignedByteToInt(byte b0)
        {
            return (sbyte)b0;
        }

        //
        // 16 bit word
        //
        public static ushort BytesWordToInt(byte b0, byte b1)
        {
            // Unsigned, so 0x34 and 0x12 give 0x1234, which is 4660.
            return (ushort)((b1 << 8) + b0);
        }


        //
        // 16 bit word
        //
        public static UInt32 BytesWordToInt16(byte b0, byte b1)
        {
            // Gives the same value as BytesWordToInt, widened to UInt32, so it is never negative.
            return ((UInt32)b1 << 8) + b0;
        }

        public static ushort uint8ToInt(byte b0)
        {
            return b0;
        }

        public static int int8ToInt(byte b0)
        {
            return (sbyte)b0;
        }

        public static ushort uint16ToInt(byte b0, byte b1)
        {
            return (ushort)((b1 << 8) + b0);
        }

        public static uint uint32ToUInt(byte b0, byte b1, byte b2, byte b3)
        {
            return ((UInt32)b3 << 24) + ((UInt32)b2 << 16) + ((UInt32)b1 << 8) + b0;
        }

        public static float ToFloat(byte b0, byte b1, byte b2, byte b3)
        {
            // BitConverter.ToSingle uses machine byte order, so b0 is the low byte only on
            // little-endian hosts.
            return BitConverter.ToSingle(new byte[] {b0,b1,b2,b3},0);
        }

        public static string ToStringFromBytes(byte[] b, int index, int count)
        {
            // Trims count so that a request running past the end of the array reads only the
            // remaining bytes.
            int max = Math.Min(b.Length - index, count);
            return Encoding.ASCII.GetString(b, index, max);
        }


        public static string ToStringFromBytes(PdiBytes bytes, int index, int count)
        {
            string s = "";
            byte[] b = bytes.ToArray();
            // A leading 0xFF marks an unset field and yields an empty string. Otherwise reading
            // stops at the first zero byte and skips any 0xFF bytes. Unlike the array overload,
            // count is not trimmed, so index + count must stay within the data.
            if (b[index] != 0xff)
            {
                for (int i = index; i < (index + count); i++)
                {
                    if (b[i] == 0)
                        break;

                    if (b[i] < 0xff)
                    {
                        s += System.Text.Encoding.ASCII.GetString(new byte[] { b[i] });
                    }
                }
            }
            return s;
        }


        internal static DateTime ToDateTime(byte[] data, int index)
        {
            // Reads six bytes in order as second, minute, hour, day, month, and years after 2000.
            // Values out of range make the DateTime constructor throw.
            return new DateTime(2000 + data[index + 5], data[index + 4], data[index + 3], data[index + 2], data[index + 1], data[index + 0]);
        }


        public static void SetBytesUInt32(List<byte> data, UInt32 value, int index)
        {
            // Assigns through the indexer without growing the list, so data must already reach
            // index + 3.
            byte[] b = BitConverter.GetBytes(value);
            data[index] = b[0];
            data[index + 1] = b[1];
            data[index + 2] = b[2];
            data[index + 3] = b[3];
        }

        public static void SetBytesUInt32(byte[] data, UInt32 value, int index)
        {
            byte[] b = BitConverter.GetBytes(value);
            data[index] = b[0];
            data[index + 1] = b[1];
            data[index + 2] = b[2];
            data[index + 3] = b[3];
        }


        public static void SetBytesUInt16(List<byte> data, ushort value, int index)
        {
            byte[] b = BitConverter.GetBytes(value);
            data[index] = b[0];
            data[index + 1] = b[1];
        }

        public static void SetBytesUInt16(byte[] data, ushort value, int index)
        {
            byte[] b = BitConverter.GetBytes(value);
            data[index] = b[0];
            data[index + 1] = b[1];
        }

        public static void SetBytesInt16(List<byte> data, Int16 value, int index)
        {
            byte[] b = BitConverter.GetBytes(value);
            data[index] = b[0];
            data[index + 1] = b[1];
        }



        public static void SetStringToBytes(PdiBytes pdiBytes, string str, int index, int length)
        {
            // A null string leaves the field untouched rather than clearing it.
            if (str == null)
                return;

            // The whole field is zeroed first, so "AB" with length 4 gives 41 42 00 00. A string
            // of length characters or more is cut off and gets no zero terminator.
            for (int i = index; i < index + length; i++)
            {
                pdiBytes[i] = 0;
            }

            int z = 0;

            for (int i = index; i < index + Math.Min(str.Length, length); i++)
            {
                pdiBytes[i] = (byte)str[z++];
            }
        }

        public static void SetStringToBytes(byte[] pdiBytes, string str, int index, int length)
        {
            if (str == null)
                return;

            for (int i = index; i < index + length; i++)
            {
                pdiBytes[i] = 0;
            }

            int z = 0;
            for (int i = index; i < index + Math.Min(str.Length, length); i++)
            {
                pdiBytes[i] = (byte)str[z++];
            }
        }
    }
}
