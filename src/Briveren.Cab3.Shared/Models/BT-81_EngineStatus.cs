/*
 * Converts an engine status frame between raw bytes and named fields, and back again. Bytes 2 to 5
 * hold version, speed, direction and master volume. Byte 6 is a bitmask of installed components
 * and byte 7 a bitmask of on/off states. The byte constructor decodes a received frame. The
 * parameterless one builds an empty eight-byte frame for sending. Command writes the fields back
 * into that same stored array.
 */
using System.Text;

namespace Briveren.Cab3.Shared.Models
{
    public class BT_81_EngineStatus
    {
        private byte[] ByteArray { get; }
        public byte Version { get; set; }
        public byte Speed { get; set; }
        public byte Direction { get; set; }
        public byte MasterVolume { get; set; }

        public bool IsSmokeUnit1Present { get; set; }
        public bool IsSmokeUnit2Present { get; set; }
        public bool IsLightControlsPresent { get; set; }
        public bool IsFrontECPresent { get; set; }
        public bool IsRearECPresent { get; set; }

        public bool IsSmokeSwitch1_On { get; set; }
        public bool IsSmokeSwitch2_On { get; set; }
        public bool IsSmokeState_On { get; set; }
        public bool IsLightsState_On { get; set; }
        public bool IsBellState_On { get; set; }
        public bool IsBackgroundState_On { get; set; }

        /// <summary>
        /// Starts from a zeroed eight-byte frame with Direction 1 and everything else 0.
        /// </summary>
        public BT_81_EngineStatus()
        {
            ByteArray = new byte[8];
            Direction = 0x01;
            Speed = 0x00;
            Version = 0x00;
            MasterVolume = 0x00;
        }
        /// <summary>
        /// Reads indices 2 through 7 and keeps the caller's array, so it needs at least eight
        /// bytes.
        /// </summary>
        public BT_81_EngineStatus(byte[] bytes)
        {
            ByteArray = bytes;
            this.Version = ByteArray[2];
            this.Speed = ByteArray[3];
            this.Direction = ByteArray[4];

            /*
					        41 86 72 00 01 05 1F 3A 55 6E 69 74 20 57 6F 72
                                                                             ^^^^^^ Master Volume
             */
            this.MasterVolume = ByteArray[5];


            /*
					        41 86 72 00 01 05 1F 3A 55 6E 69 74 20 57 6F 72
                                                                                    ^^ Component Present
             */
            var componentPresent = ByteArray[6];
            // Presence bits from lowest up: rear EC, front EC, light controls, smoke unit 1, smoke
            // unit 2. For example, 0x0A sets front EC and smoke unit 1.
            this.IsRearECPresent = (componentPresent & 0x01)==1;
            this.IsFrontECPresent = (componentPresent & 0x02) == 2;
            this.IsLightControlsPresent = (componentPresent & 0x04) == 4;
            this.IsSmokeUnit1Present = (componentPresent & 0x08) == 8;
            this.IsSmokeUnit2Present = (componentPresent & 0x10) == 0x10;


            /*
					        41 86 72 00 01 05 1F 3A 55 6E 69 74 20 57 6F 72
                                                                                       ^^ Status (on/off)
             */
            var status = ByteArray[7];
            // State bits from lowest up: background, bell, lights, smoke, smoke switch 1, smoke
            // switch 2. For example, 0x06 means bell and lights are on.
            this.IsBackgroundState_On = (status & 0x01) == 1;
            this.IsBellState_On = (status & 0x02) == 2;
            this.IsLightsState_On = (status & 0x04) == 4;
            this.IsSmokeState_On = (status & 0x08) == 8;
            this.IsSmokeSwitch1_On = (status & 0x10) == 0x10;
            this.IsSmokeSwitch2_On = (status & 0x20) == 0x20;
        }

        /// <summary>
        /// Changes and returns the stored array itself, not a copy. Bytes 0, 1 and 6 are left as
        /// they were.
        /// </summary>
        public byte[] Command()
        {

            ByteArray[2] = Version;

            ByteArray[3] = Speed;
            ByteArray[4] = Direction;
            ByteArray[5] = MasterVolume;

            // Of the status bits, only the bell bit is written back. This expression sets bit 1 to
            // bitvalue and leaves the other bits alone. For example, with 0x05 and bell on: (-1 ^
            // 0x05) & 0x02 = 0x02, and 0x05 ^ 0x02 = 0x07. With 0x07 and bell off: (0 ^ 0x07) &
            // 0x02 = 0x02, giving 0x05.
            var bitNumToChange = 1;
            var bitvalue = IsBellState_On ? 1 : 0;
            ByteArray[7] ^= (byte)((-bitvalue ^ ByteArray[7]) & (1 << bitNumToChange));

            return ByteArray;
        }

        /// <summary>
        /// The dump shows the raw hex followed by selected fields. The smoke, lights and background
        /// flags are left out.
        /// </summary>
        public override string ToString()
        {
            var data = new StringBuilder();
            data.AppendLine("Data: " + Utils.GetCommandData(ByteArray));
            data.AppendLine($"Version: {Version}");
            data.AppendLine($"Speed: {Speed}");
            data.AppendLine($"Direction: {Direction}");
            data.AppendLine($"Master Volume: {MasterVolume}");


            var txt = IsFrontECPresent ? "Yes" : "No";
            data.AppendLine("Is Front EC Present: " + txt);
            txt = IsRearECPresent ? "Yes" : "No";
            data.AppendLine("Is Rear EC Present: " + txt);
            txt = IsLightControlsPresent ? "Yes" : "No";
            data.AppendLine("Is Light Controls Present: " + txt);

            txt = IsBellState_On ? "On" : "Off";
            data.AppendLine("Bell: " + txt);

            return data.ToString();
        }
    }
}
