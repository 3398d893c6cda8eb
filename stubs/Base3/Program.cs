// Stand-in for the Briveren Base 3 device: listens on 127.0.0.1 (port 50001 unless given), takes one client after another,
// decodes the ASCII-hex PDI frames (SOP D1, stuffing escape DE, checksum byte that makes the sum 0, EOP DF),
// prints each packet's bytes (not the 0x29 idle pings) and writes each valid frame back to the client as it came.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

var port = args.Length > 0 ? int.Parse(args[0]) : 50001;
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"Base 3 stand-in listening on 127.0.0.1:{port}");

while (true)
{
    using var client = listener.AcceptTcpClient();
    Console.WriteLine($"Client connected: {client.Client.RemoteEndPoint}");
    var stream = client.GetStream();
    var buffer = new byte[1024];
    var hex = new StringBuilder();
    var frameText = new StringBuilder();
    var packet = new List<byte>();
    var inFrame = false;
    var escaped = false;
    var sum = 0;
    try
    {
        int read;
        while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
        {
            hex.Append(Encoding.ASCII.GetString(buffer, 0, read));
            var pairs = hex.Length / 2;
            for (var i = 0; i < pairs; i++)
            {
                var pair = hex.ToString(i * 2, 2);
                if (!byte.TryParse(pair, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var b))
                {
                    Console.WriteLine($"Not hex: {pair}");
                    inFrame = false;
                    continue;
                }
                if (!inFrame)
                {
                    if (b == 0xD1)
                    {
                        inFrame = true;
                        escaped = false;
                        sum = 0;
                        packet.Clear();
                        frameText.Clear().Append(pair);
                    }
                    continue;
                }
                frameText.Append(pair);
                if (escaped)
                {
                    escaped = false;
                    sum += b;
                    packet.Add(b);
                }
                else if (b == 0xDF)
                {
                    inFrame = false;
                    var payload = packet.GetRange(0, Math.Max(packet.Count - 1, 0));
                    if ((sum & 0xFF) != 0)
                    {
                        Console.WriteLine($"Bad checksum: {frameText}");
                        continue;
                    }
                    if (payload.Count != 1 || payload[0] != 0x29)
                    {
                        Console.WriteLine($"Packet: {BitConverter.ToString(payload.ToArray()).Replace('-', ' ')}");
                    }
                    var echo = Encoding.ASCII.GetBytes(frameText.ToString());
                    stream.Write(echo, 0, echo.Length);
                }
                else
                {
                    sum += b;
                    if (b == 0xDE)
                    {
                        escaped = true;
                    }
                    else
                    {
                        packet.Add(b);
                    }
                }
            }
            hex.Remove(0, pairs * 2);
        }
    }
    catch (Exception e) when (e is System.IO.IOException || e is SocketException)
    {
        Console.WriteLine($"Client error: {e.Message}");
    }
    Console.WriteLine("Client disconnected");
}
