/*
 * Holds one engine record as a bindable object and turns three of its integer codes into display
 * labels. The CommunityToolkit source generator makes each [ObservableProperty] field into a
 * public property (EngineType, LocoType, ControlType) that raises change notification.
 * NotifyPropertyChangedFor also raises the notification for the matching *String property, so a
 * bound label refreshes whenever its code changes. Every other property is a plain auto-property
 * and raises no notification when set.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace Briveren.Cab3.Core
{
    public partial class DbBase3View : ObservableObject
    {
#region Keys

        public int Id { get; set; }
        public int LinkPrev { get; set; }
        public int LinkNext { get; set; }
        public int RecNumber { get; set; }

        /// <summary>
        /// EngineTypeString has no backing field and is recomputed on each read, so this extra
        /// notification is the only thing that tells bindings it changed.
        /// </summary>
        [ObservableProperty, NotifyPropertyChangedFor(nameof(EngineTypeString))]
        int engineType;

        public string EngineTypeString
        {
            get
            {
                return GetEngineTypeString();
            }
        }

        public bool IsTwoDigitAddress { get; set; }
        public string RoadNumber { get; set; }
        public string RoadName { get; set; }
        public int MomentumSetting { get; set; }
        public int MomentumCurrent { get; set; }
        public int CommandSpeed { get; set; }
        public int TargetSpeed { get; set; }
        public int PmId { get; set; }
        public int RpmBias { get; set; }
        public int FuelLevel { get; set; }
        public int WaterLevel { get; set; }
        public int Odometer { get; set; }

        [ObservableProperty, NotifyPropertyChangedFor(nameof(LocoTypeString))]
        int locoType;

        public string LocoTypeString
        {
            get
            {
                return GetLocoTypeString();
            }
        }


        [ObservableProperty, NotifyPropertyChangedFor(nameof(ControlTypeString))]
        int controlType;

        public string ControlTypeString
        {
            get
            {
                return GetControlTypeString();
            }
        }

        public int IdAddress { get; set; }
        public byte [ ] ImageByteArray { get; set; }
        public int IsInUseFlag { get; set; }
        public int ControlFlags { get; set; }
        public int LaborLevel { get; set; }
        public int SmokeLevel { get; set; }
        public int SpeedLimit { get; set; }
        public int MaxSpeed { get; set; }
        public int LightingControl { get; set; }
        /// <summary>
        /// Nullable, so a record with no image record id is distinct from one whose id is 0.
        /// </summary>
        public int? ImageRecordDbId { get; set; }


#endregion

#region Static Lookups

#region Get Labels for Sqlite Int Keys

        /// <summary>
        /// Maps LocoType to a label for six of the EngineLocoType values. Any other code falls
        /// through to its number as text: 10 (DieselSwitcher) gives "10", and 99 gives "99".
        /// </summary>
        private string GetLocoTypeString()
        {
            switch (LocoType)
            {
                case (int)EngineLocoType.Diesel:
                    return "Diesel";
                case (int)EngineLocoType.Steam:
                    return "Steam";
                case (int)EngineLocoType.Electric:
                    return "Electric";
                case (int)EngineLocoType.Subway:
                    return "Subway";
                case (int)EngineLocoType.Accessory:
                    // Accessory is shown under the shortened label "Access".
                    return "Access";
                case (int)EngineLocoType.Passenger:
                    return "Passenger";
                default:
                    return $"{LocoType}";
            }
        }

        /// <summary>
        /// Same pattern for ControlType. The five ControlTypes values 0 to 4 get names, and an
        /// unknown code such as 7 returns "7".
        /// </summary>
        private string GetControlTypeString()
        {
            switch (ControlType)
            {
                case (int)ControlTypes.Cab1:
                    return "CAB1";
                case (int)ControlTypes.TMCC:
                    return "TMCC";
                case (int)ControlTypes.Legacy:
                    return "Legacy";
                case (int)ControlTypes.R100:
                    return "R100";
                case (int)ControlTypes.Lionchief:
                    return "Lionchief";
                default:
                    return $"{ControlType}";
            }
        }

        /// <summary>
        /// EngineType 0 gives "4D LEG", 1 gives "RF" and 2 gives "BLE". Unlike the other two
        /// lookups, any other value, such as 3 or -1, returns "LEG" and not the number.
        /// </summary>
        private string GetEngineTypeString()
        {
            if (EngineType == (int)EngineTypes.Legacy)
            {
                return "4D LEG";
            }
            else if (EngineType == (int)EngineTypes.Rail)
            {
                return "RF";
            }
            else if (EngineType == (int)EngineTypes.BLE)
            {
                return "BLE";
            }

            return "LEG";
        }

        #endregion

#endregion
    }
}
