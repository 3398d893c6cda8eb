/*
 * Keeps a TCP session with the base unit. ConnectToBaseUnitAsync opens the socket and starts a
 * thread running Run, which reads pairs of ASCII hex characters, turns each pair into one byte and
 * feeds it to a PdiProcessor. Decoded frames come back through PdiProcessor_OnDataReceived and are
 * re-raised as payloads. Outgoing commands go through SendCommandAsync to the same processor. Two
 * timers share the session: one sends a ping after each idle interval, and a receive watchdog
 * closes the connection when valid packets stop arriving, while a static ManualResetEvent tells
 * the read thread to stop.
 */
using Briveren.Cab3.Core.Extensions;
using Briveren.Cab3.Pdi.Core;
using Briveren.Cab3.Pdi.Core.Api;
using Briveren.Cab3.Pdi.Core.CommandHelpers;
using Briveren.Cab3.Pdi.Core.CommandHelpersWiFi;
using Briveren.Cab3.Pdi.Core.Pdi;
using Briveren.Cab3.Pdi.Models;
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

namespace Briveren.Cab3.Pdi.Client
{
    public class PdiClient
    {
        public event OnDataRxTxEvent OnDataReceived;
        public event OnDataRxTxEvent OnDataTransmitted;
        public event OnConnectDisconnectEvent OnConnectDisconnect;
        public event OnConnectionErrorEvent OnConnectionError;

        /// <summary>
        /// Within this class it is set to None in the constructor and to Error only when
        /// SendCommandAsync catches an exception.
        /// </summary>
        public PdiConnectionStatus PdiConnectionStatus { get; set; }

        /// <summary>
        /// Static, so one event is shared by every PdiClient: Set from any instance stops the read
        /// loop of all of them, and the Reset in ConnectToBaseUnitAsync re-enables them all.
        /// </summary>
        private static ManualResetEvent ShutdownEvent = new ManualResetEvent(false);

        /// <summary>
        /// When true, the receive watchdog never closes the connection, which suits sessions that
        /// only listen.
        /// </summary>
        private bool IgnoreRxIdlePackets = false;

        private CancellationTokenSource cancellationTokenSource = null;
        private TcpClient client = null;
        private NetworkStream stream = null;
        private PdiProcessor pdiProcessor = null;

        /// <summary>
        /// Reflects TcpClient.Connected, which reports the socket state as of its last I/O, so a
        /// dropped peer can still read as connected until a read or write fails.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                if (client != null)
                {
                    return client.Connected;
                }
                return false;
            }
        }

        private Thread _thread = null;

        #region Fields

        /// <summary>
        /// Only written, by PdiProcessor_OnDataTransmitted when a logging flag is on.
        /// </summary>
        DateTime lastTime = DateTime.Now;

        #endregion

        #region Constructor - Destructor

        public PdiClient()
        {

            pdiProcessor = new PdiProcessor();
            pdiProcessor.OnDataReceived += PdiProcessor_OnDataReceived;
            pdiProcessor.OnDataTransmitted += PdiProcessor_OnDataTransmitted;
            pdiProcessor.OnConnectionError += PdiProcessor_OnConnectionError;

            /// start Off
            PdiConnectionStatus = PdiConnectionStatus.None;

            // Ping timer, in milliseconds. SendCommandAsync stops and restarts it around each
            // send, so a ping goes out only after a full interval with nothing sent.
            sendIdlePacketTimer = new System.Timers.Timer(TMCCNetworkDef.PdiSendPingFrequency);
            sendIdlePacketTimer.Elapsed += SendIdlePacketTimer_Elapsed; 

            // Receive watchdog. It is not started here or on connect: the first received packet
            // starts it and each later packet restarts it, so it trips only after valid packets
            // stop for PdiReceiveDataTimeout ms.
            receiveDataTimer = new System.Timers.Timer(TMCCNetworkDef.PdiReceiveDataTimeout);
            receiveDataTimer.Elapsed += ReceiveDataTimer_Elapsed;
        }
        

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the flag read by ReceiveDataTimer_Elapsed; it can be changed while connected.
        /// </summary>
        public void AskToIgnoreRxIdlePackets(bool ignore)
        {
            IgnoreRxIdlePackets = ignore;
        }

        /// <summary>
        /// One-shot guard, so the idle-stream debug message in Run is written once per instance.
        /// </summary>
        bool hasRunOnceTest = false;

        System.Timers.Timer receiveDataTimer = null;
        System.Timers.Timer sendIdlePacketTimer = null;
        /// <summary>
        /// Watchdog handler. It stops both timers, signals the read thread to exit and closes the
        /// socket, then reports the loss through OnConnectionError rather than OnConnectDisconnect.
        /// With IgnoreRxIdlePackets set it returns without stopping itself, so it keeps firing each
        /// interval.
        /// </summary>
        private void ReceiveDataTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if(IgnoreRxIdlePackets)
            {
                /// This one useful for the TestParse Console App since
                /// it is only receiveing and parsing data not sending packets 
                return;
            }
            receiveDataTimer.Stop();
            sendIdlePacketTimer.Stop();
            ShutdownEvent.Set();
            client.Close();
            client.Dispose();

            OnConnectionError?.Invoke("Base3 did disconnect!");
        }

        /// <summary>
        /// Runs on a thread-pool thread and sends a ping only while the socket still reports
        /// connected.
        /// </summary>
        private async void SendIdlePacketTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (client.Connected)
            {
                await SendCommandAsync(TxCommand.PingCmd);
            }
        }

        private void PdiProcessor_OnDataReceived(PdiBytes data)
        {
            // Restarts the watchdog on every frame that passed the checksum, ping replies
            // included, before they are filtered out below.
            receiveDataTimer.Stop();
            receiveDataTimer.Start();

            // Byte 0 is the start marker, so byte 1 is the command; ping replies stop here and
            // never reach subscribers.
            byte cmd = data[1];
            if (cmd == Packet.PDI_CMD_29_PING)
            {
                return;
            }

            // Copies indices 1 through Count-3, dropping the start marker and the trailing
            // checksum and end marker: a 6-byte frame [SOP, a, b, c, chk, EOP] yields [a, b, c].
            // The copy also detaches subscribers from the processor's buffer, which is cleared at
            // the next start marker.
            PdiBytes payload = new PdiBytes();
            for (int i = 1; i < data.Count - 2;  i++)
            {
                payload.Add(data[i]);
            }
            payload.Description = data.Description;

            if (Shared.Credentials.Configs.DisplayRxandTxCommandsInDeviceLog == true)
            {
                Console.WriteLine("[RX] -     Rx: " + PacketHelper.CreatePacketString(payload, 0));
            }
            OnDataReceived?.Invoke(payload);
        }

        private void PdiProcessor_OnDataTransmitted(PdiBytes data)
        {
            // Ping commands are filtered from the transmitted event just as ping replies are on
            // receive.
            byte cmd = data[1];
            if (cmd == Packet.PDI_CMD_29_PING)
            {
                return;
            }

            // Same slice as on receive, but transmitted frames are still byte-stuffed, so any
            // stuff bytes stay in the payload.
            PdiBytes payload = new PdiBytes();
            for (int i = 1; i < data.Count - 2; i++)
            {
                payload.Add(data[i]);
            }
            payload.Description = data.Description;

            if (Shared.Credentials.Configs.DisplayRxandTxCommands == true)
            {
                lastTime = DateTime.Now;
            }
            if (Shared.Credentials.Configs.DisplayRxandTxCommandsInDeviceLog == true)
            {
                lastTime = DateTime.Now;

                Console.WriteLine("[TX][TXRX] - Tx: " + PacketHelper.CreatePacketString(payload, 0) + " - " + payload.Description);
            }

            OnDataTransmitted?.Invoke(payload);
        }

        /// <summary>
        /// Raised by PdiProcessor when a write fails. It stops the ping timer and closes the
        /// socket, but does not set ShutdownEvent or stop the receive watchdog.
        /// </summary>
        private void PdiProcessor_OnConnectionError(string error)
        {
            sendIdlePacketTimer.Stop();
            client.Close();
            client.Dispose();
            OnConnectionError?.Invoke(error);
        }

        public async Task<GenericResult<bool>> ConnectToBaseUnitAsync(string ip)
        {
            try
            {
                // A previous disconnect leaves the static event set; without this reset Run would
                // exit on its first check.
                ShutdownEvent.Reset();

                client = new TcpClient();
                client.NoDelay = true;

                // Races the connect against a delay of PdiConnectTimeout seconds. Awaiting the
                // winner rethrows a failed connect, which lands in the catch below.
                var cancelTask = Task.Delay(TimeSpan.FromSeconds(TMCCNetworkDef.PdiConnectTimeout));
                var connectTask = client.ConnectAsync(ip, TMCCNetworkDef.IpPort);
                await await Task.WhenAny(connectTask, cancelTask);
                // Checks the delay rather than the winner, so if both have finished by now the
                // attempt counts as timed out.
                if(cancelTask.IsCompleted)
                {
                    client.Close();
                    OnConnectDisconnect?.Invoke(false);
                    return new GenericResult<bool>() { Succeeded = false, ErrorMessage = $"Timed out connecting in {TMCCNetworkDef.PdiConnectTimeout} sec." };
                }


                if (client.Connected)
                {
                    stream = client.GetStream();

                    cancellationTokenSource = new CancellationTokenSource();

                    // Run gets a dedicated thread because it polls and sleeps instead of awaiting.
                    _thread = new Thread(new ThreadStart(Run));
                    _thread.Start();

                    sendIdlePacketTimer.Start();

                    OnConnectDisconnect?.Invoke(true);
                    return new GenericResult<bool>(true, null);
                }
                else
                {
                    // Unlike the other failure paths, this one raises no OnConnectDisconnect
                    // event.
                    return new GenericResult<bool>() { Succeeded = false, ErrorMessage = "Could not connect." };
                }
            }
            catch (Exception ex)
            {
                DebugWriteLine("ConnectToBaseUnitAsync Excption: " + ex.Message);
                client.Close();
                OnConnectDisconnect?.Invoke(false);
                return new GenericResult<bool>() { Succeeded = false, ErrorMessage = "Could not connect. " + ex.Message + "." };
            }
        }

        /// <summary>
        /// Does nothing unless the socket still reports connected.
        /// </summary>
        public async Task DisconnectFromBaseUnitAsync()
        {
            if (client != null)
            {
                if (client.Connected)
                {
                    receiveDataTimer.Stop();

                    // Signals Run to leave its loop, then allows it 100 ms, since it checks the
                    // event between 1 ms sleeps, before the stream it reads is closed. Run's
                    // finally block stops the ping timer.
                    ShutdownEvent.Set();
                    await Task.Delay(100);

                    stream.Close();
                    await stream.DisposeAsync();

                    client.Close();
                    client.Dispose();

                    OnConnectDisconnect?.Invoke(false);
                }
            }
        }

        /// <summary>
        /// Data arrives as ASCII hex text, two characters per protocol byte: the bytes '4' and '1'
        /// become the string "41" and the byte 0x41 passed to PdiRx. A pair that isn't two hex
        /// digits is replaced by the end marker, which ends any frame being collected. IOExceptions
        /// are logged and the loop continues; any other exception ends it, and the finally block
        /// stops pings and closes the stream.
        /// </summary>
        private void Run()
        {
            try
            {
                while (!ShutdownEvent.WaitOne(0))
                {

                    try
                    {
                        if (stream.DataAvailable == false)
                        {
                            if (hasRunOnceTest == false)
                            {
                                // Just test data for UI because _stream.DataAvailable is never true for UI!
                                DebugWriteLine("Just test data for UI because _stream.DataAvailable is never true for UI!");
                                hasRunOnceTest = true;
                            }
                            Thread.Sleep(1);
                        }
                        else if (stream.DataAvailable == true)
                        {
                            var data = new byte[2];
                            // With throwOnEndOfStream false, this returns fewer than 2 when the
                            // peer closes, and such a short read is dropped by the check below.
                            int result = stream.ReadAtLeast(data, data.Length, false);
                            byte b1 = 0;
                            byte b2 = 0;
                            string logB1B2 = "";

                            // pdiProcessor is null after CleanUp, so bytes read then are
                            // discarded.
                            if ((pdiProcessor != null) && (result == 2))
                            {
                                try
                                {
                                    b1 = data[0];
                                    b2 = data[1];
                                    if(b1.IsAsciiCodeHexValue() && b2.IsAsciiCodeHexValue())
                                    {
                                        var b1String = System.Text.Encoding.UTF8.GetString(data, 0, 1);
                                        var b2String = System.Text.Encoding.UTF8.GetString(data, 1, 1);
                                        logB1B2 = $"b1={b1} - 0x{b1:X2}  b2={b2} - 0x{b2:X2}  d0={b1String} d1={b2String}";
                                        var hexString = b1String + b2String;
                                        byte hex = byte.Parse(hexString, System.Globalization.NumberStyles.HexNumber);
                                        pdiProcessor.PdiRx(hex);
                                    }
                                    else
                                    {
                                        // if we fail, then just send 0xdf to it (chaeck sum fail)
                                        pdiProcessor.PdiRx(Packet.PDI_EOP);
                                    }
                                }
                                catch(Exception ex)
                                {
                                    DebugWriteLine("----------------- " + logB1B2 + " - " + ex.Message);
                                }
                            }
                        }
                        else
                        {
                            sendIdlePacketTimer.Stop();
                        }
                    }
                    catch (System.IO.IOException e)
                    {
                        DebugWriteLine("Error (IOException) receiving from server: " + e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                DebugWriteLine("Error receiving from server: " + e.Message);
            }
            finally
            {
                sendIdlePacketTimer.Stop();
                stream.Close();
            }
        }

        /// <summary>
        /// Returns without sending when disconnected or given an empty command. The ping timer is
        /// paused during the send and restarted afterwards, which restarts its full interval; if
        /// PdiTx throws, the timer stays stopped and the status becomes Error.
        /// </summary>
        public async Task SendCommandAsync(PdiBytes cmdToSend)
        {
            if (IsConnected == false)
            {
                return;
            }
            if (cmdToSend == null || cmdToSend.Count == 0)
            {
                return;
            }

            try
            {
                sendIdlePacketTimer.Stop();

                await pdiProcessor.PdiTx(cmdToSend, stream);

                sendIdlePacketTimer.Start();
            }
            catch (Exception e)
            {
                DebugWriteLine("Excption 2: " + e.Message);
                PdiConnectionStatus = PdiConnectionStatus.Error;
            }
        }

        /// <summary>
        /// Opens and closes a separate TCP connection on the PDI port, leaving the current session
        /// untouched.
        /// </summary>
        public async Task<bool> PingHostAsync(string ip)
        {
            return await Ping.PingHost(ip, TMCCNetworkDef.IpPort);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Stops both timers, detaches from the processor's events and drops the processor
        /// reference.
        /// </summary>
        private void CleanUp()
        {
            receiveDataTimer.Stop();
            sendIdlePacketTimer.Stop();
            pdiProcessor.OnDataReceived -= PdiProcessor_OnDataReceived;
            pdiProcessor.OnDataTransmitted -= PdiProcessor_OnDataTransmitted;
            pdiProcessor.OnConnectionError -= PdiProcessor_OnConnectionError;
            pdiProcessor = null;
        }

        /// <summary>
        /// Empty body, so every debug message in this class is discarded.
        /// </summary>
        private void DebugWriteLine(string str)
        {
        }

        #endregion

        /// <summary>
        /// Cleans up, then disposes both timers and the socket; it does not set ShutdownEvent.
        /// </summary>
        public void Dispose()
        {
            CleanUp();
            receiveDataTimer.Dispose();
            sendIdlePacketTimer.Dispose();
            client?.Dispose();
        }
    }
}
