/*
 * One stored engine, mostly copied field by field from ApiEngine, plus its own primary key and a
 * cached image as base64 text.
 */
using SQLite;

namespace Briveren.Cab3.Database.Models
{
    public class EngineBleDb
    {
        /// <summary>
        /// Assigned by SQLite on insert. DatabaseUtils never copies it, so it stays the same across
        /// updates.
        /// </summary>
        [PrimaryKey,AutoIncrement]
        public int Id { get; set; }
        public int SkuNumber { get; set; }
        public int BLE_DecId { get; set; }
        public string BLE_HexId { get; set; }
        public int ProductFamily { get; set; }
        public int EngineClass { get; set; }
        public string EngineType { get; set; }
        public string Description { get; set; }
        public string RoadName { get; set; }
        public string RoadNumber { get; set; }
        public string Gauge { get; set; }
        /// <summary>
        /// Nullable, so a missing value is stored as NULL rather than zero.
        /// </summary>
        public int? PMID { get; set; } 
        public bool Smoke { get; set; }
        public bool HasOnBoardSound { get; set; }
        public bool AppSoundFilesAvailable { get; set; }
        public bool BLE_StreamingSoundsSupported { get; set; }
        public bool AppControlledLight { get; set; }
        public bool FrontCoupler { get; set; }
        public bool RearCoupler { get; set; }
        public bool Sound { get; set; }
        public bool MasterVolume { get; set; }
        public bool CustomSound { get; set; }
        public bool UndefinedBit { get; set; }
        public string ImageUrl { get; set; }
        /// <summary>
        /// Not present on ApiEngine; it is filled only from the separate string passed to
        /// AddOrUpdateBtEngineCapAsync.
        /// </summary>
        public string ImageBase64String { get; set; }
    }
}
