/*
 * Defines the integer codes that the views compare their int properties against and that the
 * lookup tables use as keys.
 */
namespace Briveren.Cab3.Core
{
    public class Enums
    {

    }

    /// <summary>
    /// The values are explicit and 7 is skipped. DbBase3View casts these to int when it compares,
    /// so renumbering would change which label an existing code gets.
    /// </summary>
    public enum EngineLocoType
    {
        Diesel = 0,
        Steam = 1,
        Electric = 2,
        Subway = 3,
        Accessory = 4,
        Passenger = 5,
        BreakdownUnit = 6,
        BriverenAcela = 8,
        Crane = 9,
        DieselSwitcher = 10,
        SteamSwitcher = 11,
        FreightSounds = 12,
        FlyerPullmorDiesel = 13,
        FlyerPullmorSteam = 14,
        Transformer = 15,
        AuxTender = 16
    }

    public enum ControlTypes
    {
        Cab1 = 0,
        TMCC = 1,
        Legacy = 2,
        R100 = 3,
        Lionchief = 4
    }

    /// <summary>
    /// The values are implicit, so Legacy is 0, Rail 1 and BLE 2; reordering them changes the
    /// labels GetEngineTypeString returns.
    /// </summary>
    public enum EngineTypes
    {
        Legacy,
        Rail,
        BLE
    }

    public enum ImageTypeEnum
    {
        Default,
        Custom
    }

    public enum LegacyEquipment
    {
        Diesel,
        Bpc2,
        Conventional,
        Switch,
        Rte
    }

    public enum EngineControlType
    {
        TMCC,
        TMCC_LEGACY,
        LEGACY
    }
}
