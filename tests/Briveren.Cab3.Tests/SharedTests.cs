/*
 * Covers the shared models and helpers. It reads and writes the BT engine status and sound
 * messages byte by byte, converts speeds between TMCC and Legacy values, and checks that
 * WaitUntilWithTimeout gives up.
 */
using System.Diagnostics;
using System.Threading.Tasks;
using Briveren.Cab3.Shared;
using Briveren.Cab3.Shared.Models;

namespace Briveren.Cab3.Tests
{
    public class SharedTests
    {
        [Fact]
        public void Engine_status_reads_its_flags_and_writes_only_the_bell_bit()
        {
            var status = new BT_81_EngineStatus(new byte[] { 0x41, 0x86, 0x72, 0x10, 0x01, 0x05, 0x05, 0x3A });

            // Version and Speed come from indexes 2 and 3.
            Assert.Equal(0x72, status.Version);
            Assert.Equal(0x10, status.Speed);
            Assert.True(status.IsRearECPresent);
            Assert.False(status.IsFrontECPresent);
            Assert.True(status.IsLightControlsPresent);
            Assert.False(status.IsBackgroundState_On);
            Assert.True(status.IsBellState_On);
            Assert.True(status.IsSmokeSwitch2_On);

            status.IsBellState_On = false;
            status.Speed = 0x20;
            var command = status.Command();
            // Clearing the bell changes byte 7 from 0x3A to 0x38, so only bit 0x02 changes and the
            // other bits of that byte are written back as read.
            Assert.Equal(0x38, command[7]);
            Assert.Equal(0x20, command[3]);

            status.IsBellState_On = true;
            Assert.Equal(0x3A, status.Command()[7]);

            // A status built with no bytes writes zeros, except Speed at index 3 and 0x01 at index
            // 4.
            Assert.Equal(new byte[] { 0, 0, 0, 0x20, 0x01, 0, 0, 0 }, new BT_81_EngineStatus { Speed = 0x20 }.Command());
        }

        [Fact]
        public void Sound_message_reads_all_values_or_one_sound()
        {
            var all = new BT_84_Sound(new byte[] { 0x41, 0x84, 0, 1, 2, 3, 4, 5, 6, 7, 8 });
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 },
                new[] { all.HornVolume, all.HornPitch, all.BellVolume, all.BellPitch, all.MicVolume, all.MicPitch, all.BackgroundVolume, all.BackgroundPitch });

            // With 0 in the third byte, eight values fill every pair in order. With 2 there, two
            // values fill only the bell pair (9 and 4), and the other values stay 0.
            var bell = new BT_84_Sound(new byte[] { 0x41, 0x84, 2, 9, 4 });
            Assert.Equal(new byte[] { 0, 0, 9, 4, 0, 0 },
                new[] { bell.HornVolume, bell.HornPitch, bell.BellVolume, bell.BellPitch, bell.MicVolume, bell.BackgroundVolume });

            Assert.Contains("Horn Volume: 0", new BT_84_Sound().ToString());
        }

        [Fact]
        public void Speed_conversions_between_tmcc_and_legacy()
        {
            Assert.Equal(199, Utils.ConvSpeedFromTmccToLegacy(31));
            Assert.Equal(31, Utils.ConvSpeedFromLegacyToTmcc(199));
            Assert.Equal(16, Utils.ConvSpeedFromLegacyToTmcc(100));
            // 255, which is above 199, comes back unchanged.
            Assert.Equal(255, Utils.ConvSpeedFromLegacyToTmcc(255));
        }

        [Fact]
        public async Task Waiting_with_a_timeout_gives_up()
        {
            var watch = Stopwatch.StartNew();
            // The condition never holds, so the call ends after about 200 ms without an exception.
            // The 150 ms floor allows for timer granularity.
            await TaskUtils.WaitUntilWithTimeout(() => false, 200, 20);
            Assert.InRange(watch.ElapsedMilliseconds, 150, 3000);
        }
    }
}
