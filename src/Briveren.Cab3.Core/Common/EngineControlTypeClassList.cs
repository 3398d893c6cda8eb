/*
 * Looks up the control-type flags for an EngineLocoType in a static table. The table is filled
 * lazily on the first lookup. GetEngineControlTypeClass calls InitList only while the list is
 * empty, then filters by loco type and returns the single match or null. The list is shared by
 * every caller, and nothing locks around the fill. It is separate from the sound table in
 * EngineSoundTypeClassList, which fills itself independently.
 */
using System.Collections.Generic;
using System.Linq;

namespace Briveren.Cab3.Core
{
    public class EngineControlTypeClassList
    {
        /// <summary>
        /// Starts empty, and that emptiness is the only sign that InitList has not run yet.
        /// </summary>
        static List<EngineControlTypeClass> controlTypeList = new List<EngineControlTypeClass>();

        /// <summary>
        /// Adds exactly one entry for each of the sixteen defined EngineLocoType values; order does
        /// not affect lookup. A newly added enum value needs its own entry here, or lookups for it
        /// return null.
        /// </summary>
        static void InitList()
        {
            controlTypeList.Add(new EngineControlTypeClass { EngineLocoType = EngineLocoType.Diesel, Cab1 = true, Legacy = true, R100 = true, TMCC = true });
            controlTypeList.Add(new EngineControlTypeClass { EngineLocoType = EngineLocoType.Steam, Cab1 = true, Legacy = true, R100 = true, TMCC = true });
            controlTypeList.Add(new EngineControlTypeClass { EngineLocoType = EngineLocoType.DieselSwitcher, Cab1 = true, Legacy = true, R100 = false, TMCC = true });
            controlTypeList.Add(new EngineControlTypeClass { EngineLocoType = EngineLocoType.SteamSwitcher, Cab1 = true, Legacy = true, R100 = false, TMCC = true });
            controlTypeList.Add(new EngineControlTypeClass { EngineLocoType = EngineLocoType.Electric, Cab1 = true, Legacy = true, R100 = false, TMCC = true });
            controlTypeList.Add(new EngineControlTypeClass { EngineLocoType = EngineLocoType.Subway, Cab1 = true, Legacy = true, R100 = false, TMCC = true });
            controlTypeList.Add(new EngineControlTypeClass { EngineLocoType = EngineLocoType.FlyerPullmorDiesel, Cab1 = true, Legacy = true, R100 = false, TMCC = true });
            controlTypeList.Add(new EngineControlTypeClass { EngineLocoType = EngineLocoType.FlyerPullmorSteam, Cab1 = true, Legacy = true, R100 = false, TMCC = true });
            controlTypeList.Add(new EngineControlTypeClass { EngineLocoType = EngineLocoType.Accessory, Cab1 = true, Legacy = true, R100 = false, TMCC = true });
            controlTypeList.Add(new EngineControlTypeClass { EngineLocoType = EngineLocoType.Passenger, Cab1 = true, Legacy = true, R100 = false, TMCC = true });
            controlTypeList.Add(new EngineControlTypeClass { EngineLocoType = EngineLocoType.BreakdownUnit, Cab1 = true, Legacy = true, R100 = false, TMCC = true });
            // The entries that differ most from the rest: FreightSounds allows only Legacy,
            // BriverenAcela only TMCC and Crane only Cab1.
            controlTypeList.Add(new EngineControlTypeClass { EngineLocoType = EngineLocoType.FreightSounds, Cab1 = false, Legacy = true, R100 = false, TMCC = false });
            controlTypeList.Add(new EngineControlTypeClass { EngineLocoType = EngineLocoType.BriverenAcela, Cab1 = false, Legacy = false, R100 = false, TMCC = true });
            controlTypeList.Add(new EngineControlTypeClass { EngineLocoType = EngineLocoType.Crane, Cab1 = true, Legacy = false, R100 = false, TMCC = false });
            controlTypeList.Add(new EngineControlTypeClass { EngineLocoType = EngineLocoType.Transformer, Cab1 = true, Legacy = true, R100 = false, TMCC = true });
            controlTypeList.Add(new EngineControlTypeClass { EngineLocoType = EngineLocoType.AuxTender, Cab1 = true, Legacy = true, R100 = false, TMCC = true });
        }

        /// <summary>
        /// Returns null for a value with no entry, such as (EngineLocoType)7, which the enum skips.
        /// SingleOrDefault throws InvalidOperationException if two entries share a loco type.
        /// </summary>
        public static EngineControlTypeClass GetEngineControlTypeClass(EngineLocoType engineLocoType)
        {
            // Running InitList a second time would append a second copy of every entry, and each
            // lookup would then throw on the duplicate match.
            if (controlTypeList.Count == 0)
                InitList();

            return controlTypeList.Where(n => n.EngineLocoType == engineLocoType).SingleOrDefault();
        }
    }
}
