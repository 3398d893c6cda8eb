/*
 * Holds one voice command's keyword lists, response text and sound name, and decides by substring
 * tests whether a lowercase phrase triggers it. Check first records any spoken delay in
 * DelayTimeSeconds. It then requires a keyword, rejects on any exclusion, and finally needs a
 * required word when that list is set. The delay is written on every Check call, matched or not,
 * so it must be read right after the call that accepted the phrase.
 */
using System.Collections.Generic;

namespace Briveren.Cab3.VoiceControl
{
    public class LCVoiceCommand
    {
        public List<string> Commands { get; private set; }
        public List<string> SubCommands { get; private set; }
        public List<string> ExclusionList { get; private set; }
        public int DelayTimeSeconds { get; private set; }
        public string SoundResourceName { get; private set; }
        public string Response { get; private set; }

        /// <summary>
        /// Stores the lists by reference. Commands must be non-null because Check iterates it
        /// unconditionally, while a null sub-command or exclusion list means that test is skipped.
        /// </summary>
        public LCVoiceCommand(List<string> commands, List<string> subCommands, List<string> exclusionList, string response, string resourceName)
        {
            Commands = commands;
            SubCommands = subCommands;
            ExclusionList = exclusionList;
            Response = response;
            SoundResourceName = resourceName;
            DelayTimeSeconds = 0;
        }

        public bool Check(string cmd)
        {
            bool result = false;
            bool subCommandFound = false;
            bool wasExcluded = false;

            bool hasTimeDelay = false;
            int multiplier = 0;
            // Reset first so a phrase without a delay does not keep the previous call's value.
            DelayTimeSeconds = 0;

            // determine time delay
            if (cmd.Contains("minute"))
            {
                // minute is tested before second, so "1 minute 30 seconds" uses multiplier 60 with
                // the first positive number, giving 60.
                hasTimeDelay = true;
                multiplier = 60;
            }
            else if (cmd.Contains("second"))
            {
                hasTimeDelay = true;
                multiplier = 1;
            }

            if (hasTimeDelay)
            {
                // split the cmd into words
                string[] splits = cmd.Split(" ");

                // look for a number in the words of the cmd
                foreach(string comm in splits)
                {
                    // Only words that parse whole as integers count: "5" works, "five" or "5,"
                    // does not, and zero or negatives are skipped. Example: "in 5 seconds" gives
                    // 5; "in 2 minutes" gives 120.
                    int num = GetNumber(comm);
                    if (num > 0)
                    {
                        DelayTimeSeconds = num* multiplier;
                        break;
                    }
                }
            }

            foreach(string command in Commands)
            {
                // This is a substring test, so a keyword also matches inside longer words, e.g.
                // "slow" inside "slower".
                if (cmd.Contains(command))
                {
                    result = true;
                    break;
                }
            }

            // see if the command was found
            if (!result)
            {
                return false;
            }

            // check to see if this cmd was found in the exclusion list
            if (ExclusionList != null)
            {
                foreach (string exclusion in ExclusionList)
                {
                    if (cmd.Contains(exclusion))
                    {
                        wasExcluded = true;
                        break;
                    }
                }

                // if the command was excluded, cancel
                if (wasExcluded)
                {
                    return false;
                }
            }

            // if we have no sub commands, run the command as is
            if (SubCommands == null)
            {
                return true;
            }

            // look for the subcommand
            foreach (string command in SubCommands)
            {
                if (cmd.Contains(command))
                {
                    subCommandFound = true;
                    break;
                }
            }

            // return the results
            return subCommandFound;
        }

        int GetNumber(string num)
        {
            int n = 0;
            int.TryParse(num, out n);
            return n;
        }
    }

}
