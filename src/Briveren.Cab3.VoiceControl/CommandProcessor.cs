/*
 * Maps a recognized phrase to one of a fixed set of voice command objects. ProcessResults
 * lowercases the text and asks each command, in a fixed priority order, whether its Check accepts
 * it; the first that accepts is returned and the rest are never tested. The nested classes only
 * pass keyword, required-word and exclusion lists plus a response text and sound file name to the
 * LCVoiceCommand base, so all matching logic lives there. One instance of each command is held and
 * handed back on every call, so a caller sees whatever DelayTimeSeconds the most recent Check on
 * that instance wrote.
 */
using System;
using System.Collections.Generic;

namespace Briveren.Cab3.VoiceControl
{
    public class CommandProcessor
    {
        readonly string Tag = "CommandProcessor";

        /// <summary>
        /// One instance per command type, created with the processor and kept for its whole life.
        /// ProcessResults returns these same objects rather than new ones, so a returned command's
        /// DelayTimeSeconds is overwritten whenever that instance is checked again.
        /// </summary>
        readonly BellOnCommand bellOnCommand = new BellOnCommand();
        readonly BellOffCommand bellOffCommand = new BellOffCommand();
        readonly BellToggleCommand bellToggleCommand = new BellToggleCommand();
        readonly HornOnCommand hornOnCommand = new HornOnCommand();
        readonly WhistleOnCommand whistleOnCommand = new WhistleOnCommand();
        readonly DirectionForwardCommand directionForwardCommand = new DirectionForwardCommand();
        readonly DirectionReverseCommand directionReverseCommand = new DirectionReverseCommand();
        readonly DirectionToggleCommand directionToggleCommand = new DirectionToggleCommand();
        readonly DialogCommand dialogCommand = new DialogCommand();
        readonly VolumeMuteCommand volumeMuteCommand = new VolumeMuteCommand();
        readonly VolumeLowCommand volumeLowCommand = new VolumeLowCommand();
        readonly VolumeMediumCommand volumeMediumCommand = new VolumeMediumCommand();
        readonly VolumeHighCommand volumeHighCommand = new VolumeHighCommand();
        readonly CouplerFrontCommand couplerFrontCommand = new CouplerFrontCommand();
        readonly CouplerRearCommand couplerRearCommand = new CouplerRearCommand();

        /// <summary>
        /// The throttle keyword lists overlap heavily (slow/slower, fast/faster). Correct results
        /// depend on their exclusion lists and on the order ProcessResults tests them in, not on
        /// the order they are declared here.
        /// </summary>
        readonly ThrottleStopCommand throttleStopCommand = new ThrottleStopCommand();
        readonly ThrottleSlowSpeedCommand throttleSlowSpeedCommand = new ThrottleSlowSpeedCommand();
        readonly ThrottleMediumSpeedCommand throttleMediumSpeedCommand = new ThrottleMediumSpeedCommand();
        readonly ThrottleFastSpeedCommand throttleFastSpeedCommand = new ThrottleFastSpeedCommand();
        readonly ThrottleForwardSlowSpeedCommand throttleForwardSlowSpeedCommand = new ThrottleForwardSlowSpeedCommand();
        readonly ThrottleBackwardSlowSpeedCommand throttleBackwardSlowSpeedCommand = new ThrottleBackwardSlowSpeedCommand();
        readonly ThrottleGoSlowerCommand throttleGoSlowerCommand = new ThrottleGoSlowerCommand();
        readonly ThrottleGoFasterCommand throttleGoFasterCommand = new ThrottleGoFasterCommand();

        /// <summary>
        /// Two of these, DisconnectCommand and DisconnectAllEnginesCommand, share the keyword
        /// disconnect and are told apart only by the word all.
        /// </summary>
        readonly SmokeOnCommand smokeOnCommand = new SmokeOnCommand();
        readonly SmokeOffCommand smokeOffCommand = new SmokeOffCommand();
        readonly SmokeToggleCommand smokeToggleCommand = new SmokeToggleCommand();
        readonly DisconnectCommand disconnectCommand = new DisconnectCommand();
        readonly HelpCommand helpCommand = new HelpCommand();
        readonly StopListeningCommand stopListeningCommand = new StopListeningCommand();
        readonly GradeCrossingCommand gradeCrossingCommand = new GradeCrossingCommand();
        readonly StationDepartureCommand stationDepartureCommand = new StationDepartureCommand();
        readonly StationArrivalCommand stationArrivalCommand = new StationArrivalCommand();
        readonly ShaveAndHaircutCommand shaveAndHaircutCommand = new ShaveAndHaircutCommand();
        readonly NextEngineCommand nextEngineCommand = new NextEngineCommand();
        readonly PreviousEngineCommand previousEngineCommand = new PreviousEngineCommand();
        readonly DisconnectAllEnginesCommand disconnectAllEnginesCommand = new DisconnectAllEnginesCommand();

        /// <summary>
        /// Returns the first command whose Check accepts the text, or null when none does. Empty
        /// text gives null, since every keyword entry is non-empty. A null argument throws at the
        /// ToLowerInvariant call. The branch order is the real priority scheme: a phrase that
        /// satisfies several commands goes to whichever is tested first, so moving a branch can
        /// change which command many phrases resolve to.
        /// </summary>
        public LCVoiceCommand ProcessResults(string command)
        {
            // All keyword lists are lowercase, and Check uses string.Contains, which compares
            // ordinally and case-sensitively. Without this step, "Bell On" would match nothing.
            command = command.ToLowerInvariant();

            // SOUNDS AND VOLUMES
            if (bellOnCommand.Check(command))
            {
                // Example: "ring the bell" is accepted here. "bell" is a keyword, none of
                // speeding, entering or off appear, and "ring" is a required word.
                return bellOnCommand;
            }
            else if (bellOffCommand.Check(command))
            {
                // "bell off" is rejected by BellOn through its off exclusion and lands here: it
                // contains "off" and does not contain "on".
                return bellOffCommand;
            }
            else if (bellToggleCommand.Check(command))
            {
                // Plain "bell" reaches the toggle because it has none of BellOn's or BellOff's
                // required words, and the toggle requires none.
                return bellToggleCommand;
            }
            else if (hornOnCommand.Check(command))
            {
                // A phrase containing song or melody skips the horn and can be claimed further
                // down by ShaveAndHaircut, e.g. "horn melody".
                return hornOnCommand;
            }
            else if (whistleOnCommand.Check(command))
            {
                return whistleOnCommand;
            }
            else if (volumeMuteCommand.Check(command))
            {
                return volumeMuteCommand;
            }
            else if (volumeLowCommand.Check(command))
            {
                // Volume is tested before throttle, so "volume low" is claimed here even though
                // "low" is also a ThrottleSlowSpeed keyword.
                return volumeLowCommand;
            }
            else if (volumeMediumCommand.Check(command))
            {
                return volumeMediumCommand;
            }
            else if (volumeHighCommand.Check(command))
            {
                // Example: "volume high" fails Low (no low, minimum, sound, whisper, hush or soft)
                // and fails Medium (no medium). It is accepted here through "volume" plus "high".
                return volumeHighCommand;
            }
            // THROTTLE
            if (throttleStopCommand.Check(command))
            {
                // "stop listening" and "stop at station" are refused here by the listening and
                // station exclusions, so they reach StopListening and StationArrival further down.
                return throttleStopCommand;
            }
            else if (throttleSlowSpeedCommand.Check(command))
            {
                // "slower" contains the keyword "slow" but is also on this command's exclusion
                // list, so it falls through to ThrottleGoSlower.
                return throttleSlowSpeedCommand;
            }
            else if (throttleMediumSpeedCommand.Check(command))
            {
                return throttleMediumSpeedCommand;
            }
            else if (throttleFastSpeedCommand.Check(command))
            {
                // Likewise "faster" contains "fast" but is excluded here and ends at
                // ThrottleGoFaster.
                return throttleFastSpeedCommand;
            }
            else if (throttleGoSlowerCommand.Check(command))
            {
                return throttleGoSlowerCommand;
            }
            else if (throttleGoFasterCommand.Check(command))
            {
                return throttleGoFasterCommand;
            }
            else if (throttleForwardSlowSpeedCommand.Check(command))
            {
                // Tested ahead of DirectionForward. Each of this command's keywords contains go or
                // move, both of which DirectionForward excludes, so a phrase such as "go forward"
                // can only resolve here.
                return throttleForwardSlowSpeedCommand;
            }
            else if (throttleBackwardSlowSpeedCommand.Check(command))
            {
                // "back up" and "backup" end here because DirectionReverse, tested next, excludes
                // both.
                return throttleBackwardSlowSpeedCommand;
            }
            // DIRECTION
            else if (directionForwardCommand.Check(command))
            {
                return directionForwardCommand;
            }
            else if (directionReverseCommand.Check(command))
            {
                // DirectionReverse also excludes coupler and connector, so "back coupler" passes
                // on to the coupler commands.
                return directionReverseCommand;
            }
            else if (directionToggleCommand.Check(command))
            {
                return directionToggleCommand;
            }
            // DIALOG
            else if (dialogCommand.Check(command))
            {
                return dialogCommand;
            }
            // COUPLERS
            else if (couplerFrontCommand.Check(command))
            {
                return couplerFrontCommand;
            }
            else if (couplerRearCommand.Check(command))
            {
                // "back coupler" ends here: it contains "coupler" but not "front", and "back" is a
                // required word.
                return couplerRearCommand;
            }
            // SMOKE
            else if (smokeOnCommand.Check(command))
            {
                return smokeOnCommand;
            }
            else if (smokeOffCommand.Check(command))
            {
                return smokeOffCommand;
            }
            else if (smokeToggleCommand.Check(command))
            { 
                // Plain "smoke" reaches the toggle after failing SmokeOn's and SmokeOff's required
                // words.
                return smokeToggleCommand; 
            }
            // DISCONNECT
            else if (disconnectCommand.Check(command))
            {
                // Rejects any phrase containing "all", which leaves "disconnect all" for
                // DisconnectAllEngines at the end of the chain.
                return disconnectCommand;
            }
            // HELP
            else if (helpCommand.Check(command))
            {
                return helpCommand;
            }
            // STOP LISTENING
            else if (stopListeningCommand.Check(command))
            {
                return stopListeningCommand;
            }
            // GRADE CROSSING
            else if (gradeCrossingCommand.Check(command))
            {
                return gradeCrossingCommand;
            }
            // STATION DEPARTURE
            else if (stationDepartureCommand.Check(command))
            {
                return stationDepartureCommand;
            }
            // STATION ARRIVAL
            else if (stationArrivalCommand.Check(command))
            {
                return stationArrivalCommand;
            }
            // SHAVE AND A HAIRCUT
            else if (shaveAndHaircutCommand.Check(command))
            {
                return shaveAndHaircutCommand;
            }
            // NEXT ENGINE
            else if (nextEngineCommand.Check(command))
            {
                return nextEngineCommand;
            }
            // PREVIOUS ENGINE
            else if (previousEngineCommand.Check(command))
            {
                return previousEngineCommand;
            }
            // DISCONNECT ALL ENGINES
            else if (disconnectAllEnginesCommand.Check(command))
            {
                return disconnectAllEnginesCommand;
            }
            // No command accepted the text.
            return null;
        }

        /// <summary>
        /// Needs a bell-like keyword plus one required word. "ring", "ding", "chime", "time" and
        /// "dang" sit in both lists, so any one of them alone is enough. "off" is excluded so that
        /// BellOff can take bell-off phrases.
        /// </summary>
        public class BellOnCommand : LCVoiceCommand
        {
            public BellOnCommand() : base(new List<string>() {         "bell", "bail", "fell", "well", "swell", "spell", "bale", "ring", "ding", "belon", "chime", "time", "dang" },
                                          new List<string>() {  "on", "ring", "ding", "chime", "time", "dang" },
                                          new List<string>() { "speeding", "entering", "off" }, "Turning Bell on.", "turning_on_bell.mp3")
            {
            }
        }

        /// <summary>
        /// Requires "off" and rejects any text containing "on" anywhere, even inside another word,
        /// because matching is by substring.
        /// </summary>
        public class BellOffCommand : LCVoiceCommand
        {
            public BellOffCommand() : base(new List<string>() { "bell", "beloff", "bail", "fell", "well", "swell", "spell", "bale", "ring", "ding", "chime", "dang" },
                                            new List<string>() { "off" },
                                            new List<string>() { "on" }, "Turning Bell off.", "turning_off_bell.mp3")
            {
            }
        }
        /// <summary>
        /// With null required-word and exclusion lists, any bell-like keyword is enough.
        /// </summary>
        public class BellToggleCommand : LCVoiceCommand
        {
            public BellToggleCommand() : base(new List<string>() { "bell", "beloff", "bail", "fell", "well", "swell", "spell", "bale" },
                                            null,
                                            null, "Toggling Bell.", "")
            {
            }
        }
        /// <summary>
        /// Has no required words, so any listed keyword alone triggers it, unless the text also
        /// holds song or melody.
        /// </summary>
        public class HornOnCommand : LCVoiceCommand
        {
            public HornOnCommand() : base(new List<string>() { "horn", "blow", "porn", "p***", "corn", "worn", "choo", "toot", "born", "thistle" },
                                          null,
                                            new List<string>() { "song", "melody" }, "Activating Horn.", "activating_horn.mp3")
            {
            }
        }
        public class WhistleOnCommand : LCVoiceCommand
        {
            public WhistleOnCommand() : base(new List<string>() { "whistle" },
                                            null,
                                             null, "Activating Whistle.", "activating_whistle.mp3")
            {
            }
        }
        /// <summary>
        /// Accepts forward or ford, but excludes any text with go, going or move so that spoken
        /// motion requests resolve to the throttle commands tested earlier.
        /// </summary>
        public class DirectionForwardCommand : LCVoiceCommand
        {
            public DirectionForwardCommand() : base(new List<string>() { "forward", "ford" },
                                                     null,
                                                            new List<string>() { "go", "going", "move" }, "Forward Direction", "forward_direction.mp3")
            {
            }
        }
        /// <summary>
        /// Excludes the go and back-up phrases, which ThrottleBackwardSlowSpeed handles, and
        /// coupler or connector, which the coupler commands handle.
        /// </summary>
        public class DirectionReverseCommand : LCVoiceCommand
        {
            public DirectionReverseCommand() : base(new List<string>() { "reverse", "back" },
                                                    null,
                                                    new List<string>() { "go", "going", "back up", "backup", "coupler", "connector" }, "Reverse Direction", "reverse_direction.mp3")
            {
            }
        }
        public class DirectionToggleCommand : LCVoiceCommand
        {
            public DirectionToggleCommand() : base(new List<string>() { "direction", "other way" },
                                                    null,
                                                    null, "Toggle Direction", "")
            {
            }
        }
        /// <summary>
        /// Any one keyword suffices. Multi-word entries such as "say something" must appear as that
        /// exact contiguous lowercase text.
        /// </summary>
        public class DialogCommand : LCVoiceCommand
        {
            public DialogCommand() : base(new List<string>() { "dialog", "speech", "speak", "talk", "tower com", "tower cam", "power cam",
                                                             "powercam", "announce", "announcement", "words", "word", "chatter", "hello", "say something", "communication", "cheddar" },
                                                               null,
                                                                null, "Radio Static Sound", "radio_static.mp3")
            {
            }
        }
        /// <summary>
        /// Tested before the three volume-level commands, so "volume off" or "sound off" mutes
        /// rather than reaching a level.
        /// </summary>
        public class VolumeMuteCommand : LCVoiceCommand
        {
            public VolumeMuteCommand() : base(new List<string>() { "mute", "shut up", "volume off", "quiet", "silent", "silence", "shush", "turn it down", "sound off", "no noise" },
                                                                    null,
                                                                    null, "Mute Volume", "volume_muted.mp3")
            {
            }
        }
        /// <summary>
        /// whisper, hush and soft sit in both lists, so each alone is enough. "low sound" also
        /// satisfies both lists by itself, but "volume" still needs a level word such as low.
        /// </summary>
        public class VolumeLowCommand : LCVoiceCommand
        {
            public VolumeLowCommand() : base(new List<string>() { "volume", "low sound", "soft", "whisper", "hush" },
                                             new List<string>() { "low", "minimum", "sound", "whisper", "hush", "soft" },
                                             null, "Volume set to Low", "volume_set_to_low.mp3")
            {
            }
        }
        /// <summary>
        /// Needs volume or sound together with medium. It is checked after VolumeLow, so a phrase
        /// that also holds a Low word goes to Low.
        /// </summary>
        public class VolumeMediumCommand : LCVoiceCommand
        {
            public VolumeMediumCommand() : base(new List<string>() { "volume", "sound"},
                                                      new List<string>() { "medium" },
                                                      null,"Volume set to Medium", "volume_set_to_medium.mp3")
            {
            }
        }
        /// <summary>
        /// loud and shout are in both lists, so either alone sets this command.
        /// </summary>
        public class VolumeHighCommand : LCVoiceCommand
        {
            public VolumeHighCommand() : base(new List<string>() { "volume", "loud", "sound", "shout", "blast" },
                                              new List<string>() { "high", "hi", "loud", "max", "full", "up", "shout" },
                                              null, "Volume set to High", "volume_set_to_high.mp3")
            {
            }
        }
        public class CouplerFrontCommand : LCVoiceCommand
        {
            public CouplerFrontCommand() : base(new List<string>() { "coupler", "cupler", "connector" },
                                                new List<string>() { "front" },
                                                null, "Front Coupler", "front_coupler.mp3")
            {
            }
        }
        public class CouplerRearCommand : LCVoiceCommand
        {
            public CouplerRearCommand() : base(new List<string>() { "coupler", "cupler", "connector" },
                                                new List<string>() { "rear", "back", "tender" },
                                                null, "Rear Coupler", "rear_coupler.mp3")
            {
            }
        }
        public class ThrottleStopCommand : LCVoiceCommand
        {
            /// <summary>
            /// The "." keyword means any text containing a period is accepted here, unless it also
            /// holds listening or station.
            /// </summary>
            public ThrottleStopCommand() : base(new List<string>() { "stop", "halt", "holt", ".", "whoa", "hit the brakes", "brake", "hulk", "hop", "power down", "break", "breaks" },
                                                 null,
                                                 new List<string>() { "listening", "station" }, "Stopping Engine", "stopping_engine.mp3")
            {
            }
        }
        public class ThrottleSlowSpeedCommand : LCVoiceCommand
        {
            /// <summary>
            /// The long exclusion list sends phrases that also name another speed, direction or
            /// adjustment elsewhere. For example, "slow down" contains "slow" but is excluded by
            /// "down" and reaches ThrottleGoSlower.
            /// </summary>
            public ThrottleSlowSpeedCommand() : base(new List<string>() { "slow", "low", "please go", "turtle" },
                                                      null,
                                                      new List<string>() { "forward", "medium", "high", "fast", "highball", "full", "hiball", "cast", "slower", "down", "going", "sound" }, "Going to Slow Speed.", "going_to_slow_speed.mp3")
            {
            }
        }
        public class ThrottleMediumSpeedCommand : LCVoiceCommand
        {
            /// <summary>
            /// Excludes fast-speed words, so "medium fast" falls to ThrottleFastSpeed, which is
            /// tested next.
            /// </summary>
            public ThrottleMediumSpeedCommand() : base(new List<string>() { "medium", "middle", "half"},
                                                      null,
                                                      new List<string>() { "forward", "high", "fast", "highball", "full", "hiball", "cast" }, "Going to Medium Speed.", "going_to_medium_speed.mp3")
            {
            }
        }
        public class ThrottleFastSpeedCommand : LCVoiceCommand
        {
            public ThrottleFastSpeedCommand() : base(new List<string>() { "high", "fast", "highball", "full", "hiball", "cast", "warp", "fastest", "quick", "tinplate", "ludicrous", "forest", "forrest", "feed", "fool", "giddy up", "to infinity and beyond"},
                                                      null,
                                                      new List<string>() {  "volume", "faster" }, "Going to Fast Speed.", "highball.mp3")
            {
            }
        }
        public class ThrottleGoSlowerCommand : LCVoiceCommand
        {
            public ThrottleGoSlowerCommand() : base(new List<string>() { "go slower", "slower", "slow down", "slowing down", "decrease speed", "decelerate", "slow it down", "less speed", "reduce speed", "less throttle" },
                                                      null,
                                                      null, "Go Slower.", "slowing_down.mp3")
            {
            }
        }
        /// <summary>
        /// "speed up" matches no earlier keyword and arrives here directly. "faster" arrives here
        /// only after ThrottleFastSpeed excludes it.
        /// </summary>
        public class ThrottleGoFasterCommand : LCVoiceCommand
        {
            public ThrottleGoFasterCommand() : base(new List<string>() { "go faster", "faster", "speed up", "speeding up", "increase speed", "accelerate", "more power", "more throttle", "fatter" },
                                                      null,
                                                      null, "Go Faster.", "speeding_up.mp3")
            {
            }
        }
        public class ThrottleForwardSlowSpeedCommand : LCVoiceCommand
        {
            public ThrottleForwardSlowSpeedCommand() : base(new List<string>() { "go forward", "going forward", "move forward", "go ahead" },
                                                      null,
                                                      null, "Go Forward Slow Speed.", "going_forward.mp3")
            {
            }
        }
        public class ThrottleBackwardSlowSpeedCommand : LCVoiceCommand
        {
            public ThrottleBackwardSlowSpeedCommand() : base(new List<string>() { "go backward", "go backwards", "going in reverse", "go back ward", "go back word", "back up", "backup", "move backward" },
                                                      null,
                                                      null, "Go Backward Slow Speed.", "going_in_reverse.mp3")
            {
            }
        }

        /// <summary>
        /// Required words are matched as substrings, so "em" and "on" count wherever they occur in
        /// the text, e.g. "smoke them".
        /// </summary>
        public class SmokeOnCommand : LCVoiceCommand
        {
            public SmokeOnCommand() : base(new List<string>() { "smoke", "smok" },
                                            new List<string>() { "on", "em", "puff", "make" },
                                                      null, "Turning on Smoke.", "turning_on_smoke.mp3")
            {
            }
        }
        /// <summary>
        /// Tested after SmokeOn, so text containing both on and off goes to SmokeOn.
        /// </summary>
        public class SmokeOffCommand : LCVoiceCommand
        {
            public SmokeOffCommand() : base(new List<string>() { "smoke", "smok" },
                                            new List<string>() { "off", "no" },
                                                null, "Turning off Smoke.", "turning_off_smoke.mp3")
            {
            }
        }
        public class SmokeToggleCommand : LCVoiceCommand
        {
            public SmokeToggleCommand() : base(new List<string>() { "smoke", "smok" },
                                                null,
                                                null, "Toggling Smoke.", "")
            {
            }
        }
        public class DisconnectCommand : LCVoiceCommand
        {
            public DisconnectCommand() : base(new List<string>() { "disconnect" },
                                               null,
                                               new List<string>() { "all" }, "Disconnect from Engine.", "disconnecting_from_engine.mp3")
            {
            }
        }
        public class HelpCommand : LCVoiceCommand
        {
            public HelpCommand() : base(new List<string>() { "help", "why aren't you working", "assistance", "411" },
                                        null,
                                        null, "Help Commands.", "help_commands.mp3")
            {
            }
        }
        public class StopListeningCommand : LCVoiceCommand
        {
            /// <summary>
            /// The ". listening" entry matches text where a period stands before listening.
            /// ThrottleStop treats a period as a stop keyword but excludes listening, which lets
            /// both entries reach this command.
            /// </summary>
            public StopListeningCommand() : base(new List<string>() { "stop listening", ". listening" },
                                                 null,
                                                 null, "Stop Listening.", "")
            {
            }
        }
        public class GradeCrossingCommand : LCVoiceCommand
        {
            public GradeCrossingCommand() : base(new List<string>() { "grade", "crossing", "intersection", "crossroad", "crossway", "interchange", "junction", "railroad", "braid" },
                                                 null,
                                                 null, "Grade Crossing.", "crossing_grade.mp3")
            {
            }
        }
        public class StationDepartureCommand : LCVoiceCommand
        {
            public StationDepartureCommand() : base(new List<string>() { "departure", "leaving", "departing", "all aboard", "exiting", "disembarking", "disembark", "leave station", "exit", "leaf station" },
                                                    null,
                                                    null, "Station Departure.", "departing_from_station.mp3")
            {
            }
        }
        /// <summary>
        /// "stop at station" arrives here because ThrottleStop, tested much earlier, excludes
        /// station.
        /// </summary>
        public class StationArrivalCommand : LCVoiceCommand
        {
            public StationArrivalCommand() : base(new List<string>() { "arrival", "entering", "reaching", "arriving", "pulling in", "pull in", "go to station", "stop at station", "arrive", "polin" },
                                                  null,
                                                  null, "Arriving at Station.", "arriving_at_station.mp3")
            {
            }
        }
        /// <summary>
        /// "horn melody" and "horn song" can only reach here because HornOn, tested first, excludes
        /// melody and song.
        /// </summary>
        public class ShaveAndHaircutCommand : LCVoiceCommand
        {
            public ShaveAndHaircutCommand() : base(new List<string>() { "shave", "haircut", "two bits", "6 bits", "get lost", "drop dead", "5 bob", "shampoo", "horn melody", "horn song" },
                                                   null,
                                                   null, "Two Bits!", "two_bits.mp3")
            {
            }
        }
        /// <summary>
        /// Needs next plus one of loco, engine or locomotive. PreviousEngine mirrors this with
        /// previous.
        /// </summary>
        public class NextEngineCommand : LCVoiceCommand
        {
            public NextEngineCommand() : base(new List<string>() { "next" },
                                              new List<string>() { "loco", "engine", "locomotive" },
                                              null, "Next Engine.", "")
            {
            }
        }
        public class PreviousEngineCommand : LCVoiceCommand
        {
            public PreviousEngineCommand() : base(new List<string>() { "previous" },
                                                  new List<string>() { "loco", "engine", "locomotive" },
                                                  null, "Previous Engine.", "")
            {
            }
        }
        /// <summary>
        /// Last in the chain. It needs both disconnect and all, the mirror image of
        /// DisconnectCommand's exclusion.
        /// </summary>
        public class DisconnectAllEnginesCommand : LCVoiceCommand
        {
            public DisconnectAllEnginesCommand() : base(new List<string>() { "disconnect" },
                                                  new List<string>() { "all" },
                                                  null, "Disconnect all Engines.", "")
            {
            }
        }

    }
}
