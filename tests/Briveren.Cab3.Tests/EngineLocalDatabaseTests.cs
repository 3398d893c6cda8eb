/*
 * Runs add, update, lookup and delete against the local database for BLE engines, engine images
 * and firmware. xUnit builds a fresh instance for each test, and the constructor empties all three
 * tables first. As a result, counts such as Single and Empty see no rows left by earlier runs.
 */
using System.Linq;
using System.Threading.Tasks;
using Briveren.Cab3.Core;
using Briveren.Cab3.Database;
using Briveren.Cab3.Database.Models;
using Briveren.Cab3.Shared.Models;

namespace Briveren.Cab3.Tests
{
    public class EngineLocalDatabaseTests
    {
        readonly IEngineLocalDatabase db = new EngineLocalDatabase();

        public EngineLocalDatabaseTests()
        {
            // A constructor cannot await, so it blocks on these calls with Wait and Result.
            db.DeleteAllBTEnginesAsync().Wait();
            db.DeleteAllImagesAsync().Wait();
            FirmwareDb firmware;
            // Firmware is removed one row at a time, reading the current row until none is left.
            while ((firmware = db.GetCurrentFirmwareAsync().Result) != null)
            {
                db.DeleteFirmwareAsync(firmware).Wait();
            }
        }

        [Fact]
        public async Task Ble_engine_is_added_updated_found_and_deleted()
        {
            var api = new ApiEngine { EngineClass = 0x12, ProductFamily = 0x3, BLE_HexId = "A1B2", RoadName = "UP", RoadNumber = "844 " };

            var added = await db.AddOrUpdateBtEngineCapAsync(api, "aW1n");
            // The identifier joins class, family and hex id with dashes. Class 0x12 shows as "12",
            // so the numbers are written in hex.
            Assert.Equal("12-3-A1B2", DatabaseUtils.GetEngineIdentifier(added));
            Assert.Equal("aW1n", added.ImageBase64String);

            api.RoadName = "BNSF";
            var updated = await db.AddOrUpdateBtEngineCapAsync(api, "bmV3");
            // A second call with the same class, family and hex id updates the row in place: the
            // id stays, and the road name and image take the new values.
            Assert.Equal(added.Id, updated.Id);
            Assert.Equal("BNSF", updated.RoadName);
            Assert.Equal("bmV3", updated.ImageBase64String);
            Assert.Single(await db.GetBtEngineDbsAsync());

            // A lookup with a different family, 0x4, finds nothing. The delete then returns 1 for
            // the one row it removes.
            Assert.Null(await db.GetBtEngineDbByClassFamilyTypeAsync(0x12, 0x4, "A1B2"));
            var found = await db.GetBtEngineDbByClassFamilyTypeAsync(0x12, 0x3, "A1B2");
            Assert.Equal(1, await db.DeleteBtEngineDbAsync(found));
            Assert.Empty(await db.GetBtEngineDbsAsync());

            var noRoadNumber = new ApiEngine { EngineClass = 0x12, ProductFamily = 0x3, BLE_HexId = "C3D4", RoadName = "UP" };
            await db.AddOrUpdateBtEngineCapAsync(noRoadNumber, "aW1n");
            noRoadNumber.RoadName = "BNSF";
            // For an engine with no road number, a second call still returns the new road name.
            Assert.Equal("BNSF", (await db.AddOrUpdateBtEngineCapAsync(noRoadNumber, "aW1n")).RoadName);
        }

        [Fact]
        public async Task Images_by_pm_id_or_tmcc_id_and_custom_deletes()
        {
            var byPmId = await db.AddOrUpdateImageRecordDbAsync(new ImageRecordDb { EngPmId = 77, LegacyEquipment = LegacyEquipment.Diesel, ImageUrl = "a" });
            var byTmccId = await db.AddOrUpdateImageRecordDbAsync(new ImageRecordDb { TmccId = 12, LegacyEquipment = LegacyEquipment.Diesel, ImageType = ImageTypeEnum.Custom });
            Assert.NotNull(byPmId);
            Assert.NotNull(byTmccId);
            // A PM id lookup matches only with the same equipment, so Switch misses the Diesel
            // row.
            Assert.Null(await db.GetImageRecordDbByPmidAsync(77, LegacyEquipment.Switch));

            var updated = await db.AddOrUpdateImageRecordDbAsync(new ImageRecordDb { EngPmId = 77, LegacyEquipment = LegacyEquipment.Diesel, ImageUrl = "b" });
            Assert.Equal(byPmId.Id, updated.Id);
            Assert.Equal("b", (await db.GetImageRecordDbAsync(byPmId.Id)).ImageUrl);
            Assert.Equal(2, (await db.GetImageDbsAsync()).Count);

            // The PM id 77 row is not custom, so this delete leaves it in place; the TMCC id 12
            // row is custom and is removed.
            await db.DeleteCustomImageAsync(77, 0, LegacyEquipment.Diesel);
            await db.DeleteCustomImageAsync(0, 12, LegacyEquipment.Diesel);
            Assert.Equal(new[] { byPmId.Id }, (await db.GetImageDbsAsync()).Select(i => i.Id));

            await db.AddOrUpdateImageRecordDbAsync(new ImageRecordDb { EngPmId = 78, LegacyEquipment = LegacyEquipment.Diesel, ImageType = ImageTypeEnum.Custom });
            // Only the custom PM id 78 row is removed; the plain row stays.
            await db.DeleteAllCustomImagesAsync();
            Assert.Equal(new[] { byPmId.Id }, (await db.GetImageDbsAsync()).Select(i => i.Id));

            await db.DeleteAllImagesAsync();
            Assert.Empty(await db.GetImageDbsAsync());
        }

        [Fact]
        public async Task Firmware_is_saved_updated_read_and_deleted()
        {
            var firmware = new FirmwareDb { Version = "1.0", Filename = "base3.bin" };
            // The first save inserts and returns 1. The second save updates the same row and also
            // returns 1, as the matching Id below shows.
            Assert.Equal(1, await db.SaveFirmwareAsync(firmware));

            firmware.Version = "1.1";
            Assert.Equal(1, await db.SaveFirmwareAsync(firmware));

            var current = await db.GetCurrentFirmwareAsync();
            Assert.Equal(firmware.Id, current.Id);
            Assert.Equal("1.1", current.Version);

            Assert.Equal(1, await db.DeleteFirmwareAsync(current));
            Assert.Null(await db.GetCurrentFirmwareAsync());
        }
    }
}
