/*
 * Stateless helpers for dumping frames as hex, testing bits, console logging and scaling speeds
 * between two ranges.
 */
using System;

namespace Briveren.Cab3.Shared
{
    public class Utils
    {
        /// <summary>
        /// Each byte becomes two uppercase hex digits followed by a space. For example, {0x41,
        /// 0x0A} gives "41 0A ", and an empty array gives "".
        /// </summary>
        public static string GetCommandData(byte[] ret)
        {
            var data = string.Empty;
            foreach (var t in ret)
            {
                data += string.Format("{0:X2} ", t);
            }
            return data;
        }

        /// <summary>
        /// Determines whether the specified bit is set.
        /// </summary>
        /// <param name="b"></param>
        /// <param name="pos"></param>
        /// <returns>
        ///   <c>true</c> if the specified b is set; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsBitSet(int b, int pos)
        {
            // Position 0 is the lowest bit. For example, IsBitSet(0x04, 2) is true.
            return (b & (1 << pos)) != 0;
        }

        public static void DispMsg(string msg, bool newLine = false)
        {
            System.Console.WriteLine($"[Cab3-Debug] - {msg}");
            if (newLine)
            {
                System.Console.WriteLine("[Cab3-Debug] ---------------------------------------------------------------");
            }
        }

        public static int ConvSpeedFromTmccToLegacy(int speed)
        {
            // Scales 0–31 up to 0–199. For example, 31 gives 199 and 16 gives round(102.7) = 103.
            return (int)Math.Round(speed * (double)199 / 31);
        }

        public static int ConvSpeedFromLegacyToTmcc(int speed)
        {
            // 255 is passed through unchanged instead of being scaled.
            if (speed == 255)
            {
                return speed;
            }

            // For example, 100 gives round(15.58) = 16 and 199 gives 31.
            return (int)Math.Round(speed / (double)199 * 31);
        }
    }
}
