/*
 * Tests PdiClient over a real TCP link against a listener the test opens on loopback at
 * TMCCNetworkDef.IpPort, reading and writing the ASCII hex frames by hand. The client sends each
 * command as D1, the hex payload, a checksum byte and DF. It passes on only frames whose checksum
 * holds, with the framing stripped. All three tests bind the same port; this works because xUnit
 * runs the tests of one class one after another, and each test gets its own client.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Briveren.Cab3.Core;
using Briveren.Cab3.Pdi.Client;
using Briveren.Cab3.Pdi.Core.CommandHelpers;
using Briveren.Cab3.Pdi.Core.CommandHelpersWiFi;
using Briveren.Cab3.Pdi.Models;
using Briveren.Cab3.Shared;

namespace Briveren.Cab3.Tests
{
    // The test itself plays the Base 3: a listener on 127.0.0.1 at the PDI port.
    public class PdiLinkTests
    {
        readonly PdiClient client = new PdiClient();
        readonly List<PdiBytes> received = new List<PdiBytes>();

        public PdiLinkTests()
        {
            // Decoded payloads are collected here, and the tests poll the list with
            // TaskUtils.WaitUntilWithTimeout.
            client.OnDataReceived += data => received.Add(data);
        }

        static TcpListener StartBase3()
        {
            var listener = new TcpListener(IPAddress.Loopback, TMCCNetworkDef.IpPort);
            listener.Start();
            return listener;
        }

        static async Task<string> ReadUntil(NetworkStream stream, string expected)
        {
            var text = "";
            var buffer = new byte[256];
            // After 3000 ms the token cancels the read, so a missing frame fails the test with a
            // cancellation instead of hanging.
            using var cts = new CancellationTokenSource(3000);
            // Matching runs on all the text read so far, so the expected frame may arrive split
            // over several reads or behind other frames.
            while (!text.Contains(expected))
            {
                var n = await stream.ReadAsync(buffer, cts.Token);
                text += Encoding.ASCII.GetString(buffer, 0, n);
            }
            return text;
        }

        static Task Write(NetworkStream stream, string frames) => stream.WriteAsync(Encoding.ASCII.GetBytes(frames)).AsTask();

        [Fact]
        public async Task Connects_sends_a_framed_command_receives_a_payload_and_disconnects()
        {
            var listener = StartBase3();
            try
            {
                var connection = new List<bool>();
                client.OnConnectDisconnect += connected => connection.Add(connected);
                // The accept is started before connecting, so the connect completes while the
                // accept is pending.
                var accept = listener.AcceptTcpClientAsync();

                var result = await client.ConnectToBaseUnitAsync("127.0.0.1");
                Assert.True(result.Succeeded);
                using var base3 = await accept;
                var stream = base3.GetStream();

                await client.SendCommandAsync(TxCommand.SpeedCommand(12, LegacyEquipment.Diesel, EngineControlType.LEGACY, 50));
                // The payload between D1 and the checksum is the one CommandBuildingTests expects
                // for this call: 27 F8 18 32.
                await ReadUntil(stream, "D127F8183297DF");

                // D7 brings the sum of the bytes after D1 to 0x28 + 0x01 + 0xD7 = 0x100, so the
                // frame passes and only 28 01 is handed on.
                await Write(stream, "D12801D7DF");
                await TaskUtils.WaitUntilWithTimeout(() => received.Count > 0, 3000);
                Assert.Equal(new byte[] { 0x28, 0x01 }, Assert.Single(received).ToArray());

                // a read that ends inside a hex pair keeps the pairs aligned
                await Write(stream, "D12");
                await Task.Delay(100);
                await Write(stream, "802D6DF");
                await TaskUtils.WaitUntilWithTimeout(() => received.Count > 1, 3000);
                Assert.Equal(new byte[] { 0x28, 0x02 }, received[1].ToArray());

                await client.DisconnectFromBaseUnitAsync();
                // The connect and the disconnect each raise OnConnectDisconnect once: true, then
                // false.
                Assert.Equal(new[] { true, false }, connection);
            }
            finally
            {
                client.Dispose();
                listener.Stop();
            }
        }

        [Fact]
        public async Task Frames_are_escaped_balanced_and_filtered()
        {
            var listener = StartBase3();
            try
            {
                var accept = listener.AcceptTcpClientAsync();
                Assert.True((await client.ConnectToBaseUnitAsync("127.0.0.1")).Succeeded);
                using var base3 = await accept;
                var stream = base3.GetStream();

                // D1, DE and DF in the payload, and a checksum that is D1 itself, go out behind DE
                await client.SendCommandAsync(new PdiBytes(new byte[] { 0x01, 0xD1, 0xDE, 0xDF }));
                await client.SendCommandAsync(new PdiBytes(new byte[] { 0x2F }));
                var text = await ReadUntil(stream, "D12FDEF3DF");
                Assert.Contains("D101DED1DEDEDEDFD7DFD12FDEF3DF", text);

                // an idle ping and a frame with a bad checksum raise nothing; an escaped DF decodes back
                await Write(stream, "D129D7DF" + "D12801DF" + "D128DEDF1BDF");
                await TaskUtils.WaitUntilWithTimeout(() => received.Count > 0, 3000);
                // Waiting past the first arrival gives any frame that should have been dropped
                // time to show up, so that Single can catch it.
                await Task.Delay(100);
                Assert.Equal(new byte[] { 0x28, 0xDF }, Assert.Single(received).ToArray());

                // a disposed client passes nothing on, and a later disconnect does nothing
                client.Dispose();
                await Write(stream, "D12801D7DF");
                await Task.Delay(200);
                Assert.Single(received);
                await client.DisconnectFromBaseUnitAsync();
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public async Task Closed_port_fails_to_connect_and_to_ping()
        {
            var result = await client.ConnectToBaseUnitAsync("127.0.0.1");
            Assert.False(result.Succeeded);
            // Only the start of the error message, "Could not connect.", is fixed here.
            Assert.StartsWith("Could not connect.", result.ErrorMessage);
            Assert.False(await client.PingHostAsync("127.0.0.1"));

            var listener = StartBase3();
            try
            {
                // Once the listener has started, the TCP handshake completes without any accept,
                // so this ping and the connect below both succeed.
                Assert.True(await client.PingHostAsync("127.0.0.1"));

                // connects and disconnects with nobody listening
                Assert.True((await client.ConnectToBaseUnitAsync("127.0.0.1")).Succeeded);
                await client.DisconnectFromBaseUnitAsync();
            }
            finally
            {
                client.Dispose();
                listener.Stop();
            }
        }
    }
}
