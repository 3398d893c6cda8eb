/*
 * Declares the callback signatures for connection state changes, raw packet traffic, error text,
 * firmware text and packet strings.
 */
using Briveren.Cab3.Pdi.Models;


namespace Briveren.Cab3.Pdi.Client
{
    public delegate void OnConnectDisconnectEvent(bool isConnected);

    public delegate void OnDataRxTxEvent(PdiBytes data);

    public delegate void OnConnectionErrorEvent(string error);

    public delegate void OnWiFiFirmwareEvent(string firmware);

    public delegate void OnDataPacketStringEvent(string data);


}
