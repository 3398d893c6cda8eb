/*
 * For one EngineLocoType, holds a flag for each of four control types; Lionchief has none.
 */
namespace Briveren.Cab3.Core
{
    public class EngineControlTypeClass
    {
        public EngineLocoType EngineLocoType { get; set; }

        public bool Cab1 { get; set; }

        public bool TMCC { get; set; }
        public bool Legacy { get; set; }

        public bool R100 { get; set; }
    }
}
