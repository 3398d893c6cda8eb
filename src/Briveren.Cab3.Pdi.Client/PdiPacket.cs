/*
 * Holds the header fields of a packet and fills them one at a time from Data as the caller
 * advances an index.
 */
using System;

namespace Briveren.Cab3.Pdi.Client
{
    public class PdiPacket
    {
        public int Length { get; set; }
        public byte DestAddr { get; set; }
        public byte SrcAddr { get; set; }
        public byte Seq { get; set; }
        public byte Flags { get; set; }
        public byte[] Data { get; set; }

        public PdiPacket()
        {
        }

        /// <summary>
        /// Index 0 zeroes the header, and indices 2 through 6 read Data, so Data must hold at least
        /// index+1 bytes; any other index does nothing. Length is Data[1] + Data[2]*16, so 5 and 2
        /// give 37.
        /// </summary>
        public void SetValues(int index)
        {
            switch (index)
            {
                case 0:
                    Length = 0;
                    DestAddr = 0;
                    SrcAddr = 0;
                    Seq = 0;
                    Flags = 0;
                    break;
                case 2:
                    Length = Data[1] + (Data[2] * 16);
                    break;
                case 3:
                    DestAddr = Data[3];
                    break;
                case 4:
                    SrcAddr = Data[4];
                    break;
                case 5:
                    Seq = Data[5];
                    break;
                case 6:
                    Flags = Data[6];
                    break;

            }
        }
    }
}
