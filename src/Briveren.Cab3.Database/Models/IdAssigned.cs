/*
 * Two plain classes that pair Control with EngineId; the four-digit version adds Flags. Neither is
 * registered as a table.
 */
namespace Briveren.Cab3.Database.Models
{
    public class TrainId2Assigned
    {
        public int Id { get; set; }
        public int Control { get; set; }
        public int EngineId { get; set; }
    }

    public class TrainId4Assigned
    {
        public int Id { get; set; }
        
        public int Flags { get; set; }
        public int Control { get; set; }
        public int EngineId { get; set; }
    }
}
