/*
 * Decodes a sound-settings frame in which byte 2 selects the layout. Type 0 carries volume and
 * pitch for horn, bell, mic and background in bytes 3 to 10. Types 1 to 4 each carry one volume
 * and pitch pair in bytes 3 and 4. Any field not carried by the frame stays at zero.
 */
using System.Text;

namespace Briveren.Cab3.Shared.Models
{
    public class BT_84_Sound
    {
        private byte[] ByteArray { get; }
        public byte HornVolume { get; set; }
        public byte HornPitch { get; set; }
        public byte BellVolume { get; set; }
        public byte BellPitch { get; set; }
        public byte MicVolume { get; set; }
        public byte MicPitch { get; set; }
        public byte BackgroundVolume { get; set; }
        public byte BackgroundPitch { get; set; }
        public BT_84_Sound()
        {
            // An empty frame, so ToString prints nothing after "Data: ".
            ByteArray = new byte[0];
        }
        public BT_84_Sound(byte[] bytes)
        {
            ByteArray = bytes;

            // Type 0 needs at least 11 bytes and types 1 to 4 need at least 5. Any other type
            // value leaves every field at zero.
            var soundType = ByteArray[2];
            if (soundType == 0)
            {

                this.HornVolume = ByteArray[3];
                this.HornPitch = ByteArray[4];
                this.BellVolume = ByteArray[5];
                this.BellPitch = ByteArray[6];
                this.MicVolume = ByteArray[7];
                this.MicPitch = ByteArray[8];
                this.BackgroundVolume = ByteArray[9];
                this.BackgroundPitch = ByteArray[10];
            }
            else if (soundType == 1)
            {
                this.HornVolume = ByteArray[3];
                this.HornPitch = ByteArray[4];
            }
            else if (soundType == 2)
            {
                this.BellVolume = ByteArray[3];
                this.BellPitch = ByteArray[4];
            }
            else if (soundType == 3)
            {
                this.MicVolume = ByteArray[3];
                this.MicPitch = ByteArray[4];
            }
            else if (soundType == 4)
            {
                this.BackgroundVolume = ByteArray[3];
                this.BackgroundPitch = ByteArray[4];
            }
        }
        /// <summary>
        /// The dump lists all four volumes first and then all four pitches, whatever type the frame
        /// was.
        /// </summary>
        public override string ToString()
        {
            var data = new StringBuilder();
            data.AppendLine("Data: " + Utils.GetCommandData(ByteArray));
            data.AppendLine($"Horn Volume: {HornVolume}");
            data.AppendLine($"Bell Volume: {BellVolume}");
            data.AppendLine($"Mic Volume: {MicVolume}");
            data.AppendLine($"Bkg Volume: {BackgroundVolume}");

            data.AppendLine($"Horn Pitch: {HornPitch}");
            data.AppendLine($"Bell Pitch: {BellPitch}");
            data.AppendLine($"Mic Pitch: {MicPitch}");
            data.AppendLine($"Bkg Pitch: {BackgroundPitch}");

            return data.ToString();
        }
    }
}
