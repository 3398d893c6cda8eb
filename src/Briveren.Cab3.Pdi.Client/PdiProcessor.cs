/*
 * Frames outgoing commands and unframes incoming bytes. PdiTx wraps a command in start and end
 * markers, puts a stuff byte before any byte equal to a marker, appends a checksum that brings the
 * 8-bit sum to zero, and writes the frame as uppercase ASCII hex. PdiRx is a byte-at-a-time state
 * machine that reverses this, collecting bytes between markers and raising OnDataReceived only for
 * frames whose sum is zero. Each direction keeps its frame in a reused buffer field, so
 * subscribers receive a list that the next call overwrites.
 */
using Briveren.Cab3.Pdi.Core;
using Briveren.Cab3.Pdi.Core.CommandHelpers;
using Briveren.Cab3.Pdi.Core.CommandHelpersWiFi;
using Briveren.Cab3.Pdi.Core.Pdi;
using Briveren.Cab3.Pdi.Models;
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Briveren.Cab3.Pdi.Client
{
    public class PdiProcessor
    {
        #region Fields


        /// <summary>
        /// Receive buffer: the start marker, unstuffed bytes including the checksum, and the end
        /// marker; cleared at each start marker.
        /// </summary>
        private PdiBytes rx_data = new PdiBytes();
        /// <summary>
        /// Caps the bytes stored per frame; bytes beyond it still count toward the checksum but are
        /// not kept.
        /// </summary>
        private const int PDI_RX_PKTSIZE = 4096;
        private int rx_index = 0;
        /// <summary>
        /// Running 8-bit sum of everything after the start marker, stuff bytes included; a valid
        /// frame ends at zero.
        /// </summary>
        private int rx_chksum = 0;
        private PdiBytes tx_data = new PdiBytes();
        private int tx_checksum = 0;
        /// <summary>
        /// Counts end markers seen while no frame was open; only incremented.
        /// </summary>
        private int Error_EOP = 0;

        /// <summary>
        /// Public, and starts at PSTATE_SEARCH_SOP because that is the enum's first member.
        /// </summary>
        public Rx_State rx_pstate;

        #endregion

        #region Delegates

        public event OnDataRxTxEvent OnDataReceived;
        public event OnDataRxTxEvent OnDataTransmitted;
        public event OnConnectionErrorEvent OnConnectionError;

        #endregion

        public enum Rx_State
        {
            PSTATE_SEARCH_SOP,
            PSTATE_BYTESTUFF_IGNORE,
            PSTATE_BYTESTUFF_SAVE,
            PSTATE_SEARCH_EOP,
        };


        #region Public Methods

        public async Task PdiTx(PdiBytes cmd, NetworkStream stream)
        {
            int n = cmd.Count;
            byte b;

            tx_data.Clear();
            if (cmd.Count > 1)
            {
                tx_data.Description = cmd.Description;
            }

            // Stuff bytes are added to the checksum as well as to the frame, matching PdiRx, which
            // also counts them.
            tx_checksum = 0;
            tx_data.Add(Packet.PDI_SOP);
            for (int i = 0; i < n; i++)
            {
                b = cmd[i];
                switch (b)
                {
                    case Packet.PDI_EOP:
                    case Packet.PDI_STF:
                    case Packet.PDI_SOP:
                        tx_checksum += Packet.PDI_STF;
                        tx_data.Add(Packet.PDI_STF);
                        break;
                    default:
                        break;
                }
                tx_checksum += b;
                tx_data.Add(b);
            }

            // The checksum is the two's complement of the running sum: a sum of 0x1F0 gives
            // (byte)(0-0x1F0) = 0x10.
            b = (byte)(0 - tx_checksum);
            // A checksum equal to a marker is stuffed as well; the stuff byte changes the sum, so
            // the checksum is recomputed after it is added.
            switch (b)
            {
                case Packet.PDI_EOP:
                case Packet.PDI_STF:
                case Packet.PDI_SOP:
                    tx_checksum += Packet.PDI_STF;
                    tx_data.Add(Packet.PDI_STF);
                    b = (byte)(0 - tx_checksum);
                    break;
                default:
                    break;
            }

            tx_data.Add(b);
            tx_data.Add(Packet.PDI_EOP);

            string tString = "";
            // Each frame byte becomes two uppercase hex characters, so a frame of n bytes is
            // written as 2n ASCII bytes.
            if (stream.CanWrite == true)
            {
                foreach (byte b3 in tx_data)
                {
                    tString += b3.ToString("X2");
                }

                try
                {
                    byte[] myWriteBuffer = Encoding.UTF8.GetBytes(tString);

                    await WriteWithTimeout(stream, myWriteBuffer, TMCCNetworkDef.PdiWaitToWriteTimeout);
                }
                catch (System.IO.IOException ex)
                {
                    string exception = "writer.write: IOException: " + ex.Message;
                    DebugWriteLine(exception);
                    if (OnConnectionError != null)
                    {
                        OnConnectionError.Invoke(exception);
                    }
                }
                catch (System.Exception ex)
                {
                    string exception = "writer.write: Exception: " + ex.Message;
                    DebugWriteLine(exception);
                    if (OnConnectionError != null)
                    {
                        OnConnectionError.Invoke(exception);
                    }
                }
            }
            else
            {
                DebugWriteLine("stream.CanWrite = false");
            }

            // Raised even when the write failed or the stream was not writable.
            if (OnDataTransmitted != null)
            {
                OnDataTransmitted(tx_data);
            }
        }

        /// <summary>
        /// Takes one decoded byte per call, in order; state persists between calls.
        /// </summary>
        public void PdiRx(byte c)
        {
            switch (rx_pstate)
            {
                case Rx_State.PSTATE_SEARCH_SOP:
                    if (c == Packet.PDI_SOP)
                    {
                        rx_index = 0;
                        rx_chksum = 0;
                        rx_data.Clear();

                        rx_data.Add(Packet.PDI_SOP);
                        rx_pstate = Rx_State.PSTATE_SEARCH_EOP;
                    }
                    else if (c == Packet.PDI_STF)
                    {
                        // A stuff byte outside a frame makes the next byte be skipped, so a
                        // stuffed marker isn't taken as a frame start.
                        rx_pstate = Rx_State.PSTATE_BYTESTUFF_IGNORE;
                    }
                    else if (c == Packet.PDI_EOP)
                    {
                        DebugWriteLine("Error eop");
                        ++Error_EOP;
                    }
                    break;
                case Rx_State.PSTATE_BYTESTUFF_IGNORE:
                    rx_pstate = Rx_State.PSTATE_SEARCH_SOP;
                    break;
                // The byte after a stuff byte inside a frame is stored as data even if it equals a
                // marker.
                case Rx_State.PSTATE_BYTESTUFF_SAVE:
                    rx_chksum = (rx_chksum + c) % 256;
                    if (rx_index < PDI_RX_PKTSIZE)
                    {
                        rx_data.Add(c);
                        rx_index++;
                    }
                    rx_pstate = Rx_State.PSTATE_SEARCH_EOP;
                    break;
                case Rx_State.PSTATE_SEARCH_EOP:
                    if (c == Packet.PDI_EOP)
                    {
                        rx_data.Add(Packet.PDI_EOP);

                        // Frames with a nonzero sum are dropped without notice; either way the
                        // machine returns to searching for a start marker.
                        if (rx_chksum == 0)
                        {
                            if (OnDataReceived != null)
                            {
                                OnDataReceived(rx_data);
                            }
                        }

                        rx_pstate = Rx_State.PSTATE_SEARCH_SOP;
                    }
                    else
                    {
                        rx_chksum = (rx_chksum + c) % 256;
                        if (c == Packet.PDI_STF)
                        {
                            // The stuff byte itself is counted in the checksum but not stored.
                            rx_pstate = Rx_State.PSTATE_BYTESTUFF_SAVE;
                        }
                        else if (rx_index < PDI_RX_PKTSIZE)
                        {
                            rx_data.Add(c);
                            rx_index++;
                        }
                    }
                    break;
                default:
                    rx_pstate = Rx_State.PSTATE_SEARCH_SOP;
                    break;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The token's timeout cancels both the write and the endless delay. If the delay finishes
        /// first, awaiting it throws a cancellation exception, which PdiTx catches as a general
        /// exception; if the write wins, its own result or error is awaited.
        /// </summary>
        private async Task WriteWithTimeout(Stream os, byte[] buf, int timeoutMs)
        {
            using var cts = new CancellationTokenSource(timeoutMs);

            var task = os.WriteAsync(buf, 0, buf.Length, cts.Token);
            await await Task.WhenAny(task, Task.Delay(-1, cts.Token));
        }

        private void DebugWriteLine(string str)
        {
        }

        #endregion
    }

}
