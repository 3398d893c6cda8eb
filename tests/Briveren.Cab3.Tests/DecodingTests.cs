using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Briveren.Cab3.Pdi.Client;
using Briveren.Cab3.Pdi.Core.Api;
using Briveren.Cab3.Pdi.Core.Pdi;
using Briveren.Cab3.Pdi.Models;

namespace Briveren.Cab3.Tests
{
    public class DecodingTests
    {
        [Fact]
        public void Words_are_little_endian_signed_or_unsigned()
        {
            // First byte is low: (0xFE, 0xFF) is 0xFFFE, so -2 signed and 65534 unsigned.
            Assert.Equal(-2, PdiByteConverter.SignedBytesWordToInt(0xFE, 0xFF));
            Assert.Equal(65534, PdiByteConverter.BytesWordToInt(0xFE, 0xFF));
            Assert.Equal(-128, PdiByteConverter.SignedByteToInt(0x80));
            Assert.Equal(0x80000001u, PdiByteConverter.uint32ToUInt(0x01, 0x00, 0x00, 0x80));
        }

        [Fact]
        public void Strings_end_at_zero_and_an_unset_field_is_empty()
        {
            var bytes = new PdiBytes(new byte[] { 0x20, (byte)'U', (byte)'P', 0x00, (byte)'X', 0xFF, 0xFF });

            // Reading stops at the first zero, so the 'X' after it is not read.
            Assert.Equal("UP", PdiByteConverter.ToStringFromBytes(bytes, 1, 4));
            // A field of 0xFF bytes reads as empty.
            Assert.Equal("", PdiByteConverter.ToStringFromBytes(bytes, 5, 2));
            // A length past the end of the array reads only to its end.
            Assert.Equal("UP", PdiByteConverter.ToStringFromBytes(new byte[] { 0x20, (byte)'U', (byte)'P' }, 1, 10));

            // a string longer than its field is cut at the field's end
            var record = new PdiBytes(new byte[] { 0xFF, 0xFF, 0xFF, 0x07 });
            PdiByteConverter.SetStringToBytes(record, "BNSF", 0, 3);
            // A string that fills the field gets no ending zero.
            Assert.Equal(new byte[] { (byte)'B', (byte)'N', (byte)'S', 0x07 }, record.ToArray());
            var array = new byte[] { 0xFF, (byte)'x', 0x07 };
            PdiByteConverter.SetStringToBytes(array, "BNSF", 0, 2);
            Assert.Equal(new byte[] { (byte)'B', (byte)'N', 0x07 }, array);
            // A shorter string gets a zero after it inside the field; bytes past the field stay as
            // they were.
            PdiByteConverter.SetStringToBytes(array, "U", 0, 2);
            Assert.Equal(new byte[] { (byte)'U', 0x00, 0x07 }, array);
        }

        [Fact]
        public void Packet_string_is_truncated_when_asked()
        {
            var bytes = new PdiBytes(new byte[] { 0x01, 0xAB, 0xFF });

            Assert.Equal("01 AB FF ", PacketHelper.CreatePacketString(bytes));
            // Only the first 2 bytes are written, then " [truncated]".
            Assert.Equal("01 AB  [truncated]", PacketHelper.CreatePacketString(bytes, 2));
        }

        [Fact]
        public void Generic_result_holds_a_value_or_an_error_never_both()
        {
            var ok = new GenericResult<int>(5);
            Assert.True(ok.Succeeded);
            Assert.Equal(5, ok.Value);

            var failed = new GenericResult<int>("no base");
            Assert.True(failed.HasError);
            // An error given as text comes back as the exception's message.
            Assert.Equal("no base", failed.ExceptionObject.Message);

            Assert.Throws<InvalidOperationException>(() => new GenericResult<string>("value", "error"));
        }

        [Fact]
        public async Task Cancellation_token_as_task_and_byte_reads()
        {
            using var cts = new CancellationTokenSource();
            var task = cts.Token.AsTask();
            Assert.False(task.IsCompleted);
            cts.Cancel();
            // The task completes without throwing once the token is cancelled.
            await task;

            var stream = new MemoryStream(new byte[] { 0x42 });
            Assert.Equal(0x42, await stream.ReadByteAsync());
            // At end of stream this throws, where Stream.ReadByte would return -1.
            await Assert.ThrowsAsync<EndOfStreamException>(() => stream.ReadByteAsync());
            stream.Dispose();
            await Assert.ThrowsAsync<ObjectDisposedException>(() => stream.ReadByteAsync());
        }
    }
}
