/*
 * Byte offsets into a 64-byte switch record whose first four offsets match the route layout. The
 * name runs from 4 to 35, and byte 40 sits unnamed.
 */
namespace Briveren.Cab3.Pdi.Core.CommandHelpers
{
    public class SwitchRecordOffset
    {
        public const int link_prev = 0;
        public const int link_next = 1;
        public const int record_type = 2;
        public const int soft_status = 3;
        public const int sw_name = 4;    // 32
        public const int sw_number = 36;   // 4
        public const int spare1 = 41;
        public const int RecordLength = 64;
    }
}
