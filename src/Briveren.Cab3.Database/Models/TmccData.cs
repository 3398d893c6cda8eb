/*
 * Two plain data holders for engine status and identity values. They carry no SQLite attributes
 * and are not created as tables by EngineLocalDatabase.
 */
using System.Xml.Serialization;

namespace Briveren.Cab3.Database.Models
{
    /// <summary>
    /// Running values such as speed, fuel, water and odometer, each kept as a plain integer.
    /// </summary>
    public class ID4DigitDynamicInfo
    {
        public int PacketRevision { get; set; }
        public int CurrentSpeed { get; set; }
        public int StatusByte { get; set; }
        public int FuelLevel { get; set; }
        public int WaterLevel { get; set; }
        public int Odometer { get; set; }
    }

    /// <summary>
    /// Identity details; the four-digit ids are kept as text while the two-digit ids are integers.
    /// </summary>
    public class ID4DigitMiscInfo
    {
        public string RoadNumber { get; set; }
        public int MULocation { get; set; }
        public int TwoDigitEngId { get; set; }
        public int TwoDigitTrnId { get; set; }
        public string FourDigitEngId { get; set; }
        public string FourDigitTrnId { get; set; }
        public int EngineInfo { get; set; }
        public int EngineType { get; set; }
        public int LC_PmId { get; set; }
        public int TSBD_Left { get; set; }
        public int TSBD_RIght { get; set; }
    }
}
