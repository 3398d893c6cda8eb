/*
 * Checks that CommandProcessor.ProcessResults turns a phrase into an instance of the matching
 * nested command class. That instance carries its response text, sound resource name and any
 * delay. Empty or unknown phrases give null.
 */
using Briveren.Cab3.VoiceControl;

namespace Briveren.Cab3.Tests
{
    public class VoiceCommandTests
    {
        readonly CommandProcessor processor = new CommandProcessor();

        [Fact]
        public void Phrase_gives_a_command_with_response_and_sound()
        {
            var command = processor.ProcessResults("Turn the Bell on");

            Assert.IsType<CommandProcessor.BellOnCommand>(command);
            Assert.Equal("Turning Bell on.", command.Response);
            Assert.Equal("turning_on_bell.mp3", command.SoundResourceName);
            // With no delay in the phrase, DelayTimeSeconds is 0.
            Assert.Equal(0, command.DelayTimeSeconds);
        }

        [Fact]
        public void Phrases_of_other_groups()
        {
            Assert.IsType<CommandProcessor.CouplerFrontCommand>(processor.ProcessResults("open the front coupler"));
            Assert.IsType<CommandProcessor.SmokeOnCommand>(processor.ProcessResults("smoke on"));
            Assert.IsType<CommandProcessor.HelpCommand>(processor.ProcessResults("help"));
            Assert.IsType<CommandProcessor.DisconnectAllEnginesCommand>(processor.ProcessResults("disconnect all"));
        }

        [Fact]
        public void Exclusions_and_sub_commands_pick_the_right_command()
        {
            // "bell off" must not match the bell-on command, and a bare "bell" falls through to
            // the toggle.
            Assert.IsType<CommandProcessor.BellOffCommand>(processor.ProcessResults("bell off"));
            Assert.IsType<CommandProcessor.BellToggleCommand>(processor.ProcessResults("bell"));
            Assert.IsType<CommandProcessor.ThrottleGoFasterCommand>(processor.ProcessResults("go faster"));
        }

        [Fact]
        public void Delay_in_seconds_or_minutes()
        {
            var stop = processor.ProcessResults("stop in 5 seconds");
            Assert.IsType<CommandProcessor.ThrottleStopCommand>(stop);
            Assert.Equal(5, stop.DelayTimeSeconds);

            // A delay in minutes is turned into seconds, so 2 minutes gives 120.
            Assert.Equal(120, processor.ProcessResults("speed up in 2 minutes").DelayTimeSeconds);
        }

        [Fact]
        public void Empty_or_unknown_phrase_gives_null()
        {
            Assert.Null(processor.ProcessResults(""));
            Assert.Null(processor.ProcessResults("xyzzy"));
        }
    }
}
