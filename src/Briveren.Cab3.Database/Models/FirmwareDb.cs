/*
 * One stored firmware entry with text fields, a release date and image data.
 */
using System;
using SQLite;

namespace Briveren.Cab3.Database.Models
{
    public class FirmwareDb
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public DateTime ReleaseDate { get; set; }

        public string Filename { get; set; }
        public string URI { get; set; }
        public string CodeType { get; set; }
        public string Version { get; set; }
        public string Checksum { get; set; }
        public string Description { get; set; }
        public string ImageBase64String { get; set; }

        public FirmwareDb()
        {
                // Each new instance starts with the current UTC time, so a row saved without
                // setting ReleaseDate records when it was created.
                ReleaseDate = DateTime.UtcNow;

        }
    }
}
