/*
 * Pins the exact bytes that TxCommand and TxMultiCommands build, comparing whole arrays so that
 * any change in order, length or a single bit fails. It also checks MomentumHelper's conversions.
 * The leading byte, which the tests call the transmit byte, is 0x27 for a one- or two-digit
 * address and 0x2C for a four-digit one. A LEGACY engine word starts with 0xF8 where the matching
 * TMCC word starts with 0xFE.
 */
using Briveren.Cab3.Core;
using Briveren.Cab3.Pdi.Core.CommandHelpers;

namespace Briveren.Cab3.Tests
{
    public class CommandBuildingTests
    {
        [Fact]
        public void Legacy_speed_command_for_a_two_digit_address()
        {
            var cmd = TxCommand.SpeedCommand(12, LegacyEquipment.Diesel, EngineControlType.LEGACY, 50);

            // Address 12 shows up shifted left one bit, as 0x18, and speed 50 shows up as 0x32.
            Assert.Equal(new byte[] { 0x27, 0xF8, 0x18, 0x32 }, cmd.ToArray());
        }

        [Fact]
        public void Four_digit_address_uses_0x2C_and_the_ascii_digits()
        {
            var cmd = TxCommand.SpeedCommand(1234, LegacyEquipment.Diesel, EngineControlType.LEGACY, 50);

            Assert.Equal(new byte[] { 0x2C, 0xF8, 0x00, 0x32, (byte)'1', (byte)'2', (byte)'3', (byte)'4' }, cmd.ToArray());
        }

        [Fact]
        public void Tmcc_command_splits_the_address_over_two_bytes()
        {
            // 13 >> 1 = 6 fills the address byte, and 13 & 1 sets the top bit of the last byte:
            // 0x87 for address 13, and 0x6A, with that bit clear, for 12.
            Assert.Equal(new byte[] { 0x27, 0xFE, 0x06, 0x87 }, TxCommand.BrakeCommand(13, LegacyEquipment.Diesel, EngineControlType.TMCC).ToArray());
            Assert.Equal(new byte[] { 0x27, 0xFE, 0x06, 0x6A }, TxCommand.SpeedCommand(12, LegacyEquipment.Diesel, EngineControlType.TMCC, 10).ToArray());
        }

        [Fact]
        public void Switch_and_route_commands()
        {
            Assert.Equal(new byte[] { 0x27, 0xFE, 0x42, 0x9F }, TxCommand.GetControlCommand(0x1F, 5, LegacyEquipment.Switch, EngineControlType.TMCC).ToArray());
            Assert.Equal(new byte[] { 0x27, 0xFE, 0xD1, 0x9F }, TxCommand.FireCommand(3, LegacyEquipment.Rte, EngineControlType.TMCC).ToArray());
            // Route 3 gives a 0xFE word but route 12 gives a 0xFA word carrying 0x18, so the
            // address picks the word's form, not only its value.
            Assert.Equal(new byte[] { 0x27, 0xFA, 0x18, 0xFD }, TxCommand.FireCommand(12, LegacyEquipment.Rte, EngineControlType.TMCC).ToArray());
        }

        [Fact]
        public void Speed_is_clamped_at_199_and_relative_speed_at_plus_minus_5()
        {
            // Index 3 holds the speed: 250 is clamped to 199. Relative steps are offsets from 69
            // clamped to ±5, so 9 gives 74 and -9 gives 64.
            Assert.Equal(199, TxCommand.SpeedCommand(12, LegacyEquipment.Diesel, EngineControlType.LEGACY, 250)[3]);
            Assert.Equal(69 + 5, TxCommand.RelativeSpeedCommand(12, LegacyEquipment.Diesel, EngineControlType.LEGACY, 9)[3]);
            Assert.Equal(69 - 5, TxCommand.RelativeSpeedCommand(12, LegacyEquipment.Diesel, EngineControlType.LEGACY, -9)[3]);
        }

        [Fact]
        public void Bell_on_is_a_legacy_command_and_falls_back_to_the_toggle_for_tmcc()
        {
            Assert.Equal(new byte[] { 0x27, 0xF8, 0x19, 0xF5 }, TxCommand.BellOnCommand(12, LegacyEquipment.Diesel, EngineControlType.LEGACY).ToArray());
            Assert.Equal(new byte[] { 0x27, 0xFE, 0x06, 0x1D }, TxCommand.BellOnCommand(12, LegacyEquipment.Diesel, EngineControlType.TMCC).ToArray());
        }

        [Fact]
        public void Blend_volume_sends_both_words_behind_one_transmit_byte()
        {
            Assert.Equal(new byte[] { 0x27, 0xF8, 0x19, 0x09, 0xF8, 0x19, 0x11 }, TxCommand.BlendVolumeUpCommand(12, LegacyEquipment.Diesel, EngineControlType.LEGACY).ToArray());
            Assert.Equal(new byte[] { 0x2C, 0xFE, 0x00, 0x09, (byte)'1', (byte)'2', (byte)'3', (byte)'4', 0xFE, 0x00, 0x14, (byte)'1', (byte)'2', (byte)'3', (byte)'4' },
                TxCommand.BlendVolumeDownCommand(1234, LegacyEquipment.Diesel, EngineControlType.TMCC).ToArray());
        }

        [Fact]
        public void Unknown_equipment_gives_no_command()
        {
            Assert.Null(TxCommand.GetControlCommand(7, 12, (LegacyEquipment)99, EngineControlType.LEGACY));
        }

        [Fact]
        public void Momentum_follows_the_fine_adjust_steps()
        {
            // 15 and 16 fall on each side of the first step of 16, and 112 = 7 × 16 gives 7. Going
            // back, 7 gives 7 × 16 + 15 = 127, the top of its step, and 9 gives 15.
            Assert.Equal(0, MomentumHelper.GetMomentumFromFineAdjust(15));
            Assert.Equal(1, MomentumHelper.GetMomentumFromFineAdjust(16));
            Assert.Equal(7, MomentumHelper.GetMomentumFromFineAdjust(112));
            Assert.Equal(127, MomentumHelper.GetFineAdjustFromMomentum(7));
            Assert.Equal(15, MomentumHelper.GetFineAdjustFromMomentum(9));
            Assert.Equal(new byte[] { 0x27, 0xF8, 0x18, 0xCA }, TxCommand.MomentumMediumCommand(47, 12, LegacyEquipment.Diesel, EngineControlType.LEGACY).ToArray());
            Assert.Equal(new byte[] { 0x27, 0xFE, 0x06, 0x29 }, TxCommand.MomentumMediumCommand(47, 12, LegacyEquipment.Diesel, EngineControlType.TMCC).ToArray());
        }

        [Fact]
        public void Multiword_command_carries_its_checksum()
        {
            // The last byte is 0xFF XOR the sum of each word's second and third bytes before it:
            // 0x19 + 0x50 + 0x18 + 0x05 + 0x18 = 0x9E, so it is 0x61.
            Assert.Equal(new byte[] { 0xF8, 0x19, 0x50, 0xFB, 0x18, 0x05, 0xFB, 0x18, 0x61 },
                TxMultiCommands.GetSendMultiwordCommandtoType(0xF8, 12, 0x10, 0x05).ToArray());

            var fourDigit = TxMultiCommands.GetSendMultiwordCommandtoType(0xF9, 1234, 0x10, 0x05).ToArray();
            Assert.Equal(21, fourDigit.Length);
            Assert.Equal(new byte[] { 0xF9, 0x01, 0x50, (byte)'1', (byte)'2', (byte)'3', (byte)'4', 0xFB, 0x01, 0x05 }, fourDigit[..10]);
            // Three words of three bytes plus four ASCII digits make 21 bytes, and index 16 is the
            // last word's third byte, summed the same way as above.
            Assert.Equal(0xFF ^ (0x01 + 0x50 + 0x01 + 0x05 + 0x01), fourDigit[16]);
        }

        [Fact]
        public void Eeprom_write_carries_target_data_and_checksum()
        {
            var cmd = TxMultiCommands.GetWriteDataToEEPROM(0xF8, 12, 0x1234, 0x5678).ToArray();

            // Target 0x1234 and data 0x5678 each go low byte first. The last byte is 0xFF XOR
            // 0x2E, the low byte of the same kind of sum, 0x22E.
            Assert.Equal(new byte[] { 0xF8, 0x19, 0x6F, 0xFB, 0x18, 0x02, 0xFB, 0x18, 0x34, 0xFB, 0x18, 0x12,
                0xFB, 0x18, 0x78, 0xFB, 0x18, 0x56, 0xFB, 0x18, 0xD1 }, cmd);
        }
    }
}
