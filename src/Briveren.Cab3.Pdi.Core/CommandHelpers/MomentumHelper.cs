/*
 * Converts between a momentum step from 0 to 7 and a finer adjust value, with each step covering a
 * band of 16 fine values.
 */
namespace Briveren.Cab3.Pdi.Core.CommandHelpers
{
    public class MomentumHelper
    {
        /// <summary>
        /// Values below 16, negatives included, give 0, and values of 112 or more give 7. For
        /// example, 40 falls in the band 32..47 and gives 2.
        /// </summary>
        public static int GetMomentumFromFineAdjust(int fine)
        {
            if (fine < 16)
                return 0;

            if (fine < 32)
                return 1;

            if (fine < 48)
                return 2;

            if (fine < 64)
                return 3;

            if (fine < 80)
                return 4;

            if (fine < 96)
                return 5;

            if (fine < 112)
                return 6;

            return 7;
        }

        /// <summary>
        /// Returns the top of each band except for step 0, so passing the result back through
        /// GetMomentumFromFineAdjust returns the same step. Any other input yields 15, which maps
        /// back to 0.
        /// </summary>
        public static int GetFineAdjustFromMomentum(int momentum)
        {
            if (momentum == 0)
                return 0;

            if (momentum == 1)
                return 31;

            if (momentum == 2)
                return 47;

            if (momentum == 3)
                return 63;

            if (momentum == 4)
                return 79;

            if (momentum == 5)
                return 95;

            if (momentum == 6)
                return 111;

            if (momentum == 7)
                return 127;

            return 15;
        }
    }
}
