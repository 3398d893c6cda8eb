/*
 * Engine class, family and id, each held as hex text.
 */
namespace Briveren.Cab3.Shared.Models
{
    public class EngineQuery
    {
        public string HexClass { get; set; }
        public string HexFamily { get; set; }
        public string HexId { get; set; }
    }
}
