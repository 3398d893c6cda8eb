/*
 * For one EngineLocoType, holds a flag for each of four sound options, one of them no sounds.
 */
namespace Briveren.Cab3.Core
{
    public class EngineSoundTypeClass
    {
        public EngineLocoType EngineLocoType { get; set; }

        public bool NoSounds { get; set; }

        public bool RailSounds { get; set; }
        public bool RailSounds5 { get; set; }
        public bool LegacyRailSounds { get; set; }
    }
}
