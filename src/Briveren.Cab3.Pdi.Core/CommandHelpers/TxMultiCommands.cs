/*
 * Builds fixed-length command bytes, wrapped in PdiBytes, as three-byte words. A header word holds
 * type, address and index, and each later word holds CMD_FB_PARAM_DATA, an address byte and data.
 * The last word holds a checksum as its data. Multiword commands for addresses of 100 or more also
 * carry the address as ASCII blocks.
 */
using Briveren.Cab3.Pdi.Core.Pdi;
using Briveren.Cab3.Pdi.Models;

namespace Briveren.Cab3.Pdi.Core.CommandHelpers;

public class TxMultiCommands
{
    public static PdiBytes GetWriteDataToEEPROM(int type, int addr, int index, int data)
    {
        return WriteToEEprom(type, addr, index, data);
    }

    /// <summary>
    /// Addresses below 100 fit the shifted address byte (99 &lt;&lt; 1 = 198) and use the 9-byte
    /// form; others use the 21-byte ASCII form.
    /// </summary>
    public static PdiBytes GetSendMultiwordCommandtoType(int type, int addr, int index, int data)
    {
        if (addr < 100)
        {
            return Get2DigSendMultiwordCommandtoType(type, addr, index, data); 
        }

        return Get4DigSendMultiwordCommandtoType(type, addr, index, data);
    }

    private static PdiBytes Get2DigSendMultiwordCommandtoType(int type, int addr, int index, int data)
    {
        // The words are [type, address, index] [FB, address, data] [FB, address, checksum].
        var command = new byte[9];

        command[0] = (byte)type;
        // The address goes in bits 1-7 with bit 0 set, so address 5 gives 0x0B.
        command[1] = (byte)((addr << 1) | 1);
        // Keeps the low six bits of index and forces bit 6 on, so index 3 becomes 0x43.
        command[2] = (byte)((index & 0x3f) | 0x40);
        command[3] = Packet.CMD_FB_PARAM_DATA;
        command[4] = (byte)(addr << 1);
        // Data-word address bytes keep bit 0 clear for CMD_F8_LEG_ENGINE and set it for any other
        // type.
        if (type == Packet.CMD_F8_LEG_ENGINE)
        {
            command[4] &= 0xfe;
        }
        else
        {
            command[4] |= 1;
        }

        command[5] = (byte)data;
        command[6] = Packet.CMD_FB_PARAM_DATA;
        command[7] = (byte)(addr << 1);
        if (type == Packet.CMD_F8_LEG_ENGINE)
        {
            command[7] &= 0xfe;
        }
        else
        {
            command[7] |= 1;
        }

        // The checksum is the one's complement of the truncated sum of the address, index and data
        // bytes, skipping type and CMD_FB_PARAM_DATA. For address 5, index 3, data 0x10 and a
        // non-F8 type: 0x0B+0x43+0x0B+0x10+0x0B = 0x74, inverted to 0x8B.
        command[8] = (byte)(command[1] + command[2] + command[4] + command[5] + command[7]);
        command[8] ^= 0xff;

        return new PdiBytes(command);
    }

    private static PdiBytes Get4DigSendMultiwordCommandtoType(int type, int addr, int index, int data)
    {
        // Formats the address as four zero-padded ASCII digits, so 150 becomes "0150". Above 9999
        // the string is longer and only its first four bytes are copied.
        var addrASCII = System.Text.Encoding.ASCII.GetBytes(addr.ToString().PadLeft(4, '0'));
        // The word address bytes are then built from zero: byte 1 becomes 0x01 and each data-word
        // address byte becomes 0x00 or 0x01.
        addr = 0;
        var command = new byte[21];

        command[0] = (byte)type;
        command[1] = (byte)((addr << 1) | 1);
        command[2] = (byte)((index & 0x3f) | 0x40);
        // The layout is header word, ASCII address, data word, ASCII address, checksum word, ASCII
        // address; the ASCII blocks are left out of the checksum.
        command[3] = addrASCII[0];
        command[4] = addrASCII[1];
        command[5] = addrASCII[2];
        command[6] = addrASCII[3];
        command[7] = Packet.CMD_FB_PARAM_DATA;
        command[8] = (byte)(addr << 1);
        if (type == Packet.CMD_F8_LEG_ENGINE)
        {
            command[8] &= 0xfe;
        }
        else
        {
            command[8] |= 1;
        }

        command[9] = (byte)data;
        command[10] = addrASCII[0];
        command[11] = addrASCII[1];
        command[12] = addrASCII[2];
        command[13] = addrASCII[3];
        command[14] = Packet.CMD_FB_PARAM_DATA;
        command[15] = (byte)(addr << 1);
        if (type == Packet.CMD_F8_LEG_ENGINE)
        {
            command[15] &= 0xfe;
        }
        else
        {
            command[15] |= 1;
        }

        command[16] = (byte)(command[1] + command[2] + command[8] + command[9] + command[15]);
        command[16] ^= 0xff;
        command[17] = addrASCII[0];
        command[18] = addrASCII[1];
        command[19] = addrASCII[2];
        command[20] = addrASCII[3];

        return new PdiBytes(command);
    }

    private static PdiBytes WriteToEEprom(int type, int addr, int target, int data)
    {
        var command = new byte[21];
        // Fixed index, which the header encodes as 0x6F.
        uint value = 0x002f;

        command[0] = (byte)type;
        command[1] = (byte)((addr << 1) | 1);
        command[2] = (byte)((value & 0x3f) | 0x40);
        command[3] = Packet.CMD_FB_PARAM_DATA;
        command[4] = (byte)(addr << 1);

        if (type == Packet.CMD_F8_LEG_ENGINE)
        {
            command[4] &= 0xfe;
        }
        else
        {
            command[4] |= 1;
        }

        // Five data words follow: the constant 2, then target and data, each split low byte first.
        command[5] = 2;
        command[6] = Packet.CMD_FB_PARAM_DATA;
        command[7] = (byte)(addr << 1);
        if (type == Packet.CMD_F8_LEG_ENGINE)
        {
            command[7] &= 0xfe;
        }
        else
        {
            command[7] |= 1;
        }

        command[8] = (byte)(target & 0xff);
        command[9] = Packet.CMD_FB_PARAM_DATA;
        command[10] = (byte)(addr << 1);
        if (type == Packet.CMD_F8_LEG_ENGINE)
        {
            command[10] &= 0xfe;
        }
        else
        {
            command[10] |= 1;
        }

        command[11] = (byte)((target >> 8) & 0xff);
        command[12] = Packet.CMD_FB_PARAM_DATA;
        command[13] = (byte)(addr << 1);
        if (type == Packet.CMD_F8_LEG_ENGINE)
        {
            command[13] &= 0xfe;
        }
        else
        {
            command[13] |= 1;
        }

        command[14] = (byte)(data & 0xff);
        command[15] = Packet.CMD_FB_PARAM_DATA;
        command[16] = (byte)(addr << 1);
        if (type == Packet.CMD_F8_LEG_ENGINE)
        {
            command[16] &= 0xfe;
        }
        else
        {
            command[16] |= 1;
        }

        command[17] = (byte)((data >> 8) & 0xff);
        command[18] = Packet.CMD_FB_PARAM_DATA;
        command[19] = (byte)(addr << 1);
        if (type == Packet.CMD_F8_LEG_ENGINE)
        {
            command[19] &= 0xfe;
        }
        else
        {
            command[19] |= 1;
        }

        // Sums every address and data byte after the type, skipping CMD_FB_PARAM_DATA, truncates
        // the sum to a byte and then inverts it.
        command[20] = (byte)(command[1] + command[2] + command[4] + command[5] + command[7] + command[8] + command[10] +
                             command[11] + command[13] + command[14] + command[16] + command[17] + command[19]);
        command[20] ^= 0xff;

        return new PdiBytes(command);
    }
}
