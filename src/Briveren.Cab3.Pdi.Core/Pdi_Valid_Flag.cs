namespace Briveren.Cab3.Pdi.Core;

/// <summary>
/// Pdi_Valid_Flag
/// </summary>
public class Pdi_Valid_Flag
{
    /// <summary>
    /// Pdi Valid Flag, Reverse Link
    /// </summary>
    public const int VALID1_LINKREV = 0x0001;

    /// <summary>
    /// Pdi Valid Flag, Forward Link
    /// </summary>
    public const int VALID1_LINKFWD = 0x0002;

    /// <summary>
    /// Pdi Valid Flag, Road Name
    /// </summary>
    public const int VALID1_ROADNAME = 0x0004;

    /// <summary>
    /// Pdi Valid Flag, Road Number
    /// </summary>
    public const int VALID1_ROADNUMBER = 0x0008;

    /// <summary>
    /// Pdi Valid Flag, Loco Type
    /// </summary>
    public const int VALID1_LOCOTYPE = 0x0010;

    /// <summary>
    /// Pdi Valid Flag, Control Type
    /// </summary>
    public const int VALID1_CONTROLTYPE = 0x0020;

    /// <summary>
    /// Pdi Valid Flag, Sound Type
    /// </summary>
    public const int VALID1_SOUNDTYPE = 0x0040;

    /// <summary>
    /// Pdi Valid Flag, Class
    /// </summary>
    public const int VALID1_CLASS = 0x0080;

    /// <summary>
    /// Pdi Valid Flag, TSDB Left
    /// </summary>
    public const int VALID1_TSDB_LEFT = 0x0100;

    /// <summary>
    /// Pdi Valid Flag, TSDB Right
    /// </summary>
    public const int VALID1_TSDB_RIGHT = 0x0200;

    /// <summary>
    /// Pdi Valid Flag, Labor
    /// </summary>
    public const int VALID1_LABOR = 0x0400;

    /// <summary>
    /// Pdi Valid Flag, Speed
    /// </summary>
    public const int VALID1_SPEED = 0x0800;

    /// <summary>
    /// Pdi Valid Flag, Run Level
    /// </summary>
    public const int VALID1_RUN_LEVEL = 0x1000;

    /// <summary>
    /// Pdi Valid Flag, Labor Bias
    /// </summary>
    public const int VALID1_LABOR_BIAS = 0x2000;

    /// <summary>
    /// Pdi Valid Flag, Speed Limit
    /// </summary>
    public const int VALID1_SPEEDLIMIT = 0x4000;

    /// <summary>
    /// Pdi Valid Flag, Max Speed
    /// </summary>
    public const int VALID1_MAXSPEED = 0x8000;

    /// <summary>
    /// Pdi Valid Flag, Tender Fuel
    /// </summary>
    public const int VALID2_TENDERFUEL = 0x0001;

    /// <summary>
    /// Pdi Valid Flag, Tender Water
    /// </summary>
    public const int VALID2_TENDERWATER = 0x0002;

    /// <summary>
    /// Pdi Valid Flag, Train Address
    /// </summary>
    public const int VALID2_TRAINADDRESS = 0x0004;

    /// <summary>
    /// Pdi Valid Flag, Train Position
    /// </summary>
    public const int VALID2_TRAINPOSITION = 0x0008;

    /// <summary>
    /// Pdi Valid Flag, Smoke
    /// </summary>
    public const int VALID2_SMOKE = 0x0010;

    /// <summary>
    /// Pdi Valid Flag, Ditch Lights
    /// </summary>
    public const int VALID2_DITCHLIGHTS = 0x0020;

    /// <summary>
    /// Pdi Valid Flag, Train Brake
    /// </summary>
    public const int VALID2_TRAINBRAKE = 0x0040;

    /// <summary>
    /// Pdi Valid Flag, Momentum
    /// </summary>
    public const int VALID2_MOMENTUM = 0x0080;
}
