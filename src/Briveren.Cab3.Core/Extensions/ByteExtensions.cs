/*
 * Tells whether a byte is the ASCII code of a hex digit: 0-9, A-F or a-f.
 */
namespace Briveren.Cab3.Core.Extensions
{
    public static class ByteExtensions
    {
        public static bool IsAsciiCodeHexValue(this byte b)
        {
            return (b >= (byte)'0' && b <= (byte)'9') || (b >= (byte)'A' && b <= (byte)'F') || (b >= (byte)'a' && b <= (byte)'f');
        }
    }
}
