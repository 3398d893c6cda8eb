/*
 * Builds the byte packets sent over the PDI link. It covers fixed device requests (ping,
 * configuration, database, WiFi, module and firmware) and control commands for engines, switches
 * and routes. Each call builds a new PdiBytes, a new array of them, or null, and nothing is shared
 * between calls. Public control builders choose a command value and pass it to GetControlCommand,
 * GetControlCommand1, GetControlSpeedCommand or a sibling. Those branch on LegacyEquipment and
 * EngineControlType and hand the frame bytes to GetLegacyCommand, GetTMCCCommand, GetSwCommand or
 * GetRteCommand. An address of 100 or more switches the leading byte to PDI_CMD_2C_TX_RF_TMCCDATA,
 * zeroes the address bits in the frame and, in the engine encoders, appends the address as four
 * ASCII digits.
 */
using System;
using Briveren.Cab3.Core;
using Briveren.Cab3.Pdi.Core.Pdi;
using Briveren.Cab3.Pdi.Models;

namespace Briveren.Cab3.Pdi.Core.CommandHelpers;

public class TxCommand
{
    /// <summary>
    /// A one-byte packet holding only the ping command. The getter builds a new instance on every
    /// read, so changing the returned object does not affect later reads.
    /// </summary>
    public static PdiBytes PingCmd
    {
        get
        {
            var pdiBytes = new PdiBytes("PingCmd");
            pdiBytes.Add(Packet.PDI_CMD_29_PING);
            return pdiBytes;
        }
    }

    /// <summary>
    /// Three bytes: the all-get command, a zero second byte, then the config action selector. The
    /// WiFi getters below use the same command, second byte, action layout with 0x81 in the middle.
    /// </summary>
    public static PdiBytes GetAllConfigCmd
    {
        get
        {
            var pdiBytes = new PdiBytes("GetAllConfigCmd");
            pdiBytes.Add(Packet.PDI_CMD_01_ALLGET);
            pdiBytes.Add(0x00);
            pdiBytes.Add(Packet.ACTION_03_CONFIG);
            return pdiBytes;
        }
    }

    /// <summary>
    /// Fixed three-byte request; the 0x00 and 0x02 parameters are sent verbatim after the command.
    /// </summary>
    public static PdiBytes ReadBaseRecordCmd
    {
        get
        {
            var pdiBytes = new PdiBytes("ReadBaseRecordCmd");
            pdiBytes.Add(Packet.PDI_CMD_23_BASEDATA_BASE);
            pdiBytes.Add(0x00);
            pdiBytes.Add(0x02);
            return pdiBytes;
        }
    }

    /// <summary>
    /// Eleven-byte memory read request whose ten parameter bytes after the command are fixed. Their
    /// order is part of the wire format and has to be kept exactly as written.
    /// </summary>
    public static PdiBytes GetBaseType
    {
        get
        {
            var pdiBytes = new PdiBytes("GetBaseType");
            pdiBytes.Add(Packet.PDI_CMD_26_BASEDATA_MEMORY);
            pdiBytes.Add(0x01);
            pdiBytes.Add(0x00);
            pdiBytes.Add(0x00);
            pdiBytes.Add(0x04);
            pdiBytes.Add(0x28);
            pdiBytes.Add(0x00);
            pdiBytes.Add(0x00);
            pdiBytes.Add(0x00);
            pdiBytes.Add(0x02);
            pdiBytes.Add(0x05);
            return pdiBytes;
        }
    }

    /// <summary>
    /// Produces the same bytes as GetEraseDatabaseToModule; only the description differs.
    /// </summary>
    public static PdiBytes EraseBase3Database
    {
        get
        {
            var pdiBytes = new PdiBytes("EraseBase3Database");
            pdiBytes.Add(Packet.PDI_CMD_C5_DATABASE_SET);
            pdiBytes.Add(0x55);
            pdiBytes.Add(Packet.ACTION_DATABASE_ERASE);
            return pdiBytes;
        }
    }
    
    public static PdiBytes GetWiFiFirmware
    {
        get
        {
            var pdiBytes = new PdiBytes("GetWiFiFirmware");
            pdiBytes.Add(Packet.PDI_CMD_34_WIFIGET);
            // 0x81 is the fixed second byte used by every WiFi get and set packet in this class.
            pdiBytes.Add(0x81);
            pdiBytes.Add(Packet.ACTION_01_FIRMWARE);
            return pdiBytes;
        }
    }

    public static PdiBytes GetWiFiStatus
    {
        get
        {
            var pdiBytes = new PdiBytes("GetWiFiStatus");
            pdiBytes.Add(Packet.PDI_CMD_34_WIFIGET);
            pdiBytes.Add(0x81);
            pdiBytes.Add(Packet.ACTION_02_STATUS);
            return pdiBytes;
        }
    }
    
    public static PdiBytes GetWiFiConfig
    {
        get
        {
            var pdiBytes = new PdiBytes("GetWiFiConfig");
            pdiBytes.Add(Packet.PDI_CMD_34_WIFIGET);
            pdiBytes.Add(0x81);
            pdiBytes.Add(Packet.ACTION_03_CONFIG);
            return pdiBytes;
        }
    }
    
    /// <summary>
    /// Uses the WiFi set command rather than the get command, followed by the clear-errors action.
    /// </summary>
    public static PdiBytes WiFiClearErrors
    {
        get
        {
            var pdiBytes = new PdiBytes("WiFiClearErrors");
            pdiBytes.Add(Packet.PDI_CMD_35_WIFISET);
            pdiBytes.Add(0x81);
            pdiBytes.Add(Packet.ACTION_05_CLEARERRORS);
            return pdiBytes;
        }
    }

    /// <summary>
    /// Appends the first four characters of code, each cut to its low byte by the cast. A code
    /// shorter than four characters throws IndexOutOfRangeException, a null code throws
    /// NullReferenceException, and characters after the fourth are ignored.
    /// </summary>
    public static PdiBytes WiFiUnlock(string code)
    {
        var pdiBytes = new PdiBytes("WiFiUnlock");
        pdiBytes.Add(Packet.PDI_CMD_35_WIFISET);
        pdiBytes.Add(0x81);
        pdiBytes.Add(Packet.ACTION_WIFI_13_UNLOCK);
        pdiBytes.Add((byte)code[0]);
        pdiBytes.Add((byte)code[1]);
        pdiBytes.Add((byte)code[2]);
        pdiBytes.Add((byte)code[3]);
        return pdiBytes;
    }
    
    public static PdiBytes GetEraseDatabaseToModule
    {
        get
        {
            var pdiBytes = new PdiBytes("GetEraseDatabaseToModule");
            pdiBytes.Add(Packet.PDI_CMD_C5_DATABASE_SET);
            pdiBytes.Add(0x55);
            pdiBytes.Add(Packet.ACTION_DATABASE_ERASE);
            return pdiBytes;
        }
    }

    /// <summary>
    /// The database set packets share the command and the 0x55 second byte and differ only in the
    /// trailing action, which here is backup and in the next method is restore.
    /// </summary>
    public static PdiBytes GetBackupDatabaseToModule
    {
        get
        {
            var pdiBytes = new PdiBytes("GetBackupDatabaseToModule");
            pdiBytes.Add(Packet.PDI_CMD_C5_DATABASE_SET);
            pdiBytes.Add(0x55);
            pdiBytes.Add(Packet.ACTION_DATABASE_BACKUP);
            return pdiBytes;
        }
    }

    public static PdiBytes GetRestoreDatabaseToModule
    {
        get
        {
            var pdiBytes = new PdiBytes("GetRestoreDatabaseToModule");
            pdiBytes.Add(Packet.PDI_CMD_C5_DATABASE_SET);
            pdiBytes.Add(0x55);
            pdiBytes.Add(Packet.ACTION_DATABASE_RESTORE);
            return pdiBytes;
        }
    }

    /// <summary>
    /// Module get with index 0 and the header action. The record requests below put the record
    /// index in that same second byte.
    /// </summary>
    public static PdiBytes GetModuleHeader
    {
        get
        {
            var pdiBytes = new PdiBytes("GetModuleHeader");
            pdiBytes.Add(Packet.PDI_CMD_C0_MODULE_GET);
            pdiBytes.Add(0x00);
            pdiBytes.Add(Packet.ACTION_MODULE_10_HEADER);
            return pdiBytes;
        }
    }

    public static PdiBytes GetModuleRecord(byte index)
    {
        var pdiBytes = new PdiBytes("GetModuleRecord");
        pdiBytes.Add(Packet.PDI_CMD_C0_MODULE_GET);
        pdiBytes.Add(index);
        pdiBytes.Add(Packet.ACTION_MODULE_11_RECORD);
        return pdiBytes;
    }

    /// <summary>
    /// The int index is cast to byte, so only its low eight bits are sent: 256 becomes 0 and 300
    /// becomes 44.
    /// </summary>
    public static PdiBytes GetModuleRecordData(int index)
    {
        var pdiBytes = new PdiBytes("GetModuleRecordData");
        pdiBytes.Add(Packet.PDI_CMD_C0_MODULE_GET);
        pdiBytes.Add((byte)index);
        pdiBytes.Add(Packet.ACTION_MODULE_12_RECORD_DATA);
        return pdiBytes;
    }
    
    /// <summary>
    /// Module set packet: index, the transfer-in action, then idAddress cut to one byte by the
    /// cast. For example, 0x1234 sends 0x34.
    /// </summary>
    public static PdiBytes GetModuleTransferIn(byte index, int idAddress)
    {
        var pdiBytes = new PdiBytes("GetModuleTransferIn");
        pdiBytes.Add(Packet.PDI_CMD_C1_MODULE_SET);
        pdiBytes.Add(index);
        pdiBytes.Add(Packet.ACTION_MODULE_13_TRANSFER_IN);
        pdiBytes.Add((byte)idAddress);
        return pdiBytes;
    }
    
    /// <summary>
    /// Three bytes: the firmware packet marker, the state query and a zero pad.
    /// </summary>
    public static PdiBytes GetIsRunningBootloaderCode
    {
        get
        {
            var pdiBytes = new PdiBytes("GetIsRunningBootloaderCode");
            pdiBytes.Add(Packet.PDI_SEND_FIRMWARE_PACKET);
            pdiBytes.Add(Packet.PDI_SEND_FIRMWARE_CMD_STATE);
            pdiBytes.Add(0x00);
            return pdiBytes;
        }
    }
    
    /// <summary>
    /// The three size bytes are sent in the order given, followed by a zero byte. Splitting the
    /// size into bytes and choosing their order is up to the caller.
    /// </summary>
    public static PdiBytes GetFirmwareFlashStart(byte size0, byte size1, byte size2)
    {
        var pdiBytes = new PdiBytes("GetFirmwareFlashStart");
        pdiBytes.Add(Packet.PDI_SEND_FIRMWARE_PACKET);
        pdiBytes.Add(Packet.PDI_CMD_FLASH_START);
        pdiBytes.Add(size0);
        pdiBytes.Add(size1);
        pdiBytes.Add(size2);
        pdiBytes.Add(0x00);
        return pdiBytes;
    }
    
    /// <summary>
    /// After the firmware marker and the reset command, it appends the eight ASCII bytes of the
    /// literal BASE3RST, one per character.
    /// </summary>
    public static PdiBytes GetRestartBase3()
    {
        var pdiBytes = new PdiBytes("GetRestartBase3");
        pdiBytes.Add(Packet.PDI_SEND_FIRMWARE_PACKET);
        pdiBytes.Add(Packet.PDI_SEND_FIRMWARE_CMD_RESET);
        pdiBytes.Add((byte)'B');
        pdiBytes.Add((byte)'A');
        pdiBytes.Add((byte)'S');
        pdiBytes.Add((byte)'E');
        pdiBytes.Add((byte)'3');
        pdiBytes.Add((byte)'R');
        pdiBytes.Add((byte)'S');
        pdiBytes.Add((byte)'T');
        return pdiBytes;
    }
    
    /// <summary>
    /// The digit commands are the plain integers 16 through 25, so digit n maps to 16 + n.
    /// Numeric_7_Command, for example, sends 23 through GetControlCommand.
    /// </summary>
    public static PdiBytes Numeric_0_Command(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(16, address, type, engineControlType, "CMD_NUMERIC_0");

    public static PdiBytes Numeric_1_Command(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(17, address, type, engineControlType, "CMD_NUMERIC_1");

    public static PdiBytes Numeric_2_Command(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(18, address, type, engineControlType, "CMD_NUMERIC_2");

    public static PdiBytes Numeric_3_Command(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(19, address, type, engineControlType, "CMD_NUMERIC_3");

    public static PdiBytes Numeric_4_Command(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(20, address, type, engineControlType, "CMD_NUMERIC_4");

    public static PdiBytes Numeric_5_Command(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(21, address, type, engineControlType, "CMD_NUMERIC_5");

    public static PdiBytes Numeric_6_Command(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(22, address, type, engineControlType, "CMD_NUMERIC_6");

    public static PdiBytes Numeric_7_Command(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(23, address, type, engineControlType, "CMD_NUMERIC_7");

    public static PdiBytes Numeric_8_Command(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(24, address, type, engineControlType, "CMD_NUMERIC_8");

    public static PdiBytes Numeric_9_Command(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(25, address, type, engineControlType, "CMD_NUMERIC_9");

    /// <summary>
    /// Description strings only label the packet and never change its bytes. All four touchscreen
    /// builders carry the same label as Numeric_9_Command.
    /// </summary>
    public static PdiBytes TouchscreenTopLeft_Command(int address, LegacyEquipment type,
        EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_TOUCHSCREEN_TOP_LEFT, address, type, engineControlType, "CMD_NUMERIC_9");

    public static PdiBytes TouchscreenTopRight_Command(int address, LegacyEquipment type,
        EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_TOUCHSCREEN_TOP_RIGHT, address, type, engineControlType, "CMD_NUMERIC_9");

    public static PdiBytes TouchscreenBottomLeft_Command(int address, LegacyEquipment type,
        EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_TOUCHSCREEN_BOTTOM_LEFT, address, type, engineControlType, "CMD_NUMERIC_9");

    public static PdiBytes TouchscreenBottomRight_Command(int address, LegacyEquipment type,
        EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_TOUCHSCREEN_BOTTOM_RIGHT, address, type, engineControlType, "CMD_NUMERIC_9");

    public static PdiBytes BellToggleCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_BELL_TOGGLE, address, type, engineControlType, "CMD_BELL_TOGGLE");

    /// <summary>
    /// Under TMCC or TMCC_LEGACY this returns exactly the BellToggleCommand bytes, as
    /// BellOffCommand and BellSingleShotCommand do. Only LEGACY engines get a distinct on, off or
    /// single-shot command value.
    /// </summary>
    public static PdiBytes BellOnCommand(int address, LegacyEquipment type, EngineControlType engineControlType)
    {
        if (engineControlType == EngineControlType.TMCC_LEGACY || engineControlType == EngineControlType.TMCC)
        {
            return BellToggleCommand(address, type, engineControlType);
        }

        return GetControlCommand(Packet.CMD_BELL_ON, address, type, engineControlType, "CMD_BELL_ON");
    }

    public static PdiBytes BellOffCommand(int address, LegacyEquipment type, EngineControlType engineControlType)
    {
        if (engineControlType == EngineControlType.TMCC_LEGACY || engineControlType == EngineControlType.TMCC)
        {
            return BellToggleCommand(address, type, engineControlType);
        }

        return GetControlCommand(Packet.CMD_BELL_OFF, address, type, engineControlType, "CMD_BELL_OFF");
    }

    public static PdiBytes BellSingleShotCommand(int address, LegacyEquipment type, EngineControlType engineControlType)
    {
        if (engineControlType == EngineControlType.TMCC_LEGACY || engineControlType == EngineControlType.TMCC)
        {
            return BellToggleCommand(address, type, engineControlType);
        }

        return GetControlCommand(Packet.CMD_BELL_SINGLE_SHOT, address, type, engineControlType, "CMD_BELL_SINGLE_SHOT");
    }

    public static PdiBytes Aux1Command(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_AUX_1, address, type, engineControlType, "CMD_AUX_1");

    public static PdiBytes Aux2Command(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_AUX_2, address, type, engineControlType, "CMD_AUX_2");

    public static PdiBytes Aux3Command(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_AUX_3, address, type, engineControlType, "CMD_AUX_3");

    public static PdiBytes FrontCouplerCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_FRONT_COUPLER, address, type, engineControlType, "CMD_FRONT_COUPLER");

    public static PdiBytes RearCouplerCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_REAR_COUPLER, address, type, engineControlType, "CMD_REAR_COUPLER");

    /// <summary>
    /// Same pattern as the bell methods: TMCC and TMCC_LEGACY get ToggleDirectionCommand. Forward
    /// and reverse therefore produce identical bytes there, and only LEGACY receives an explicit
    /// direction.
    /// </summary>
    public static PdiBytes
        ForwardDirectionCommand(int address, LegacyEquipment type, EngineControlType engineControlType)
    {
        if (engineControlType == EngineControlType.TMCC_LEGACY || engineControlType == EngineControlType.TMCC)
        {
            return ToggleDirectionCommand(address, type, engineControlType);
        }

        return GetControlCommand(Packet.CMD_FORWARD_DIRECTION, address, type, engineControlType, "CMD_FORWARD_DIRECTION");
    }

    public static PdiBytes
        ReverseDirectionCommand(int address, LegacyEquipment type, EngineControlType engineControlType)
    {
        if (engineControlType == EngineControlType.TMCC_LEGACY || engineControlType == EngineControlType.TMCC)
        {
            return ToggleDirectionCommand(address, type, engineControlType);
        }

        return GetControlCommand(Packet.CMD_REVERSE_DIRECTION, address, type, engineControlType, "CMD_REVERSE_DIRECTION");
    }

    public static PdiBytes
        ToggleDirectionCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_TOGGLEDIR, address, type, engineControlType, "CMD_TOGGLEDIR");

    public static PdiBytes
        CrewTalkCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_CREW_TALK, address, type, engineControlType, "CMD_CREW_TALK");

    public static PdiBytes
        TowerTalkCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_TOWER_TALK, address, type, engineControlType, "CMD_TOWER_TALK");

    public static PdiBytes EmergencyStopCommand(int address, LegacyEquipment type,
        EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_EMERGENCY_STOP, address, type, engineControlType, "CMD_EMERGENCY_STOP");

    public static PdiBytes RailSoundShutdownCommand(int address, LegacyEquipment type,
        EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_RAIL_SOUND_SHUTDOWN, address, type, engineControlType, "CMD_RAIL_SOUND_SHUTDOWN");

    /// <summary>
    /// MasterPlusCommand and MasterMinusCommand send their own command values but share the
    /// CMD_ARROW_UP description.
    /// </summary>
    public static PdiBytes MasterPlusCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_MASTER_PLUS, address, type, engineControlType, "CMD_ARROW_UP");

    public static PdiBytes MasterMinusCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_MASTER_MINUS, address, type, engineControlType, "CMD_ARROW_UP");

    public static PdiBytes UpArrowCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_ARROW_UP, address, type, engineControlType, "CMD_ARROW_UP");

    public static PdiBytes DownArrowCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_ARROW_DOWN, address, type, engineControlType, "CMD_ARROW_DOWN");

    public static PdiBytes MainVolumeUpCommand(int address, LegacyEquipment type,
        EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_MAIN_VOLUME_UP, address, type, engineControlType, "CMD_MAIN_VOLUME_UP");

    public static PdiBytes MainVolumeDownCommand(int address, LegacyEquipment type,
        EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_MAIN_VOLUME_DOWN, address, type, engineControlType, "CMD_MAIN_VOLUME_DOWN");

    public static PdiBytes BrakeCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_BRAKE, address, type, engineControlType, "CMD_BRAKE");

    /// <summary>
    /// Skips GetControlCommand and always writes a Legacy frame, whatever engineControlType says.
    /// The packet has no description and no forced bit 0 on the address byte. The frame type is
    /// CMD_F8_LEG_ENGINE only for Diesel and CMD_F9_LEG_TRAIN for every other equipment type. level
    /// is added to CMD_BOOST2 unchecked; if the sum exceeds 255, GetLegacyCommand sets the address
    /// byte's low bit and sends the sum's low eight bits.
    /// </summary>
    public static PdiBytes BoostLevelCommand(int address, LegacyEquipment type, EngineControlType engineControlType,
        int level)
    {
        var pdi = new PdiBytes();
        // Address 100 or more selects the RF transmit byte, and GetLegacyCommand then appends the
        // four ASCII address digits after the frame.
        pdi.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
        GetLegacyCommand(ref pdi, Packet.CMD_BOOST2 + level, address, type);
        return pdi;
    }

    /// <summary>
    /// Same construction as BoostLevelCommand, using CMD_BRAKE2 + level.
    /// </summary>
    public static PdiBytes BrakeLevelCommand(int address, LegacyEquipment type, EngineControlType engineControlType,
        int level)
    {
        var pdi = new PdiBytes();
        pdi.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
        GetLegacyCommand(ref pdi, Packet.CMD_BRAKE2 + level, address, type);
        return pdi;
    }

    /// <summary>
    /// Same construction as BoostLevelCommand, using CMD_RUN_LVL + level.
    /// </summary>
    public static PdiBytes RpmRunLevelCommand(int address, LegacyEquipment type, EngineControlType engineControlType,
        int level)
    {
        var pdi = new PdiBytes();
        pdi.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
        GetLegacyCommand(ref pdi, Packet.CMD_RUN_LVL + level, address, type);
        return pdi;
    }

    public static PdiBytes BoostCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_BOOST, address, type, engineControlType, "CMD_BOOST");

    public static PdiBytes SetEngineCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_SET_ENGINE, address, type, engineControlType, "CMD_SET_ENGINE");

    /// <summary>
    /// Unlike RpmRunLevelCommand, this offset run-level value goes through GetControlCommand. It
    /// therefore follows the equipment and control-type branches there, including the forced low
    /// address bit for LEGACY.
    /// </summary>
    public static PdiBytes RpmPlusCommand(int address, LegacyEquipment type, EngineControlType engineControlType,
        int rpmLevel) =>
        GetControlCommand(Packet.CMD_RUN_LVL + rpmLevel, address, type, engineControlType, "CMD_RUN_LVL");

    public static PdiBytes RpmMinusCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_RPM_MINUS, address, type, engineControlType, "CMD_RPM_MINUS");

    public static PdiBytes VolumeUpCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_VOLUME_UP, address, type, engineControlType, "CMD_VOLUME_UP");

    public static PdiBytes VolumeDownCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_VOLUME_DOWN, address, type, engineControlType, "CMD_VOLUME_DOWN");

    /// <summary>
    /// Only LEGACY has a dedicated blowdown command. Every other control type falls back to the
    /// digit-6 command, which reaches GetControlCommand with the value 22.
    /// </summary>
    public static PdiBytes BlowdownCommand(int address, LegacyEquipment type, EngineControlType engineControlType)
    {
        if (engineControlType == EngineControlType.LEGACY)
        {
            return GetControlCommand(Packet.CMD_BLOWDOWN, address, type, engineControlType, "CMD_BLOWDOWN");
        }

        return Numeric_6_Command(address, type, engineControlType);
    }

    /// <summary>
    /// Only LEGACY has a dedicated water-inject command. Every other control type falls back to the
    /// digit-3 command, value 19.
    /// </summary>
    public static PdiBytes WaterInjectCommand(int address, LegacyEquipment type, EngineControlType engineControlType)
    {
        if (engineControlType == EngineControlType.LEGACY)
        {
            return GetControlCommand(Packet.CMD_WATER_INJECT, address, type, engineControlType, "CMD_WATER_INJECT");
        }

        return Numeric_3_Command(address, type, engineControlType);
    }

    /// <summary>
    /// The command value comes from the caller rather than a constant; only the label is fixed.
    /// </summary>
    public static PdiBytes
        ArrowUpCommand(int address, int command, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(command, address, type, engineControlType, "SW Arrows");

    /// <summary>
    /// For Rte equipment, GetRteCommand ignores the command argument. It encodes CMD_ROUTE_FIRE
    /// itself for addresses under 10 and 0xFD otherwise.
    /// </summary>
    public static PdiBytes FireCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_ROUTE_FIRE, address, type, engineControlType, "RTE Fire");

    public static PdiBytes RollCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_BRAKE_SND, address, type, engineControlType, "CMD_BRAKE_SND");

    /// <summary>
    /// Here labor is added to CMD_EFX_Command, while LaborCommand ORs it into CMD_LABOR. The two
    /// agree only when labor's set bits do not overlap the base constant's.
    /// </summary>
    public static PdiBytes EngineLaborCommand(int address, LegacyEquipment type, EngineControlType engineControlType,
        int labor) =>
        GetControlCommand(Packet.CMD_EFX_Command + labor, address, type, engineControlType, "CMD_EFX_Command");

    /// <summary>
    /// Builds two frames with GetControlPlainCommand, which adds no leading PDI byte and no bit
    /// fix-ups, and joins them. A single PDI byte is then inserted at index 0, ahead of both
    /// frames. With an address of 100 or more, each frame carries its own four ASCII digits. For
    /// equipment other than Diesel, Bpc2 or Conventional, the plain builder returns null and
    /// CombinePdiBytes throws NullReferenceException.
    /// </summary>
    public static PdiBytes BlendVolumeUpCommand(int address, LegacyEquipment type,
        EngineControlType engineControlType)
    {
        var pdi_1 = GetControlPlainCommand(Packet.CMD_BLEND_VOLUME_UP, address, type, engineControlType);
        var pdi_2 = GetControlPlainCommand(Packet.CMD_BLEND_VOLUME_UP2, address, type, engineControlType);
        var pdi = CombinePdiBytes(pdi_1, pdi_2, "CMD_BLEND_VOLUME_UP");
        pdi.Insert(0, address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
        return pdi;
    }

    /// <summary>
    /// Mirrors BlendVolumeUpCommand, using the two blend-volume-down command values.
    /// </summary>
    public static PdiBytes BlendVolumeDownCommand(int address, LegacyEquipment type,
        EngineControlType engineControlType)
    {
        var pdi_1 = GetControlPlainCommand(Packet.CMD_BLEND_VOLUME_DOWN, address, type, engineControlType);
        var pdi_2 = GetControlPlainCommand(Packet.CMD_BLEND_VOLUME_DOWN2, address, type, engineControlType);
        var pdi = CombinePdiBytes(pdi_1, pdi_2, "CMD_BLEND_VOLUME_DOWN");
        pdi.Insert(0, address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
        return pdi;
    }

    /// <summary>
    /// Returns four packets in array order, each built by GetControlBasicCommand. Each starts with
    /// PDI_CMD_2C_TX_RF_TMCCDATA and ends with four ASCII address digits, whatever the address.
    /// type and engineControlType do not affect the bytes. The third packet carries a checksum over
    /// bytes 2 and 3 of the first two packets.
    /// </summary>
    public static PdiBytes[] Request4DigitDataFromEngineDirectCommand(int address, LegacyEquipment type, EngineControlType engineControlType, byte command)
    {
        int checksumByte = 0;
        var pdi1 = GetControlBasicCommand(Packet.PDI_CMD_2C_TX_RF_TMCCDATA, Packet.CMD_F8_LEG_ENGINE, 1, 80, address, "PDI_CMD_2C_TX_RF_TMCCDATA");
        var pdi2 = GetControlBasicCommand(Packet.PDI_CMD_2C_TX_RF_TMCCDATA, Packet.CMD_FB_PARAM_DATA, 0, command, address, "PDI_CMD_2C_TX_RF_TMCCDATA");
        // Bytes 2 and 3 are the c2 and c3 passed above, so the sum is 1 + 80 + 0 + command. For
        // command 10 the checksum is 255 - 91 = 164. For command 200 it is 255 - 281 = -26, which
        // the mask with 255 turns into 230.
        checksumByte = (255 - (pdi1[2] + pdi1[3] + pdi2[2] + pdi2[3])) & 255;
        var pdi3 = GetControlBasicCommand(Packet.PDI_CMD_2C_TX_RF_TMCCDATA, Packet.CMD_FB_PARAM_DATA, 0, (byte)checksumByte, address, "PDI_CMD_2C_TX_RF_TMCCDATA");
        // The final packet carries the fixed values 255 and 128 after CMD_FE_TMCC1.
        var pdi4 = GetControlBasicCommand(Packet.PDI_CMD_2C_TX_RF_TMCCDATA, Packet.CMD_FE_TMCC1, 255, 128, address, "PDI_CMD_2C_TX_RF_TMCCDATA");
        return CombinePdiBytesToArray(pdi1, pdi2, pdi3, pdi4);
    }
    
    /// <summary>
    /// The methods in this class return null for PdiBytes, so it is a reference type and pdi is
    /// pdi1 itself. pdi1 receives the new description and pdi2's bytes appended in order, and that
    /// same object is returned; pdi2 is not modified.
    /// </summary>
    private static PdiBytes CombinePdiBytes(PdiBytes pdi1, PdiBytes pdi2, string desc)
    {
        var pdi = pdi1;
        pdi.Description = desc;
        foreach (var b in pdi2)
        {
            pdi.Add(b);
        }

        return pdi;
    }
    
    /// <summary>
    /// The array order matches the argument order.
    /// </summary>
    private static PdiBytes[] CombinePdiBytesToArray(PdiBytes pdi1, PdiBytes pdi2, PdiBytes pdi3, PdiBytes pdi4)
    {
        return [pdi1, pdi2, pdi3, pdi4];
    }
    
    public static PdiBytes ResetCommand(int address, LegacyEquipment type, EngineControlType engineControlType) =>
        GetControlCommand(Packet.CMD_RESET, address, type, engineControlType, "CMD_RESET");

    /// <summary>
    /// Only the upper end is clamped, to CMD_SPEED_MAX; negative speeds pass through unchanged. The
    /// description records the caller's original speed, not the clamped one.
    /// </summary>
    public static PdiBytes SpeedCommand(int address, LegacyEquipment type, EngineControlType engineControlType,
        int speed)
    {
        int max = Packet.CMD_SPEED_MAX;
        int newSpeed = speed;
        if (newSpeed > max)
        {
            newSpeed = max;
        }

        return GetControlSpeedCommand(newSpeed, address, type, engineControlType,
            "CMD_SPEED_MIN" + $" Speed: {speed}");
    }

    /// <summary>
    /// Clamps speed to -5..5 and adds it to CMD_RELSPDMASK: 8 becomes 5 and -9 becomes -5, giving
    /// mask + 5 and mask - 5. The description shows the clamped value because speed itself is
    /// overwritten.
    /// </summary>
    public static PdiBytes RelativeSpeedCommand(int address, LegacyEquipment type,
        EngineControlType engineControlType, int speed)
    {
        int max = 5;
        if (speed > max)
        {
            speed = max;
        }

        if (speed < -max)
        {
            speed = -max;
        }

        return GetControlRelativeSpeedCommand(Packet.CMD_RELSPDMASK + speed, address, type, engineControlType,
            "CMD_RELSPDMASK" + $" Speed: {speed}");
    }

    /// <summary>
    /// Goes through GetControlCommand1, whose LEGACY path sets the address byte's low bit only when
    /// bit 8 of the command is set. GetControlCommand instead always sets it. The startup and
    /// shutdown builders below use the same path.
    /// </summary>
    public static PdiBytes StopImmediateCommand(int address, LegacyEquipment type,
        EngineControlType engineControlType) =>
        GetControlCommand1(Packet.CMD_STOP_IMMEDIATE, address, type, engineControlType, "CMD_STOP_IMMEDIATE");

    /// <summary>
    /// Routed through the speed encoder, so under TMCC, TMCC_LEGACY or control type 255 the brake
    /// value gets CMD_ABSSPDMASK ORed in and is cut to a byte. level is not range-checked.
    /// </summary>
    public static PdiBytes TrainBrakeLevelCommand(int address, LegacyEquipment type,
        EngineControlType engineControlType, int level) =>
        GetControlSpeedCommand(Packet.CMD_TRAIN_BRAKE_LEVEL + level, address, type, engineControlType, "CMD_TRAIN_BRAKE_LEVEL" + $" Level: {level}");

    public static PdiBytes StartupSequence1Command(int address, LegacyEquipment type,
        EngineControlType engineControlType) =>
        GetControlCommand1(Packet.CMD_STARTUP1, address, type, engineControlType, "CMD_STARTUP1");

    public static PdiBytes StartupSequence2Command(int address, LegacyEquipment type,
        EngineControlType engineControlType) =>
        GetControlCommand1(Packet.CMD_STARTUP2, address, type, engineControlType, "CMD_STARTUP2");

    public static PdiBytes ShutdownSequence1Command(int address, LegacyEquipment type,
        EngineControlType engineControlType) =>
        GetControlCommand1(Packet.CMD_SHUTDOWN1, address, type, engineControlType, "CMD_SHUTDOWN1");

    public static PdiBytes ShutdownSequence2Command(int address, LegacyEquipment type,
        EngineControlType engineControlType) =>
        GetControlCommand1(Packet.CMD_SHUTDOWN2, address, type, engineControlType, "CMD_SHUTDOWN2");

    /// <summary>
    /// TMCC and TMCC_LEGACY ignore value and send CMD_HORN1. LEGACY sends CMD_HORN_MIN + value,
    /// capped above at CMD_HORN_MAX. No lower bound applies, so a negative value gives a command
    /// below CMD_HORN_MIN. Any other control type leaves cmd at 0.
    /// </summary>
    public static PdiBytes HornCommand(int address, LegacyEquipment type, EngineControlType engineControlType,
        int value)
    {
        int cmd = 0x000;
        if (engineControlType == EngineControlType.TMCC_LEGACY || engineControlType == EngineControlType.TMCC)
        {
            cmd = Packet.CMD_HORN1;
        }
        else if (engineControlType == EngineControlType.LEGACY)
        {
            cmd = Packet.CMD_HORN_MIN + value;
            if (cmd > Packet.CMD_HORN_MAX)
            {
                cmd = Packet.CMD_HORN_MAX;
            }
        }

        return GetControlCommand(cmd, address, type, engineControlType, "CMD_HORN_MIN");
    }

    /// <summary>
    /// TMCC variants ignore value and send CMD_BELL. Other unmatched control types send command 0
    /// with an empty description.
    /// </summary>
    public static PdiBytes BellCommand(int address, LegacyEquipment type, EngineControlType engineControlType,
        int value)
    {
        int cmd = 0x000;
        string desc = "";
        if (engineControlType == EngineControlType.TMCC_LEGACY || engineControlType == EngineControlType.TMCC)
        {
            cmd = Packet.CMD_BELL;
            desc = "CMD_BELL";
        }
        else if (engineControlType == EngineControlType.LEGACY)
        {
            // Value 1 maps to CMD_BELL_MIN_LEG and each step adds one, up to the CMD_BELL_MAX_LEG
            // cap. Value 0 gives one below the minimum, since there is no lower clamp.
            cmd = Packet.CMD_BELL_MIN_LEG + value - 1;
            if (cmd > Packet.CMD_BELL_MAX_LEG)
            {
                cmd = Packet.CMD_BELL_MAX_LEG;
            }
            // Writes the chosen command value to the console in four hex digits each time a LEGACY
            // bell command is built.
            Console.WriteLine($"[AppStop] Value: {value} BellValue: {cmd:X4}");
            desc = "CMD_BELL_MIN_LEG";
        }
        
        return GetControlCommand(cmd, address, type, engineControlType, desc);
    }
    /// <summary>
    /// Four fixed bytes with no address and no ASCII digits: always PDI_CMD_27_TX_TMCCDATA, then
    /// CMD_FE_TMCC1, then 0xFF twice.
    /// </summary>
    public static PdiBytes SystemHaltCommand()
    {
        var pdi = new PdiBytes{Description = "System Halt"};
        pdi.Add(Packet.PDI_CMD_27_TX_TMCCDATA);
        pdi.Add(Packet.CMD_FE_TMCC1);
        pdi.Add(0xFF);
        pdi.Add(0xFF);
        return pdi;
    }

    public static PdiBytes LaborCommand(int address, LegacyEquipment type, EngineControlType engineControlType,
        int labor) =>
        GetControlCommand(Packet.CMD_LABOR | labor, address, type, engineControlType, $"Set Labor to {labor}");

    /// <summary>
    /// LEGACY engines get a fine momentum value through GetMomentumCommand: 0 here, 127 for high,
    /// and the caller's fine for medium. Every other control type gets a preset TMCC momentum
    /// command.
    /// </summary>
    public static PdiBytes MomentumLowCommand(int address, LegacyEquipment type, EngineControlType engineControlType)
    {
        if (engineControlType == EngineControlType.LEGACY)
        {
            return GetMomentumCommand(0, address, type, engineControlType, "Set Momentum 0");
        }

        return GetMomentumTmccCommand(Packet.CMD_MOMENTUM_LOW, address, type, engineControlType, "Set Momentum Low");
    }

    /// <summary>
    /// fine is used only for LEGACY; the TMCC path sends the medium preset and ignores it.
    /// </summary>
    public static PdiBytes MomentumMediumCommand(int fine, int address, LegacyEquipment type,
        EngineControlType engineControlType)
    {
        if (engineControlType == EngineControlType.LEGACY)
        {
            return GetMomentumCommand(fine, address, type, engineControlType, $"Set Momentum {fine}");
        }

        return GetMomentumTmccCommand(Packet.CMD_MOMENTUM_MED, address, type, engineControlType, "Set Momentum Medium");
    }

    public static PdiBytes MomentumHighCommand(int address, LegacyEquipment type, EngineControlType engineControlType)
    {
        if (engineControlType == EngineControlType.LEGACY)
        {
            return GetMomentumCommand(127, address, type, engineControlType, "Set Momentum 127");
        }

        return GetMomentumTmccCommand(Packet.CMD_MOMENTUM_HIGH, address, type, engineControlType, "Set Momentum High");
    }

    /// <summary>
    /// Main encoder for most control builders. It writes the PDI byte, then a frame chosen by
    /// equipment type: Diesel and Bpc2 by control type, Conventional always as TMCC, and Switch and
    /// Rte through their own encoders. Any other equipment type returns null instead of a packet.
    /// </summary>
    public static PdiBytes GetControlCommand(int command, int address, LegacyEquipment type,
        EngineControlType engineControlType, string desc = "No Desc")
    {
        var cmd = new PdiBytes();
        cmd.Description = desc;
        if (type == LegacyEquipment.Diesel || type == LegacyEquipment.Bpc2)
        {
            cmd.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
            if (engineControlType == EngineControlType.LEGACY)
            {
                GetLegacyCommand(ref cmd, command, address, type);
                // Index 0 is the PDI byte, 1 the frame type and 2 the Legacy address byte. Setting
                // bit 0 here forces it on for every command, including values up to 255 that
                // GetLegacyCommand left clear.
                cmd[2] = (byte)(cmd[2] | 1);
            }
            else if (engineControlType == EngineControlType.TMCC_LEGACY ||
                     engineControlType == EngineControlType.TMCC)
            {
                GetTMCCCommand(ref cmd, command, address, type);
            }
            else if ((int)engineControlType == 255)
            {
                // A raw control-type value of 255 is encoded the same way as TMCC. A control type
                // that matches none of these branches leaves the packet holding only the PDI byte.
                GetTMCCCommand(ref cmd, command, address, type);
            }
        }
        else if (type == LegacyEquipment.Conventional)
        {
            cmd.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
            GetTMCCCommand(ref cmd, command, address, type);
            // For Conventional, GetTMCCCommand leaves bit 7 of the address byte clear ((address >>
            // 1) & 0x3F), and this line sets it. For example, address 23 gives 0x0B, which is sent
            // as 0x8B.
            cmd[2] = (byte)(cmd[2] | 128);
        }
        else if (type == LegacyEquipment.Switch)
        {
            cmd.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
            GetSwCommand(ref cmd, command, address);
        }
        else if (type == LegacyEquipment.Rte)
        {
            cmd.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
            // The command argument is not passed; the route encoder chooses the command byte from
            // the address alone.
            GetRteCommand(ref cmd, address);
        }

        else
        {
            return null;
        }

        return cmd;
    }

    /// <summary>
    /// Appends a three-byte Legacy frame: the type byte, the address shifted left one bit, and the
    /// command's low eight bits. Bit 0 of the address byte records whether command exceeded 255.
    /// Example: address 12 with command 300 gives 0x19, then 44. For addresses of 100 or more, the
    /// frame's address bits become 0 and four ASCII digits follow, so 1234 appends 0x31 0x32 0x33
    /// 0x34.
    /// </summary>
    private static void GetLegacyCommand(ref PdiBytes cmd, int command, int address, LegacyEquipment type)
    {
        var isFullAddress = address >= 100;
        // The digit string is taken before address is zeroed, and D4 pads short values, so 100
        // becomes 0100. Addresses of 10000 or more produce five digits.
        var s = address.ToString("D4");
        if (isFullAddress)
        {
            address = 0;
        }

        var cmdType = type == LegacyEquipment.Diesel ? Packet.CMD_F8_LEG_ENGINE : Packet.CMD_F9_LEG_TRAIN;
        cmd.Add(cmdType);

        // Casting to byte before the shift keeps only the low eight bits. Addresses under 100 fit,
        // and 99 becomes 198 (0xC6).
        var engineAddress = (byte)address;
        engineAddress = (byte)((engineAddress << 1) & 0xFE);
        var engineCommand = (byte)command;

        // Only a command above 255 sets the flag, and bits above bit 7 are dropped from the
        // command byte. So 600 (0x258) sends 0x58 with the flag set.
        if (command > 255)
        {
            engineAddress |= 0x01;
            engineCommand = (byte)(command & 0xFF);
        }

        cmd.Add(engineAddress);
        cmd.Add(engineCommand);

        if (isFullAddress)
        {
            foreach (var b in System.Text.Encoding.ASCII.GetBytes(s))
            {
                cmd.Add(b);
            }
        }
    }

    /// <summary>
    /// Same branching and fix-ups as GetControlCommand, except that its LEGACY path calls
    /// GetLegacyCommand1 and leaves the address byte's low bit as that encoder set it.
    /// </summary>
    public static PdiBytes GetControlCommand1(int command, int address, LegacyEquipment type, EngineControlType engineControlType,
        string desc = "No Desc")
    {
        var cmd = new PdiBytes();
        cmd.Description = desc;
        if (type == LegacyEquipment.Diesel || type == LegacyEquipment.Bpc2)
        {
            cmd.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
            if (engineControlType == EngineControlType.LEGACY)
            {
                GetLegacyCommand1(ref cmd, command, address, type);
            }
            else if (engineControlType == EngineControlType.TMCC_LEGACY ||
                     engineControlType == EngineControlType.TMCC)
            {
                GetTMCCCommand(ref cmd, command, address, type);
            }
            else if ((int)engineControlType == 255)
            {
                GetTMCCCommand(ref cmd, command, address, type);
            }
        }
        else if (type == LegacyEquipment.Conventional)
        {
            cmd.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
            GetTMCCCommand(ref cmd, command, address, type);
            cmd[2] = (byte)(cmd[2] | 128);
        }
        else if (type == LegacyEquipment.Switch)
        {
            cmd.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
            GetSwCommand(ref cmd, command, address);
        }
        else if (type == LegacyEquipment.Rte)
        {
            cmd.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
            GetRteCommand(ref cmd, address);
        }

        else
        {
            return null;
        }

        return cmd;
    }

    /// <summary>
    /// Differs from GetLegacyCommand only in the flag test, which checks bit 8 instead of
    /// greater-than-255. For 507 (0x1FB) both encoders set the flag. For 600 (0x258) bit 8 is
    /// clear, so this one sends 0x58 without the flag, while GetLegacyCommand sets it.
    /// </summary>
    private static void GetLegacyCommand1(ref PdiBytes cmd, int command, int address, LegacyEquipment type)
    {
        var isFullAddress = address >= 100;
        var s = address.ToString("D4");
        if (isFullAddress)
        {
            address = 0;
        }

        var cmdType = type == LegacyEquipment.Diesel ? Packet.CMD_F8_LEG_ENGINE : Packet.CMD_F9_LEG_TRAIN;
        cmd.Add(cmdType);

        var engineAddress = (byte)address;
        engineAddress = (byte)((engineAddress << 1) & 0xFE);
        var engineCommand = (byte)(command & 0xFF);

        if ((command & 256) == 256)
        {
            engineAddress |= 0x01;
        }

        cmd.Add(engineAddress);
        cmd.Add(engineCommand);

        if (isFullAddress)
        {
            foreach (var b in System.Text.Encoding.ASCII.GetBytes(s))
            {
                cmd.Add(b);
            }
        }
    }

    /// <summary>
    /// Builds the same bytes as the non-Bpc2 branch of GetTMCCCommand.
    /// </summary>
    private static void GetTMCCCommand11(ref PdiBytes cmd, int command, int address)
    {
        var isFullAddress = address >= 100;
        var s = address.ToString("D4");
        if (isFullAddress)
        {
            address = 0;
        }

        cmd.Add(Packet.CMD_FE_TMCC1);

        var engineAddress = (byte)address;
        engineAddress = (byte)((engineAddress >> 1) & 0x3F);

        var engineCommand = (byte)((address << 7) & 0x80);
        engineCommand |= (byte)(command & 0x7F);

        cmd.Add(engineAddress);
        cmd.Add(engineCommand);

        if (isFullAddress)
        {
            foreach (var b in System.Text.Encoding.ASCII.GetBytes(s))
            {
                cmd.Add(b);
            }
        }
    }

    /// <summary>
    /// Appends a TMCC frame: CMD_FE_TMCC1, then the address split across two bytes. Address bits
    /// 1-6 go into the low six bits of the first byte, and bit 0 becomes bit 7 of the second byte,
    /// whose low seven bits hold the command. Address 23 with command 5 gives 0x0B, then 0x85. Full
    /// addresses zero those bits and append four ASCII digits, as in the Legacy encoder.
    /// </summary>
    private static void GetTMCCCommand(ref PdiBytes cmd, int command, int address, LegacyEquipment type)
    {
        if (type == LegacyEquipment.Bpc2)
        {
            var isFullAddress = address >= 100;
            var s = address.ToString("D4");
            if (isFullAddress)
            {
                address = 0;
            }

            cmd.Add(Packet.CMD_FE_TMCC1);
            int cmdType;
            // Inside this branch type is always Bpc2, so the prefix resolves to 0xC8.
            if (type == LegacyEquipment.Diesel)
            {
                cmdType = 0x00;
            }
            else
            {
                cmdType = type == LegacyEquipment.Bpc2 ? (0xC0 | 0x08) : 0xC8;
            }

            // Shift binds tighter than &, so this is cmdType | ((address >> 1) & 0x3F), and the
            // address bits can overlap bit 3 of 0xC8. Address 23 gives 0xC8 | 0x0B = 0xCB.
            var engineAddress = (byte)(cmdType | (address >> 1 & 0x3F));

            var engineCommand = (byte)((address << 7) & 0x80);
            engineCommand |= (byte)(command & 0x7F);

            cmd.Add(engineAddress);
            cmd.Add(engineCommand);

            if (isFullAddress)
            {
                foreach (var b in System.Text.Encoding.ASCII.GetBytes(s))
                {
                    cmd.Add(b);
                }
            }
        }
        else
        {
            var isFullAddress = address >= 100;
            var s = address.ToString("D4");
            if (isFullAddress)
            {
                address = 0;
            }

            cmd.Add(Packet.CMD_FE_TMCC1);
            var engineAddress = (byte)address;
            engineAddress = (byte)((engineAddress >> 1) & 0x3F);

            var engineCommand = (byte)((address << 7) & 0x80);
            engineCommand |= (byte)(command & 0x7F);

            cmd.Add(engineAddress);
            cmd.Add(engineCommand);

            if (isFullAddress)
            {
                foreach (var b in System.Text.Encoding.ASCII.GetBytes(s))
                {
                    cmd.Add(b);
                }
            }
        }
    }

    /// <summary>
    /// Switch frame: the first byte has 0x40 set, with address bits 1-6 below it, and address bit 0
    /// becomes bit 7 of the command byte. &amp; binds tighter than |, so command is ORed with
    /// ((address &lt;&lt; 7) &amp; 0x80). There is no ASCII suffix, so for addresses of 100 or more
    /// only address bits 0-6 reach the frame; address 5 gives 0x42.
    /// </summary>
    private static void GetSwCommand(ref PdiBytes cmd, int command, int address)
    {
        cmd.Add(Packet.CMD_FE_TMCC1);
        var deviceAddress = (byte)address;
        deviceAddress = (byte)(0x40 | ((deviceAddress >> 1) & 0x3F));
        var deviceCommand = (byte)(command | (address << 7) & 0x80);
        cmd.Add(deviceAddress);
        cmd.Add(deviceCommand);
    }

    /// <summary>
    /// Addresses below 10 use a TMCC frame: 0xD0 plus address bits 1-4, then CMD_ROUTE_FIRE with
    /// address bit 0 in bit 7, so address 7 gives 0xD3. Larger addresses use CMD_EXTENDED, the
    /// address shifted left one bit and a fixed 0xFD. Neither form appends ASCII digits.
    /// </summary>
    private static void GetRteCommand(ref PdiBytes cmd, int address)
    {
        if (address < 10)
        {
            cmd.Add(Packet.CMD_FE_TMCC1);
            var deviceAddress = (byte)address;
            deviceAddress = (byte)(0xD0 | ((deviceAddress >> 1) & 0x0F));
            var deviceCommand = (byte)(Packet.CMD_ROUTE_FIRE | (address << 7) & 0x80);
            cmd.Add(deviceAddress);
            cmd.Add(deviceCommand);
        }
        else
        {
            cmd.Add(Packet.CMD_EXTENDED);
            var deviceAddress = (byte)address;
            deviceAddress = (byte)((deviceAddress << 1) & 0xFE);
            var deviceCommand = (byte)0xFD;
            cmd.Add(deviceAddress);
            cmd.Add(deviceCommand);
        }
    }

    /// <summary>
    /// Builds the frame only: no PDI byte, no description, and neither the LEGACY bit-0 nor the
    /// Conventional bit-7 fix-up from GetControlCommand. Conventional is encoded by control type,
    /// like Diesel. Other equipment returns null.
    /// </summary>
    private static PdiBytes GetControlPlainCommand(int command, int address, LegacyEquipment type,
        EngineControlType engineControlType)
    {
        var cmd = new PdiBytes();
        if (type == LegacyEquipment.Diesel || type == LegacyEquipment.Bpc2 ||
            type == LegacyEquipment.Conventional)
        {
            if (engineControlType == EngineControlType.LEGACY)
            {
                GetLegacyCommand(ref cmd, command, address, type);
            }
            else if (engineControlType == EngineControlType.TMCC_LEGACY ||
                     engineControlType == EngineControlType.TMCC)
            {
                GetTMCCCommand(ref cmd, command, address, type);
            }
            else if ((int)engineControlType == 255)
            {
                GetTMCCCommand(ref cmd, command, address, type);
            }
        }
        else
        {
            return null;
        }

        return cmd;
    }

    /// <summary>
    /// Writes the four given bytes verbatim and always appends the address as four ASCII digits.
    /// Nothing checks the address size, and the address is not encoded into the frame bytes.
    /// </summary>
    private static PdiBytes GetControlBasicCommand(byte c0, byte c1, byte c2, byte c3, int address, string desc = "")
    {
        var cmd = new PdiBytes();
        cmd.Description = desc;
        var s = address.ToString("D4");
        cmd.Add(c0);
        cmd.Add(c1);
        cmd.Add(c2);
        cmd.Add(c3);
        foreach (var b in System.Text.Encoding.ASCII.GetBytes(s))
        {
            cmd.Add(b);
        }

        return cmd;
    }

    /// <summary>
    /// For TMCC-style control types, CMD_ABSSPDMASK is ORed into the value and the result is cut to
    /// a byte. LEGACY gets the value unmasked, and Conventional gets it unmasked with bit 7 of the
    /// address byte set. Unlike GetControlCommand, unmatched equipment returns an empty packet
    /// carrying only the description, not null.
    /// </summary>
    private static PdiBytes GetControlSpeedCommand(int command, int address, LegacyEquipment type,
        EngineControlType engineControlType, string desc = "")
    {
        var cmd = new PdiBytes();
        cmd.Description = desc;
        if (type == LegacyEquipment.Diesel || type == LegacyEquipment.Bpc2)
        {
            cmd.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
            if (engineControlType == EngineControlType.LEGACY)
            {
                GetLegacyCommand(ref cmd, command, address, type);
            }
            else if (engineControlType == EngineControlType.TMCC_LEGACY ||
                     engineControlType == EngineControlType.TMCC)
            {
                // The byte cast drops bits above 7 after the OR, and GetTMCCCommand then keeps
                // only the low seven bits in the command byte.
                command = (byte)(command | Packet.CMD_ABSSPDMASK);
                GetTMCCCommand(ref cmd, command, address, type);
            }
            else if ((int)engineControlType == 255)
            {
                command = (byte)(command | Packet.CMD_ABSSPDMASK);
                GetTMCCCommand(ref cmd, command, address, type);
            }
        }
        else if (type == LegacyEquipment.Conventional)
        {
            cmd.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
            GetTMCCCommand(ref cmd, command, address, type);
            cmd[2] = (byte)(cmd[2] | 128);
        }

        return cmd;
    }

    /// <summary>
    /// RelativeSpeedCommand has already added CMD_RELSPDMASK, so the TMCC and TMCC_LEGACY paths
    /// pass the value on unchanged. Control type 255 ORs the mask in again and cuts the result to a
    /// byte. Equipment outside Diesel, Bpc2 and Conventional returns null.
    /// </summary>
    private static PdiBytes GetControlRelativeSpeedCommand(int command, int address, LegacyEquipment type,
        EngineControlType engineControlType, string desc = "")
    {
        var cmd = new PdiBytes();
        cmd.Description = desc;
        if (type == LegacyEquipment.Diesel || type == LegacyEquipment.Bpc2)
        {
            cmd.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
            if (engineControlType == EngineControlType.LEGACY)
            {
                GetLegacyCommand(ref cmd, command, address, type);
            }
            else if (engineControlType == EngineControlType.TMCC_LEGACY ||
                     engineControlType == EngineControlType.TMCC)
            {
                GetTMCCCommand(ref cmd, command, address, type);
            }
            else if ((int)engineControlType == 255)
            {
                command = (byte)(command | Packet.CMD_RELSPDMASK);
                GetTMCCCommand(ref cmd, command, address, type);
            }
        }
        else if (type == LegacyEquipment.Conventional)
        {
            cmd.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
            GetTMCCCommand(ref cmd, command, address, type);
            cmd[2] = (byte)(cmd[2] | 128);
        }
        else
        {
            return null;
        }

        return cmd;
    }

    /// <summary>
    /// Converts fine through MomentumHelper.GetMomentumFromFineAdjust, ORs the result into
    /// CMD_MOMENTUM and sends it as a Legacy frame without the forced low address bit. Only LEGACY
    /// writes bytes; the public callers invoke this method only in that case.
    /// </summary>
    private static PdiBytes GetMomentumCommand(int fine, int address, LegacyEquipment type,
        EngineControlType engineControlType, string desc)
    {
        var momentum = MomentumHelper.GetMomentumFromFineAdjust(fine);
        var cmd = new PdiBytes();
        cmd.Description = desc;
        momentum = Packet.CMD_MOMENTUM | momentum;

        if (engineControlType == EngineControlType.LEGACY)
        {
            cmd.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
            GetLegacyCommand(ref cmd, momentum, address, type);
        }

        return cmd;
    }

    /// <summary>
    /// Writes a TMCC frame only for TMCC and TMCC_LEGACY. Any other control type, including 255,
    /// yields a packet with a description and no bytes.
    /// </summary>
    private static PdiBytes GetMomentumTmccCommand(int cmdMomentum, int address, LegacyEquipment type,
        EngineControlType engineControlType, string desc)
    {
        var cmd = new PdiBytes();
        cmd.Description = desc;

        if (engineControlType == EngineControlType.TMCC_LEGACY ||
            engineControlType == EngineControlType.TMCC)
        {
            cmd.Add(address >= 100 ? Packet.PDI_CMD_2C_TX_RF_TMCCDATA : Packet.PDI_CMD_27_TX_TMCCDATA);
            GetTMCCCommand(ref cmd, cmdMomentum, address, type);
        }

        return cmd;
    }
}
