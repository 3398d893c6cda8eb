namespace Briveren.Cab3.Pdi.Core.Pdi;

/// <summary>
/// Named constants, Cab3 Pdi Packet Commands
/// </summary>
public class Packet
{
    /// <summary>
    /// Start of packet
    /// </summary>
    public const byte PDI_SOP = 0xD1;   //209 Cab-3 Sop

    /// <summary>
    /// End of packet
    /// </summary>
    public const byte PDI_EOP = 0xDF;   //223 Cab-3 Eop

    /// <summary>
    /// Start of packet in body stuffing (also start of stuffed byte)
    /// </summary>
    public const byte PDI_STF = 0xDE;   //222 Cab-3 Stf

    #region PDI Commands
    /*****************COMMANDS **********************/

    /// <summary>
    /// PDI Command, All data from base ?
    /// </summary>
    public const byte PDI_CMD_01_ALLGET = 0x01;   // from base station

    /// <summary>
    /// PDI Command, All data to base ?
    /// </summary>
    public const byte PDI_CMD_02_ALLSET = 0x02;   // to base station

    /// <summary>
    /// Ex: PDI_CMD_20_BASEDATA_ENGINE | ACC_BIT
    /// </summary>
    public const byte ACC_BIT = 0x80;

    /// <summary>
    /// PDI Command, Base station engine data
    /// </summary>
    public const byte PDI_CMD_20_BASEDATA_ENGINE = 0x20;

    /// <summary>
    /// PDI Command, Base station train data
    /// </summary>
    public const byte PDI_CMD_21_BASEDATA_TRAIN = 0x21;

    /// <summary>
    /// PDI Command, Base station accessory data
    /// </summary>
    public const byte PDI_CMD_22_BASEDATA_ACC = 0x22;

    /// <summary>
    /// PDI Command, Base station base data
    /// </summary>
    public const byte PDI_CMD_23_BASEDATA_BASE = 0x23;

    /// <summary>
    /// PDI Command, Base station Route
    /// </summary>
    public const byte PDI_CMD_24_BASEDATA_ROUTE = 0x24;

    /// <summary>
    /// PDI Command, Base station switch
    /// </summary>
    public const byte PDI_CMD_25_BASEDATA_SWITCH = 0x25;

    /// <summary>
    /// Continues the base data range from 0x20 to 0x2D. ACC_BIT combined with any of these sets the
    /// top bit, e.g. 0x20 | 0x80 == 0xA0.
    /// </summary>
    public const byte PDI_CMD_26_BASEDATA_MEMORY = 0x26;
    public const byte PDI_CMD_27_TX_TMCCDATA = 0x27;
    public const byte PDI_CMD_28_RX_TMCCDATA = 0x28;
    public const byte PDI_CMD_29_PING = 0x29;
    public const byte PDI_CMD_2A_UPDATESPEED_ENGINE = 0x2A;
    public const byte PDI_CMD_2B_UPDATESPEED_TRAIN = 0x2B;
    public const byte PDI_CMD_2C_TXRF_TMCCDATA = 0x2C;
    public const byte PDI_CMD_2D_RXRF_TMCCDATA = 0x2D;

    /// <summary>
    /// PDI Command, IR data read
    /// </summary>
    public const byte PDI_CMD_30_IRDAGET = 0x30;

    /// <summary>
    /// PDI Command, IR data write
    /// </summary>
    public const byte PDI_CMD_31_IRDASET = 0x31;

    /// <summary>
    /// Each device group takes a block of four codes: GET at the base, SET at +1 and RESP at +2,
    /// e.g. 0x30, 0x31, 0x32.
    /// </summary>
    public const byte PDI_CMD_32_IRDARESP = 0x32;

    /// <summary>
    /// PDI Command, WiFi data read
    /// </summary>
    public const byte PDI_CMD_34_WIFIGET = 0x34;

    /// <summary>
    /// PDI Command, WiFi data write
    /// </summary>
    public const byte PDI_CMD_35_WIFISET = 0x35;

    public const byte PDI_CMD_36_WIFIRESP = 0x36;
    /// <summary>
    /// WIFIPING uses the fourth slot of the WiFi block, 0x34 + 3. The other blocks leave that slot
    /// unnamed.
    /// </summary>
    public const byte PDI_CMD_37_WIFIPING = 0x37;

    /// <summary>
    /// PDI Command, SER2 data read
    /// </summary>
    public const byte PDI_CMD_38_SER2GET = 0x38;

    /// <summary>
    /// PDI Command, SER2 data write
    /// </summary>
    public const byte PDI_CMD_39_SER2SET = 0x39;

    public const byte PDI_CMD_3A_SER2RESP = 0x3A;

    /// <summary>
    /// PDI Command, ASC2 data read
    /// </summary>
    public const byte PDI_CMD_3C_ASC2GET = 0x3C;

    /// <summary>
    /// PDI Command, ASC2 data write
    /// </summary>
    public const byte PDI_CMD_3D_ASC2SET = 0x3D;

    public const byte PDI_CMD_3E_ASC2RESP = 0x3E;

    /// <summary>
    /// PDI Command, BPC2 data read
    /// </summary>
    public const byte PDI_CMD_BPC2GET = 0x40;

    /// <summary>
    /// PDI Command, BPC2 data write
    /// </summary>
    public const byte PDI_CMD_BPC2SET = 0x41;

    public const byte PDI_CMD_BPC2RESP = 0x42;

    /// <summary>
    /// PDI Command, AMC2 data read
    /// </summary>
    public const byte PDI_CMD_AMC2GET = 0x44;

    /// <summary>
    /// PDI Command, AMC2 data write
    /// </summary>
    public const byte PDI_CMD_AMC2SET = 0x45;

    public const byte PDI_CMD_AMC2RESP = 0x46;

    /// <summary>
    /// PDI Command, TPC2 data read
    /// </summary>
    public const byte PDI_CMD_TPC2GET = 0x48;

    /// <summary>
    /// PDI Command, TPC2 data write
    /// </summary>
    public const byte PDI_CMD_TPC2SET = 0x49;

    public const byte PDI_CMD_TPC2RESP = 0x4A;

    /// <summary>
    /// BLE and RF follow the same GET, SET, RESP layout, at 0x70 and 0x74.
    /// </summary>
    public const byte PDI_CMD_70_BLEGET = 0x70;
    public const byte PDI_CMD_71_BLESET = 0x71;
    public const byte PDI_CMD_72_BLERESP = 0x72;
    public const byte PDI_CMD_74_RFGET = 0x74;
    public const byte PDI_CMD_75_RFSET = 0x75;
    public const byte PDI_CMD_76_RFRESP = 0x76;

    /// <summary>
    /// These state values reuse 0x00 and 0x01, and 0x01 is also PDI_CMD_01_ALLGET. They cannot
    /// appear as case labels in the same switch as those constants.
    /// </summary>
    public const byte PDI_CMD_00_BTSTATE_NONE = 0x00;        // Bluetooth Not Detected
    public const byte PDI_CMD_01_BTSTATE_CONNECTED = 0x01;   // Bluetooth is Connected

    public const byte PDI_CMD_00_RFSTATE_NONE = 0x00;        // RFLink Not Detected
    public const byte PDI_CMD_01_RFSTATE_CONNECTED = 0x01;   // RFLink is Connected

    #endregion

    #region Firmware Update

    /// <summary>
    /// PDI Command, Upgrade
    /// </summary>
    public const byte PDI_SEND_FIRMWARE_PACKET = 0xE0;

    /// <summary>
    /// PDI Command, Upgrade Status
    /// </summary>
    public const byte PDI_SEND_FIRMWARE_STATUS = 0xE1;

    /// <summary>
    /// Flash Program command
    /// </summary>
    public const byte PDI_SEND_FIRMWARE_CMD_WR = 0x01;

    /// <summary>
    /// Flash Info command
    /// </summary>
    public const byte PDI_SEND_FIRMWARE_CMD_RD = 0x02;

    /// <summary>
    /// Set Upgrade Version
    /// </summary>
    public const byte PDI_SEND_FIRMWARE_CMD_VER = 0x03;

    /// <summary>
    /// Flash Erase command
    /// </summary>
    public const byte PDI_SEND_FIRMWARE_CMD_ERASE = 0x04;

    /// <summary>
    /// Firmware sub-command values are 0x01 to 0x04, 0x08, 0x0A and 0xAA. The codes between them
    /// are unnamed.
    /// </summary>
    public const byte PDI_SEND_FIRMWARE_CMD_STATE = 0x08;

    /// <summary>
    /// BaseStation Info Command
    /// </summary>
    public const byte PDI_SEND_FIRMWARE_CMD_INFO = 0x0A;

    /// <summary>
    /// Reset System Command
    /// </summary>
    public const byte PDI_SEND_FIRMWARE_CMD_RESET = 0xAA;

    /// <summary>
    /// PDI Command, Flash start
    /// </summary>
    public const byte PDI_CMD_FLASH_START = 0xF1;   /* send only stuffed body */

    /// <summary>
    /// PDI Command, Flash program
    /// </summary>
    public const byte PDI_CMD_FLASH_PROGRAM = 0xF2; /* send only stuffed body */

    /// <summary>
    /// PDI Command, Flash verify
    /// </summary>
    public const byte PDI_CMD_FLASH_VERIFY = 0xF3;  /* send only stuffed body */

    #endregion

    #region base valid and update flags

    /// <summary>
    /// Sixteen single-bit flags from 0x0001 to 0x8000, so a full set fits in 16 bits. Combine them
    /// with | and test with &amp;, e.g. ENGINEADDR | STATUS == 0x0005.
    /// </summary>
    public const int IRVALID1_ENGINEADDR = 0x0001;
    public const int IRVALID1_TRAINADDR = 0x0002;
    public const int IRVALID1_STATUS = 0x0004;
    public const int IRVALID1_TENDERFUEL = 0x0008;
    public const int IRVALID1_TENDERWATER = 0x0010;
    public const int IRVALID1_BURNRATE = 0x0020;
    public const int IRVALID1_DATAMASK = 0x0040;
    public const int IRVALID1_RUNTIME = 0x0080;
    public const int IRVALID1_PRODUCT_REV = 0x0100;
    public const int IRVALID1_PRODUCT_ID = 0x0200;
    public const int IRVALID1_YEAR = 0x0400;
    public const int IRVALID1_ROADNAME = 0x0800;
    public const int IRVALID1_ROADNUMBER = 0x1000;
    public const int IRVALID1_TSDB_LEFT = 0x2000;
    public const int IRVALID1_TSDB_RIGHT = 0x4000;
    public const int IRVALID1_MAXSPEED = 0x8000;

    /// <summary>
    /// Only bits 0 to 6 and bit 15 are named. DONTUPDATEBASE is the top bit of the 16-bit word.
    /// </summary>
    public const int IRVALID2_ODOMETER = 0x0001;
    public const int IRVALID2_TMCCSIGNALLOSS = 0x0002;
    public const int IRVALID2_MOTORSTALL = 0x0004;
    public const int IRVALID2_PACKET_12 = 0x0008;
    public const int IRVALID2_PACKET_13 = 0x0010;
    public const int IRVALID2_PACKET_14 = 0x0020;
    public const int IRVALID2_PACKET_15 = 0x0040;
    public const int IRVALID2_DONTUPDATEBASE = 0x8000;

    #endregion

    #region base diagnostic commands

    /// <summary>
    /// Diagnostic command
    /// </summary>
    public const byte PDI_CMD_BRIVEREN_DIAG = 0xF0;

    /// <summary>
    /// Command to reset Database to Defaults
    /// </summary>
    public const byte DIAG_CMD_DATABASE_RESET = 0xC0;

    /// <summary>
    /// Action, FIRMWARE
    /// </summary>
    public const byte ACTION_01_FIRMWARE = 0x01;

    /// <summary>
    /// Action, STATUS
    /// </summary>
    public const byte ACTION_02_STATUS = 0x02;

    /// <summary>
    /// Action, CONFIG
    /// </summary>
    public const byte ACTION_03_CONFIG = 0x03;

    /// <summary>
    /// Action, INFO
    /// </summary>
    public const byte ACTION_04_INFO = 0x04;

    /// <summary>
    /// Action, CLEARERRORS
    /// </summary>
    public const byte ACTION_05_CLEARERRORS = 0x05;

    /// <summary>
    /// Action, RESET
    /// </summary>
    public const byte ACTION_06_RESET = 0x06;

    /// <summary>
    /// Action, IDENTIFY
    /// </summary>
    public const byte ACTION_07_IDENTIFY = 0x07;

    /// <summary>
    /// Action, SET_ADDRESS;
    /// </summary>
    public const byte ACTION_12_SET_ID_ADDRESS = 0x12;

    /// <summary>
    /// These codes overlap the IRDA, BPC2, BLE, RF and module action codes, which also start at
    /// 0x10. An action byte only has meaning together with the command byte it came with.
    /// ACTION_WIFI_12_RESPONSEBCASTS equals ACTION_12_SET_ID_ADDRESS. ACTION_WIFI_93_UNLOCK_FAILED
    /// is ACTION_WIFI_13_UNLOCK | 0x80.
    /// </summary>
    public const byte ACTION_WIFI_10_CONNECT = 0x10;
    public const byte ACTION_WIFI_11_IP = 0x11;
    public const byte ACTION_WIFI_12_RESPONSEBCASTS = 0x12;
    public const byte ACTION_WIFI_13_UNLOCK = 0x13;
    public const byte ACTION_WIFI_93_UNLOCK_FAILED = 0x93;
    public const byte ACTION_WIFI_14_UNLOCKCODE = 0x14;

    public const byte ACTION_IRDA_10_DATA = 0x10;
    public const byte ACTION_IRDA_11_SEQUENCE = 0x11;
    public const byte ACTION_IRDA_12_RECORD = 0x12;
    public const byte ACTION_IRDA_13_DIAGNOSTICS = 0x13;

    public const byte ACTION_ASC2_CONTROL1 = 0x10;
    public const byte ACTION_ASC2_CONTROL2 = 0x14;
    public const byte ACTION_ASC2_CONTROL3 = 0x18;

    public const byte ACTION_BPC2_CONTROL1 = 0x10;
    public const byte ACTION_BPC2_CONTROL2 = 0x11;
    public const byte ACTION_BPC2_CONTROL3 = 0x12;
    public const byte ACTION_BPC2_CONTROL4 = 0x13;

    public const byte ACTION_BLE_PAIR_CLR = 0x10;
    public const byte ACTION_BLE_PAIR_CMD = 0x11;
    public const byte ACTION_BLE_RESET_DATABASE = 0x15;

    public const byte ACTION_RF_PAIR_CLR = 0x10;
    public const byte ACTION_RF_PAIR_CMD = 0x11;
    public const byte ACTION_RF_RESET_DATABASE = 0x15;

    /// <summary>
    /// Same value as PDI_CMD_2C_TXRF_TMCCDATA. Two case labels using both names in one switch will
    /// not compile.
    /// </summary>
    public const byte PDI_CMD_2C_TX_RF_TMCCDATA = 0x2C;          // Tmcc String Data

    #endregion

    #region ModeID48 Actions

    /// <summary>
    /// Same value as ACTION_04_INFO.
    /// </summary>
    public const byte PDI_CMD_04_ACTION_INFO = 0x04;
    public const byte PDI_CMD_50_RF_PROTOCOL_INDEX = 0x50;
    public const byte PDI_CMD_51_RETURN_ROAD_NAME = 0x51;
    public const byte PDI_CMD_53_RETURN_MISC_INFO = 0x53;
    public const byte PDI_CMD_55_RETURN_DYNAMIC_INFO = 0x55;

    #endregion

    #region packet indexing bytes

    /// <summary>
    /// FLAG_00_BASE_READ is zero, so (flags &amp; FLAG_00_BASE_READ) is always 0 and can never
    /// detect anything. A read and a write can only be told apart by testing FLAG_80_BASE_WRITE.
    /// Bit 0x20 has no name in this byte.
    /// </summary>
    public const byte FLAG_01_ACKREQ_LOCAL = 0b00000001;
    public const byte FLAG_02_ACKREQ_BASE = 0b00000010;
    public const byte FLAG_04_BLOCK_CHECKBIT = 0b00000100;
    public const byte FLAG_08_BLOCK_SETBIT = 0b00001000;
    public const byte FLAG_10_BLOCK_CLEARBIT = 0b00010000;
    public const byte FLAG_40_UPDATECAB = 0b01000000;
    public const byte FLAG_80_BASE_WRITE = 0b10000000;
    public const byte FLAG_00_BASE_READ = 0b00000000;

    /// <summary>
    /// Six single-bit flags in one byte, bits 0 to 5.
    /// </summary>
    public const byte BASEVALID1_REVNUMBERHIGH = 0x01;
    public const byte BASEVALID1_REVNUMBERLOW = 0x02;
    public const byte BASEVALID1_ROUTERATE = 0x04;
    public const byte BASEVALID1_ROADNAME = 0x08;
    public const byte BASEVALID1_ROADNUMBER = 0x10;
    public const byte BASEVALID1_CHANNEL = 0x20;

    #endregion

    #region 4Digit Record/Register Actions

    /// <summary>
    /// These take the two codes right after the base data range, 0x2E and 0x2F.
    /// </summary>
    public const byte PDI_CMD_2E_BASEDATA_ENGINE4 = 0x2E;
    public const byte PDI_CMD_2F_BASEDATA_TRAIN4 = 0x2F;

    /// <summary>
    /// Each action has a partner that differs only in bit 7, e.g. 0x15 | 0x80 == 0x95. Masking with
    /// 0x7F maps every 0x9x or 0xA0 code back to its low form: 0xA0 &amp; 0x7F == 0x20.
    /// </summary>
    public const byte PDI_4DIG_10_ACTION_READ_FROM_RECORD = 0x10;
    public const byte PDI_4DIG_90_ACTION_READ_FROM_RECORD = 0x90;
    public const byte PDI_4DIG_11_ACTION_WRITE_TO_RECORD = 0x11;
    public const byte PDI_4DIG_91_ACTION_WRITE_TO_RECORD = 0x91;
    public const byte PDI_4DIG_12_ACTION_SCAN_FOR_RECORD = 0x12;
    public const byte PDI_4DIG_92_ACTION_SCAN_FOR_RECORD = 0x92;
    public const byte PDI_4DIG_13_ACTION_CLEAR_RECORD = 0x13;
    public const byte PDI_4DIG_93_ACTION_CLEAR_RECORD = 0x93;
    public const byte PDI_4DIG_14_ACTION_FIND_BLANK_RECORD = 0x14;
    public const byte PDI_4DIG_94_ACTION_FIND_BLANK_RECORD = 0x94;
    public const byte PDI_4DIG_15_ACTION_FIND_RECORD_BY_ROAD_NUMBER = 0x15;
    public const byte PDI_4DIG_95_ACTION_FIND_RECORD_BY_ROAD_NUMBER = 0x95;
    public const byte PDI_4DIG_16_ACTION_FIND_OLDEST_RECORD = 0x16;
    public const byte PDI_4DIG_96_ACTION_FIND_OLDEST_RECORD = 0x96;
    public const byte PDI_4DIG_17_ACTION_FIND_RECORD_BY_PMID = 0x17;
    public const byte PDI_4DIG_97_ACTION_FIND_RECORD_BY_PMID = 0x97;
    public const byte PDI_4DIG_18_ACTION_FIND_RECORD_BY_ID4_ADDRESS = 0x18;
    public const byte PDI_4DIG_98_ACTION_FIND_RECORD_BY_ID4_ADDRESS = 0x98;
    public const byte PDI_4DIG_19_ACTION_FIND_FIRST_USED_RECORD = 0x19;
    public const byte PDI_4DIG_99_ACTION_FIND_FIRST_USED_RECORD = 0x99;
    public const byte PDI_4DIG_1A_ACTION_FIND_LAST_USED_RECORD = 0x1A;
    public const byte PDI_4DIG_9A_ACTION_FIND_LAST_USED_RECORD = 0x9A;
    public const byte PDI_4DIG_1C_ACTION_READ_ID4_ADDRESS = 0x1C;
    public const byte PDI_4DIG_9C_ACTION_READ_ID4_ADDRESS = 0x9C;
    public const byte PDI_4DIG_1D_ACTION_WRITE_ID4_ADDRESS = 0x1D;
    public const byte PDI_4DIG_9D_ACTION_WRITE_ID4_ADDRESS = 0x9D;
    public const byte PDI_4DIG_1E_ACTION_READ_TIME_STAMP = 0x1E;
    public const byte PDI_4DIG_9E_ACTION_READ_TIME_STAMP = 0x9E;
    public const byte PDI_4DIG_1F_ACTION_WRITE_TIME_STAMP = 0x1F;
    public const byte PDI_4DIG_9F_ACTION_WRITE_TIME_STAMP = 0x9F;
    public const byte PDI_4DIG_20_ACTION_FIND_AVAILABLE_SIZE = 0x20;
    public const byte PDI_4DIG_A0_ACTION_FIND_AVAILABLE_SIZE = 0xA0;

    #endregion

    #region TMCC Commands

    /// <summary>
    /// Custom action, Clear the train or engine status
    /// </summary>
    public const byte ClearStatus = 0x20;

    public const byte Back = 0x22;

    /// <summary>
    /// Legacy Train Commands
    /// </summary>
    public const byte TRAIN_MAX_TMCC_ID = 10;

    /// <summary>
    /// Legacy boost command
    /// </summary>
    public const byte CMD_BOOST = 4;

    /// <summary>
    /// Same value as CMD_MARS_LIGHT_OFF (232), and CMD_BRAKE2 equals CMD_ROOF_STROBE_LIGHT_OFF
    /// (224). Many values in this class repeat under different names, so a value alone does not
    /// identify the constant.
    /// </summary>
    public const byte CMD_BOOST2 = 232;

    /// <summary>
    /// Legacy Brake command
    /// </summary>
    public const byte CMD_BRAKE = 7;

    public const byte CMD_BRAKE2 = 224;

    /// <summary>
    /// Legacy Front Coupler command
    /// </summary>
    public const byte CMD_FCOUPLER = 5;

    /// <summary>
    /// Legacy Rear Coupler command
    /// </summary>
    public const byte CMD_RCOUPLER = 6;

    public const byte CMD_HORN1 = 28;
    public const byte CMD_HORN2 = 31;       // used by BPC2.3.0
    public const byte CMD_BELL = 29;
    public const byte CMD_GREEN = 35;       // used by BPC2.3.0

    public const byte CMD_SLOW = 13;

    public const byte CMD_HOLD = 34;        // used by BPC2.3.0
    public const byte CMD_STOP = 11;

    public const byte CMD_MOMENTUM = 200;

    public const byte CMD_SMOKE_OFF = 0;

    public const byte CMD_SMOKE_LOW = 1;

    public const byte CMD_SMOKE_MEDIUM = 2;

    public const byte CMD_SMOKE_HIGH = 3;

    // start of hard copy (now obsolete?) TMCC Engine Commands
    public const int CMD_MASTER_PLUS = 281;    // used by BPC2.3.0
    /// <summary>
    /// Every int constant in this class is at most 511, so each fits in nine bits (0b111111111 ==
    /// 511). Values above 255, such as 280 and 281, cannot be held by a byte constant.
    /// </summary>
    public const int CMD_MASTER_MINUS = 280;   // used by BPC2.3.0
    public const byte CMD_MASTER_DOWN = 18;    // used by BPC2.3.0
    public const byte CMD_MASTER_UP = 19;      // used by BPC2.3.0
    public const byte CMD_BLEND_DOWN = 20;     // used by BPC2.3.0
    public const byte CMD_BLEND_UP = 21;       // used by BPC2.3.0
    public const byte CMD_CAB_LITE_AUTO = 242; // used by BPC2.3.0

    /// <summary>
    /// Six consecutive codes, 12 to 17, with the same values as the DIALOG_TOWER_FIRST_ constants.
    /// CMD_FIRST_SLOW equals CMD_SLOW.
    /// </summary>
    public const byte CMD_REST_SPEED = 12;
    public const byte CMD_FIRST_SLOW = 13;
    public const byte CMD_FIRST_MEDIUM = 14;
    public const byte CMD_FIRST_LIMITED = 15;
    public const byte CMD_FIRST_NORMAL = 16;
    public const byte CMD_FIRST_HIGHB = 17;

    public const byte CMD_ROUTE_FIRE = 0x1F;

    /// <summary>
    /// CMD_ABSSPDMASK contains the CMD_SPDMASK bit: 0x40 | 0x20 == 0x60. CMD_RELSPDMASK is 0x45,
    /// that same bit plus 0b101. CMD_REVDIR sets both low bits and CMD_FWDDIR none, so forward is
    /// both low bits clear.
    /// </summary>
    public const byte CMD_TOGGLEDIR = 1;    // ECoW/CAB1L types 00/02
    public const byte CMD_SPDMASK = 0b01000000;
    public const byte CMD_RELSPDMASK = 0b01000101;  // relative speed (CAB1/Eloco)
    public const byte CMD_ABSSPDMASK = 0b01100000;  // absolute speed (used by BPC2.3.0)
    public const byte CMD_FWDDIR = 0;
    public const byte CMD_REVDIR = 0b00000011;

    /// <summary>
    /// Each REV code is its FWD code plus 4, i.e. bit 2 set: 32/36, 33/37, 35/39, 162/166.
    /// CMD_END_UNIT_FWD has the same value as CMD_GREEN (35).
    /// </summary>
    public const byte CMD_CLEAR_LASHUP = 44;
    public const byte CMD_ASSIGN_ENG = 48;
    public const byte CMD_SINGLE_UNIT_FWD = 32;
    public const byte CMD_SINGLE_UNIT_REV = 36;
    public const byte CMD_HEAD_UNIT_FWD = 33;
    public const byte CMD_HEAD_UNIT_REV = 37;
    public const byte CMD_MIDDLE_UNIT_FWD = 162;
    public const byte CMD_MIDDLE_UNIT_REV = 166;
    public const byte CMD_END_UNIT_FWD = 35;
    public const byte CMD_END_UNIT_REV = 39;

    /// <summary>
    /// CMD_AUX2 equals CMD_SLOW (13), and CMD_UNCOUPLE below equals CMD_NUMERIC (16).
    /// </summary>
    public const byte CMD_AUX1 = 9;
    public const byte CMD_AUX2 = 13;
    public const byte CMD_NUMERIC = 16;

    public const byte CMD_UNCOUPLE = 16;    // ((CMD_NUMERIC))

    /// <summary>
    /// Start of Briveren 
    /// </summary>
    public const byte CMD_F8_LEG_ENGINE = 0xF8;
    /// <summary>
    /// Codes 0xF8 to 0xFE, with CMD_EXTENDED (0xFA) falling between 0xF9 and 0xFB.
    /// </summary>
    public const byte CMD_F9_LEG_TRAIN = 0xF9;
    public const byte CMD_FB_PARAM_DATA = 0xFB;
    public const byte CMD_FE_TMCC1 = 0xFE;
    public const byte CMD_EXTENDED = 250;  // 0xFA
    public const byte CMD_MOMENTUM_LOW = 40;
    public const byte CMD_MOMENTUM_MED = 41;
    public const byte CMD_MOMENTUM_HIGH = 42;
    /// <summary>
    /// Same value as CMD_FB_PARAM_DATA (0xFB).
    /// </summary>
    public const byte CMD_STOP_IMMEDIATE = 251;
    public const int CMD_TMCC_BRAKE = 263;
    public const int CMD_TMCC_BOOST = 260;
    public const int CMD_RUN_LVL = 416;

    public const byte CMD_LABOR = 192;

    /// <summary>
    ///  "Numeric" Lights additions
    /// </summary>
    public const int CMD_LIGHTS_HIGHER = 273;
    public const int CMD_LIGHTS_LOWWER = 276;

    /// <summary>
    ///  "Numeric" Horn additions
    /// </summary>
    public const int CMD_HORN_VAR = 480;
    /// <summary>
    /// Startup and shutdown each use two consecutive codes, 507/508 and 509/510.
    /// </summary>
    public const int CMD_BRAKE_SND = 502;
    public const int CMD_SHUTDOWN1 = 509;
    public const int CMD_SHUTDOWN2 = 510;
    public const int CMD_STARTUP1 = 507;
    public const int CMD_STARTUP2 = 508;

    /// <summary>
    ///  Some extended command stuffs
    /// </summary>
    public const byte CMD_SET_ENGINE = 0x2B;
    public const byte CMD_HALT = 0xFF;

    /// <summary>
    /// Sound Tower Cab 1L commands.  These are "nested" 2 layers deep...
    /// the true command is much longer
    /// </summary>
    public const int CMD_BELL_TOGGLE = 0b100011101;    // 285
    /// <summary>
    /// On and off differ only in bit 0 (501 and 500). Single shot, 499, is also CMD_BELL_MAX.
    /// </summary>
    public const int CMD_BELL_ON = 0b111110101;        // 501
    public const int CMD_BELL_OFF = 0b111110100;       // 500
    public const int CMD_BELL_SINGLE_SHOT = 0b111110011;// 499
    /// <summary>
    /// CMD_ARROW_UP has the same value as CMD_RPM_PLUS (275).
    /// </summary>
    public const int CMD_ARROW_UP = 275;
    public const int CMD_ARROW_DOWN = 278;
    public const int CMD_VOLUME_UP = 273;
    public const int CMD_VOLUME_DOWN = 276;
    /// <summary>
    /// The binary literal and the decimal note agree: 256 + 128 + 32 + 8 == 424.
    /// </summary>
    public const int CMD_WATER_INJECT = 0b110101000;   // 424
    public const int CMD_BLOWDOWN = 0b111111010;       // 506

    /// <summary>
    /// Additional commands
    /// </summary>
    public const int CMD_AUX_1 = 265; // 0b0100001001' (left side)
    public const int CMD_AUX_2 = 269; // (right side)
    public const int CMD_AUX_3 = 315;
    public const int CMD_FRONT_COUPLER = 261;
    public const int CMD_REAR_COUPLER = 262;
    public const int CMD_FORWARD_DIRECTION = 256;
    public const int CMD_REVERSE_DIRECTION = 259;
    public const int CMD_RESET = 272;
    public const int CMD_CREW_TALK = 274;
    public const int CMD_RPM_PLUS = 275;
    public const int CMD_RPM_MINUS = 418;
    public const int CMD_TOWER_TALK = 279;
    /// <summary>
    /// CMD_EMERGENCY_STOP and CMD_RAIL_SOUND_SHUTDOWN are both 277 and cannot be told apart by
    /// value.
    /// </summary>
    public const int CMD_EMERGENCY_STOP = 277;
    public const int CMD_RAIL_SOUND_SHUTDOWN = 277;

    /// <summary>
    /// CMD_NUMERIC_n equals n, so a digit value from 0 to 9 can be used as the command directly.
    /// </summary>
    public const byte CMD_NUMERIC_0 = 0;
    public const byte CMD_NUMERIC_1 = 1;
    public const byte CMD_NUMERIC_2 = 2;
    public const byte CMD_NUMERIC_3 = 3;
    public const byte CMD_NUMERIC_4 = 4;
    public const byte CMD_NUMERIC_5 = 5;
    public const byte CMD_NUMERIC_6 = 6;
    public const byte CMD_NUMERIC_7 = 7;
    public const byte CMD_NUMERIC_8 = 8;
    public const byte CMD_NUMERIC_9 = 9;

    /// <summary>
    /// Ranges are inclusive. Speed 0 to 199 gives 200 steps, each bell range holds four values, and
    /// horn 480 to 495 holds sixteen. CMD_HORN_VAR equals CMD_HORN_MIN.
    /// </summary>
    public const int CMD_SPEED_MIN = 0;
    public const int CMD_SPEED_MAX = 199;
    public const int CMD_BELL_MIN = 496;
    public const int CMD_BELL_MAX = 499;
    public const int CMD_BELL_MIN_LEG = 434;
    public const int CMD_BELL_MAX_LEG = 437;
    public const int CMD_HORN_MIN = 480;
    public const int CMD_HORN_MAX = 495;
    public const int CMD_MAIN_VOLUME_UP = 273;
    public const int CMD_MAIN_VOLUME_DOWN = 276;
    public const int CMD_EFX_Command = 448;
    /// <summary>
    /// Blend volume up and down both start with 265. Only the second value, 273 or 276, separates
    /// them.
    /// </summary>
    public const int CMD_BLEND_VOLUME_UP = 265;
    public const int CMD_BLEND_VOLUME_UP2 = 273;
    public const int CMD_BLEND_VOLUME_DOWN = 265;
    public const int CMD_BLEND_VOLUME_DOWN2 = 276;
    /// <summary>
    /// CMD_ROLL equals CMD_FORWARD_DIRECTION (256).
    /// </summary>
    public const int CMD_ROLL = 256;
    public const int CMD_ROLL2 = 1;
    #endregion

    #region additional TMCC stuffs

    /// <summary>
    /// Same values as CMD_SMOKE_HIGH and CMD_SMOKE_MEDIUM.
    /// </summary>
    public const byte CMD_SMOKE_UP = 3;

    public const byte CMD_SMOKE_DOWN = 2;

    /// <summary>
    /// Most ON codes are OFF + 1, but the ground light is OFF + 2 (208, 210) and Rule 17 has three
    /// codes. One code cannot be derived from the other.
    /// </summary>
    public const byte CMD_MARS_LIGHT_ON = 233;
    public const byte CMD_MARS_LIGHT_OFF = 232;
    public const byte CMD_GROUND_LIGHT_ON = 210;
    public const byte CMD_GROUND_LIGHT_OFF = 208;
    public const byte CMD_ROOF_STROBE_LIGHT_ON = 225;
    public const byte CMD_ROOF_STROBE_LIGHT_OFF = 224;
    public const byte CMD_DITCH_LIGHT_ON = 194;
    public const byte CMD_DITCH_LIGHT_OFF = 193;
    public const byte CMD_ENGINE_FRONT_MARKER_LIGHT_ON = 201;
    public const byte CMD_ENGINE_FRONT_MARKER_LIGHT_OFF = 200;
    public const byte CMD_RULE_17_LIGHT_AUTO = 245;
    public const byte CMD_RULE_17_LIGHT_ON = 246;
    public const byte CMD_RULE_17_LIGHT_OFF = 244;
    public const byte CMD_TENDER_DOG_HOUSE_LIGHT_ON = 161;
    public const byte CMD_TENDER_DOG_HOUSE_LIGHT_OFF = 160;
    public const byte CMD_TENDER_REAR_MARKER_LIGHT_ON = 205;
    public const byte CMD_TENDER_REAR_MARKER_LIGHT_OFF = 204;
    public const byte CMD_CAB_LIGHT_ON = 242;
    public const byte CMD_CAB_LIGHT_OFF = 242;
    /// <summary>
    /// Four consecutive codes, 60 to 63, one per corner.
    /// </summary>
    public const byte CMD_TOUCHSCREEN_TOP_LEFT = 60;  // 1
    public const byte CMD_TOUCHSCREEN_BOTTOM_LEFT = 61;  // 2
    public const byte CMD_TOUCHSCREEN_TOP_RIGHT = 62;  // 3
    public const byte CMD_TOUCHSCREEN_BOTTOM_RIGHT = 63;  // 4
    /// <summary>
    /// Same value as DIALOG_NEXT_STOP.
    /// </summary>
    public const byte CMD_NEXT_STOP = 104;

    #endregion

    #region Dialog

    /// <summary>
    /// A Crew message
    /// </summary>
    public const byte DIALOG_CREW_STAND_BY = 34;

    /// <summary>
    /// A TowerTalk message
    /// </summary>
    public const byte DIALOG_TOWER_STAND_BY = 34;

    /// <summary>
    /// A TowerTalk message
    /// </summary>
    public const byte DIALOG_TOWER_GOOD_TO_GO = 35;

    /// <summary>
    /// A Crew message
    /// </summary>
    public const byte DIALOG_CREW_CURRENT_FUEL = 61;

    /// <summary>
    /// A Crew message
    /// </summary>
    public const byte DIALOG_CREW_CURRENT_WATER = 64;

    /// <summary>
    /// A Crew actor message
    /// </summary>
    public const byte DIALOG_CREW_CAN_I_GO_NO = 7;

    /// <summary>
    /// A Crew message
    /// </summary>
    public const byte DIALOG_CREW_GOOD_TO_GO = 8;

    /// <summary>
    /// A Crew message
    /// </summary>
    public const byte DIALOG_CREW_HAVE_ARRIVED = 19;

    /// <summary>
    /// A Crew message
    /// </summary>
    public const byte DIALOG_CREW_QUITTIN_TIME = 19;

    /// <summary>
    /// A Crew message
    /// </summary>
    public const byte DIALOG_CREW_HAVE_DEPARTED = 9;

    /// <summary>
    /// A Crew message
    /// </summary>
    public const byte DIALOG_CREW_CLEAR_AHEAD = 10;

    /// <summary>
    /// A Crew message
    /// </summary>
    public const byte DIALOG_CREW_CURRENT_SPEED = 63;

    /// <summary>
    /// A Crew message
    /// </summary>
    public const byte DIALOG_CREW_CLEAR_INBOUND = 18;

    /// <summary>
    /// A TowerTalk message
    /// </summary>
    public const byte DIALOG_TOWER_CLEAR_INBOUND = 45;

    /// <summary>
    /// A TowerTalk message
    /// </summary>
    public const byte DIALOG_TOWER_EMERGENCY_STOP = 31;

    /// <summary>
    /// A PA message
    /// </summary>
    public const byte DIALOG_ANNOUNCE_DEPARTURE = 115;

    /// <summary>
    /// A PA message
    /// </summary>
    public const byte DIALOG_ALL_ABOARD = 106;

    /// <summary>
    /// A PA message
    /// </summary>
    public const byte DIALOG_ANNOUNCE_ARRIVAL = 114;

    /// <summary>
    /// A PA message
    /// </summary>
    public const byte DIALOG_WATCH_YOUR_STEPS = 105;

    /// <summary>
    /// A PA message
    /// </summary>
    public const byte DIALOG_SPECIAL_GUEST_ENABLED = 125;

    /// <summary>
    /// A PA message
    /// </summary>
    public const byte DIALOG_SPECIAL_GUEST_DISABLED = 126;

    /// <summary>
    /// A PA message
    /// </summary>
    public const byte DIALOG_WELCOME_ABOARD = 109;

    /// <summary>
    /// A PA message
    /// </summary>
    public const byte DIALOG_TICKETS_PLEASE = 107;

    /// <summary>
    /// A PA message
    /// </summary>
    public const byte DIALOG_FIRST_SEATING = 110;

    /// <summary>
    /// A PA message
    /// </summary>
    public const byte DIALOG_SECOND_SEATING = 111;

    /// <summary>
    /// A PA message
    /// </summary>
    public const byte DIALOG_LOUNGE_OPEN = 112;

    /// <summary>
    /// A PA message
    /// </summary>
    public const byte DIALOG_NEXT_STOP = 104;

    /// <summary>
    /// Same values, 12 to 17, as CMD_REST_SPEED through CMD_FIRST_HIGHB, in the same order.
    /// </summary>
    public const byte DIALOG_TOWER_FIRST_RESTRICTED_SPEED = 12;
    public const byte DIALOG_TOWER_FIRST_SLOW_SPEED = 13;
    public const byte DIALOG_TOWER_FIRST_MEDIUM_SPEED = 14;
    public const byte DIALOG_TOWER_FIRST_LIMITED_SPEED = 15;
    public const byte DIALOG_TOWER_FIRST_NORMAL_SPEED = 16;
    public const byte DIALOG_TOWER_FIRST_HIGH_BALL_SPEED = 17;

    #endregion

    #region steam

    /// <summary>
    /// Each pair has the even code first and the odd code second, differing only in bit 0: 48 | 1
    /// == 49.
    /// </summary>
    public const byte CMD_RAIL_CLATTER_ENABLE = 48;   // 0b00110000
    public const byte CMD_RAIL_CLATTER_DISABLE = 49;   // 0b00110001
    public const byte CMD_CURVE_GRINDING_ENABLE = 50;   // 0b00110010
    public const byte CMD_CURVE_GRINDING_DISABLE = 51;   // 0b00110011
    public const byte CMD_RAILSOUND_NEXT = 2;    // 0b00000010
    public const byte CMD_RAILSOUND_PREV = 3;    // 0b00000011
    public const byte CMD_SUBWAY_DOOR_LEFT_OPEN = 32;   // 0b00100000
    public const byte CMD_SUBWAY_DOOR_LEFT_CLOSE = 33;   // 0b00100001
    public const byte CMD_SUBWAY_DOOR_RIGHT_OPEN = 34;   // 0b00100010
    public const byte CMD_SUBWAY_DOOR_RIGHT_CLOSE = 35;   // 0b00100011
    public const byte CMD_ELECTRIC_PANTO_FRONT_UP = 16;   // 0b00010000
    public const byte CMD_ELECTRIC_PANTO_FRONT_DOWN = 17;   // 0b00010001
    public const byte CMD_ELECTRIC_PANTO_REAR_UP = 18;   // 0b00010010
    public const byte CMD_ELECTRIC_PANTO_REAR_DOWN = 19;   // 0b00010011
    #endregion

    #region ModeID52 "Briveren North" Conventional Command and Data

    /// <summary>
    /// Same GET, SET, RESP layout at 0xC0 and 0xC4. PDI_CMD_C0_MODULE_GET has the same value as
    /// DIAG_CMD_DATABASE_RESET.
    /// </summary>
    public const byte PDI_CMD_C0_MODULE_GET = 0xC0;
    public const byte PDI_CMD_C1_MODULE_SET = 0xC1;
    public const byte PDI_CMD_C2_MODULE_RESP = 0xC2;
    public const byte PDI_CMD_C4_DATABASE_GET = 0xC4;
    public const byte PDI_CMD_C5_DATABASE_SET = 0xC5;
    public const byte PDI_CMD_C6_DATABASE_RESP = 0xC6;

    public const byte ACTION_MODULE_10_HEADER = 0x10;              // request header
    public const byte ACTION_MODULE_11_RECORD = 0x11;              // request record
    public const byte ACTION_MODULE_12_RECORD_DATA = 0x12;         // request record data
    public const byte ACTION_MODULE_13_TRANSFER_IN = 0x13;         // transfer record to module
    public const byte ACTION_MODULE_14_TRANSFER_OUT = 0x14;        // transfer record to base

    /// <summary>
    /// Each failure code is its request code with bit 7 set: 0x13 | 0x80 == 0x93.
    /// ACTION_MODULE_93_TRANSFER_IN_FAILED and ACTION_WIFI_93_UNLOCK_FAILED share that value.
    /// </summary>
    public const byte ACTION_MODULE_90_HEADER_FAILED = 0x90;       // request header failed
    public const byte ACTION_MODULE_91_RECORD_FAILED = 0x91;       // request record failed
    public const byte ACTION_MODULE_92_RECORD_DATA_FAILED = 0x92;  // request record data failed
    public const byte ACTION_MODULE_93_TRANSFER_IN_FAILED = 0x93;  // transfer record to module failed
    public const byte ACTION_MODULE_94_TRANSFER_OUT_FAILED = 0x94; // transfer record to base failed

    public const byte ACTION_DATABASE_ERASE = 0x10;         // erase database
    public const byte ACTION_DATABASE_BACKUP = 0x11;        // backup database
    public const byte ACTION_DATABASE_RESTORE = 0x12;       // restore database

    /// <summary>
    /// Same rule as the module actions: 0x10 | 0x80 == 0x90. These values are also equal to the
    /// module action codes above.
    /// </summary>
    public const byte ACTION_DATABASE_ERASE_FAILED = 0x90;  // erase database failed
    public const byte ACTION_DATABASE_BACKUP_FAILED = 0x91; // backup database failed
    public const byte ACTION_DATABASE_RESTORE_FAILED = 0x92;// restore database failed

    /// <summary>
    /// Same bits as FLAG_02_ACKREQ_BASE and FLAG_80_BASE_WRITE.
    /// </summary>
    public const byte FLAG_ACKREQ_BASE = 0b00000010;
    public const byte FLAG_BASE_WRITE = 0b10000000;

    /// <summary>
    /// Same value as PDI_CMD_BRIVEREN_DIAG (0xF0).
    /// </summary>
    public const byte CMD_TRAIN_BRAKE_LEVEL = 0xF0;

    #endregion

    /// <summary>
    /// Momentum scale values
    /// </summary>
    public static int[] MomentumScale = new int[] { 3, 4, 8, 16, 32, 64, 128, 255 };
}
