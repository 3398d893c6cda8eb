/*
 * Looks up which sound options an EngineLocoType supports, from a static table of sixteen entries.
 * The table is filled on the first lookup. GetEngineSoundTypeClass runs InitList only while the
 * list is empty, then returns the one entry whose loco type matches, or null when none does. The
 * list is static and shared by all callers, nothing locks around the fill, and the code never
 * clears or rebuilds it once filled.
 */
using System.Collections.Generic;
using System.Linq;

namespace Briveren.Cab3.Core
{
    public class EngineSoundTypeClassList
    {
        /// <summary>
        /// Empty until the first lookup; its count of zero is what triggers InitList.
        /// </summary>
        static List<EngineSoundTypeClass> soundTypeList = new List<EngineSoundTypeClass>();

        /// <summary>
        /// Holds one entry per defined EngineLocoType, so every value in the enum has sound flags.
        /// A new enum value needs an entry added here, or its lookup returns null.
        /// </summary>
        static void InitList()
        {
            soundTypeList.Add(new EngineSoundTypeClass { EngineLocoType = EngineLocoType.Diesel, NoSounds = true, RailSounds = true, RailSounds5 = true, LegacyRailSounds = true});
            soundTypeList.Add(new EngineSoundTypeClass { EngineLocoType = EngineLocoType.Steam, NoSounds = true, RailSounds = true, RailSounds5 = true, LegacyRailSounds = true });
            soundTypeList.Add(new EngineSoundTypeClass { EngineLocoType = EngineLocoType.DieselSwitcher, NoSounds = true, RailSounds = true, RailSounds5 = true, LegacyRailSounds = true });
            soundTypeList.Add(new EngineSoundTypeClass { EngineLocoType = EngineLocoType.SteamSwitcher, NoSounds = true, RailSounds = true, RailSounds5 = true, LegacyRailSounds = true });
            soundTypeList.Add(new EngineSoundTypeClass { EngineLocoType = EngineLocoType.Electric, NoSounds = true, RailSounds = true, RailSounds5 = true, LegacyRailSounds = true });
            soundTypeList.Add(new EngineSoundTypeClass { EngineLocoType = EngineLocoType.Subway, NoSounds = true, RailSounds = true, RailSounds5 = true, LegacyRailSounds = true });
            // Both FlyerPullmor types allow only LegacyRailSounds, with NoSounds false, so they
            // offer a single option.
            soundTypeList.Add(new EngineSoundTypeClass { EngineLocoType = EngineLocoType.FlyerPullmorDiesel, NoSounds = false, RailSounds = false, RailSounds5 = false, LegacyRailSounds = true });
            soundTypeList.Add(new EngineSoundTypeClass { EngineLocoType = EngineLocoType.FlyerPullmorSteam, NoSounds = false, RailSounds = false, RailSounds5 = false, LegacyRailSounds = true });
            soundTypeList.Add(new EngineSoundTypeClass { EngineLocoType = EngineLocoType.Accessory, NoSounds = true, RailSounds = true, RailSounds5 = true, LegacyRailSounds = true });
            soundTypeList.Add(new EngineSoundTypeClass { EngineLocoType = EngineLocoType.Passenger, NoSounds = false, RailSounds = true, RailSounds5 = true, LegacyRailSounds = true });
            soundTypeList.Add(new EngineSoundTypeClass { EngineLocoType = EngineLocoType.BreakdownUnit, NoSounds = false, RailSounds = true, RailSounds5 = true, LegacyRailSounds = true });
            soundTypeList.Add(new EngineSoundTypeClass { EngineLocoType = EngineLocoType.FreightSounds, NoSounds = false, RailSounds = false, RailSounds5 = false, LegacyRailSounds = true });
            // BriverenAcela allows only RailSounds5, whereas Crane allows RailSounds5 and
            // LegacyRailSounds.
            soundTypeList.Add(new EngineSoundTypeClass { EngineLocoType = EngineLocoType.BriverenAcela, NoSounds = false, RailSounds = false, RailSounds5 = true, LegacyRailSounds = false });
            soundTypeList.Add(new EngineSoundTypeClass { EngineLocoType = EngineLocoType.Crane, NoSounds = false, RailSounds = false, RailSounds5 = true, LegacyRailSounds = true });
            // Transformer is the only entry that allows NoSounds and nothing else.
            soundTypeList.Add(new EngineSoundTypeClass { EngineLocoType = EngineLocoType.Transformer, NoSounds = true, RailSounds = false, RailSounds5 = false, LegacyRailSounds = false });
            soundTypeList.Add(new EngineSoundTypeClass { EngineLocoType = EngineLocoType.AuxTender, NoSounds = true, RailSounds = true, RailSounds5 = true, LegacyRailSounds = true });
        }

        /// <summary>
        /// A code such as (EngineLocoType)7, which is not defined, matches nothing and yields null,
        /// so callers must handle a null result. A duplicate loco type in the table would make
        /// SingleOrDefault throw.
        /// </summary>
        public static EngineSoundTypeClass GetEngineSoundTypeClass(EngineLocoType engineLocoType)
        {
            // Guards the one-time fill; a second fill would double every entry and make each
            // lookup throw.
            if (soundTypeList.Count == 0)
                InitList();

            return soundTypeList.Where(n => n.EngineLocoType == engineLocoType).SingleOrDefault();
            
        }
    }
}
