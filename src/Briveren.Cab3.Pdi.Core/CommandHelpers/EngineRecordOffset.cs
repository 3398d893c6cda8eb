/*
 * Names the byte positions of fields inside a fixed-size engine record, so code that reads or
 * writes such a record can index by name. Each constant is a starting offset, and a field runs up
 * to the next constant: engine_name covers 30 to 61, which is 32 bytes.
 */
namespace Briveren.Cab3.Pdi.Core.CommandHelpers
{
    public class EngineRecordOffset
    {
        public const int link_prev = 0;
        public const int link_next = 1;
        public const int record_type = 2;
        public const int eng_LC_flags = 3;
        /// <summary>
        /// eng_pmid spans two bytes, 4 and 5, because brake_bits starts at 6.
        /// </summary>
        public const int eng_pmid = 4;
        public const int brake_bits = 6;
        public const int command_speed = 7;
        public const int target_speed = 8;
        public const int train_brake = 9;
        public const int control_id = 10;
        public const int soft_status = 11;
        public const int rpm_bias = 12;
        public const int fuel_level = 13;
        public const int water_level = 14;
        public const int labor_level = 15;
        /// <summary>
        /// spare2 covers bytes 16 through 22.
        /// </summary>
        public const int spare2 = 16;
        public const int momentum_setting = 23;
        public const int momentum_current = 24;
        public const int hard_status1 = 25;
        public const int hard_status2 = 26;
        public const int hard_status3 = 27;
        public const int train_address = 28;
        public const int train_position = 29;
        public const int engine_name = 30;
        public const int engine_road = 62;
        public const int loco_type = 67;
        public const int control_type = 68;
        public const int sound_type = 69;
        public const int control_class = 70;
        public const int part_number = 71;
        public const int minimum_op_sys = 74;
        public const int touch_addr = 75;
        public const int touch_ctrl = 80;
        public const int touch_speed = 95;
        public const int touch_checksum = 104;
        public const int smoke_level = 105;
        public const int speed_limit = 106;
        public const int max_speed = 107;
        public const int train_hybrid = 108;
        public const int lighting_ctrl = 109;
        /// <summary>
        /// assigned_engines and spare4 both start at 110, so the region from 110 up to 179 has two
        /// names.
        /// </summary>
        public const int assigned_engines = 110;
        public const int spare4 = 110;
        public const int ID4_spare1 = 180;
        public const int ID4_spare2 = 181;
        public const int ID4_flags = 182;
        public const int ID4_state = 183;
        public const int ID4_address = 184;
        public const int ID4_timestamp = 188;
        /// <summary>
        /// One past ID4_timestamp's bytes 188 to 191, so it is the total record size in bytes.
        /// </summary>
        public const int ID4_RecordLength = 192;
    }
}
