/*
 * Firmware release metadata: date, file name, download location, type, version and description.
 */
using System;

namespace Briveren.Cab3.Shared.Models
{
    public class FirmwareApi
    {
        public DateTime ReleaseDate { get; set; }
        public string Filename { get; set; }
        public string URI { get; set; }
        public string Type { get; set; }
        public string Version { get; set; }
        public string Description { get; set; }
    }
}
