/*
 * Reads a single byte asynchronously and throws EndOfStreamException when the stream signals end
 * of data by returning zero; the catch rethrows every exception unchanged.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Briveren.Cab3.Pdi.Client
{
    public static class StreamExtensions
    {
        public static async Task<byte> ReadByteAsync(this Stream stream)
        {
            byte[] buffer = new byte[1];

            try
            {
                if (await stream.ReadAsync(buffer, 0, 1) == 0)
                {
                    throw new EndOfStreamException();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return buffer[0];
        }
    }

}
