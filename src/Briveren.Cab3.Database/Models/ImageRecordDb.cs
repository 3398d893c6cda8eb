/*
 * One stored image, found by EngPmId or TmccId together with LegacyEquipment; a value of zero or
 * below in either id means that key is not used.
 */
using Briveren.Cab3.Core;
using SQLite;

namespace Briveren.Cab3.Database.Models
{
    public class ImageRecordDb
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int EngPmId { get; set; }
        public int TmccId { get; set; }
        public ImageTypeEnum ImageType { get; set; }
        public LegacyEquipment LegacyEquipment { get; set; }
        public string ImageUrl { get; set; }
        public string ImageBase64String { get; set; }
    }
}
