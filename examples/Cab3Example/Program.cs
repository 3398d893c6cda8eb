// Connects to a Base 3 (or the stand-in in stubs/Base3), rings the bell of a Legacy engine, runs it at speed 50, stops it and disconnects.
using System;
using System.Threading.Tasks;
using Briveren.Cab3.Core;
using Briveren.Cab3.Pdi.Client;
using Briveren.Cab3.Pdi.Core.CommandHelpers;
using Briveren.Cab3.Pdi.Core.Pdi;

// Exit code 2 marks a usage error, 1 a failed connection and 0 a full run.
if (args.Length < 2)
{
    Console.WriteLine("usage: Cab3Example <base3-address> <engine-id>");
    return 2;
}
var address = args[0];
// int.Parse throws a FormatException for an engine id that is not a whole number, ending the run
// before any connection is made.
var engineId = int.Parse(args[1]);

var client = new PdiClient();
// Both handlers are attached before connecting, so replies and link errors from the very start are
// printed.
client.OnDataReceived += data => Console.WriteLine("Received: " + PacketHelper.CreatePacketString(data));
client.OnConnectionError += error => Console.WriteLine("Connection error: " + error);

var result = await client.ConnectToBaseUnitAsync(address);
if (!result.Succeeded)
{
    Console.WriteLine(result.ErrorMessage);
    return 1;
}
Console.WriteLine($"Connected to {address}");

await client.SendCommandAsync(TxCommand.BellOnCommand(engineId, LegacyEquipment.Diesel, EngineControlType.LEGACY));
await client.SendCommandAsync(TxCommand.SpeedCommand(engineId, LegacyEquipment.Diesel, EngineControlType.LEGACY, 50));
// The pauses let the engine run at speed 50 for a while, and then leave time after the stop before
// the link is closed.
await Task.Delay(2000);
await client.SendCommandAsync(TxCommand.SpeedCommand(engineId, LegacyEquipment.Diesel, EngineControlType.LEGACY, 0));
await Task.Delay(2000);

await client.DisconnectFromBaseUnitAsync();
client.Dispose();
Console.WriteLine("Disconnected");
return 0;
