/*
 * Keeps engine, image and firmware records in one SQLite file in the app data directory. The
 * constructor opens a single shared connection and makes sure the three tables exist before any
 * method runs. Engine rows are keyed by class, family and hex id. Image rows are keyed by PMID, or
 * else by TMCC id, always together with the equipment kind. The add-or-update methods look a row
 * up, then update it or insert a new one, ignore any exception, and read the row back. The bulk
 * deletes remove rows one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Briveren.Cab3.Core;
using Briveren.Cab3.Database.Models;
using SQLite;
using Xamarin.Essentials;

namespace Briveren.Cab3.Database
{
    public class EngineLocalDatabase : IEngineLocalDatabase
    {
        /// <summary>
        /// One async connection, created in the constructor and used by every method.
        /// </summary>
        readonly SQLiteAsyncConnection _database;

        public EngineLocalDatabase()
        {
            // The file name is fixed, so changing it starts a new empty database and the rows in
            // the old file are no longer read.
            var dbPath = System.IO.Path.Combine(FileSystem.AppDataDirectory, "BriverenCab3_28.db3");
            _database = new SQLiteAsyncConnection(dbPath);
            // Wait blocks the constructor until each table has been created if missing, so later
            // calls can assume the tables exist.
            _database.CreateTableAsync<EngineBleDb>().Wait();
            _database.CreateTableAsync<ImageRecordDb>().Wait();
            _database.CreateTableAsync<FirmwareDb>().Wait();
        }

        public Task<List<EngineBleDb>> GetBtEngineDbsAsync()
        {
            return _database.Table<EngineBleDb>().ToListAsync();
        }

        /// <summary>
        /// All three values must match. If nothing matches the result is null, and if several rows
        /// match the first one is returned.
        /// </summary>
        public async Task<EngineBleDb> GetBtEngineDbByClassFamilyTypeAsync(int engineClass, int family, string ident)
        {
            return await _database.Table<EngineBleDb>()
                .Where(e => e.EngineClass == engineClass && e.ProductFamily == family && e.BLE_HexId == ident)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Uses the ApiEngine's class, family and hex id as the key. The returned row comes from a
        /// fresh read, so if the write threw, it is the earlier row or null.
        /// </summary>
        public async Task<EngineBleDb> AddOrUpdateBtEngineCapAsync(Shared.Models.ApiEngine a, string base64String)
        {
            try
            {
                var engine = await GetBtEngineDbByClassFamilyTypeAsync(a.EngineClass, a.ProductFamily, a.BLE_HexId);
                if (engine != null)
                {
                    // The image is set before Update runs, and Update does not copy
                    // ImageBase64String, so the new image is kept.
                    engine.ImageBase64String = base64String;
                    engine.RoadNumber = engine.RoadNumber?.Trim();
                    await _database.UpdateAsync(DatabaseUtils.Update(engine, a));
                }
                else
                {
                    var add = DatabaseUtils.GetEngineDb(a);
                    add.ImageBase64String = base64String;
                    await _database.InsertAsync(add);
                }
            }
            catch (Exception)
            {
            }
            return await GetBtEngineDbByClassFamilyTypeAsync(a.EngineClass, a.ProductFamily, a.BLE_HexId);
        }

        public async Task<int> DeleteBtEngineDbAsync(EngineBleDb apiEngine)
        {
            return await _database.DeleteAsync(apiEngine);
        }

        /// <summary>
        /// Any exception ends the loop quietly and leaves the remaining rows in place.
        /// </summary>
        public async Task DeleteAllBTEnginesAsync()
        {
            try
            {
                var c = await GetBtEngineDbsAsync();
                if (c.Count > 0)
                {
                    foreach (var e in c)
                    {
                        await DeleteBtEngineDbAsync(e);
                    }
                }
            }
            catch
            {
            }
        }

        public async Task<List<ImageRecordDb>> GetImageDbsAsync()
        {
            return await _database.Table<ImageRecordDb>().ToListAsync();
        }

        public async Task<ImageRecordDb> GetImageRecordDbAsync(int id)
        {
            return await _database.Table<ImageRecordDb>().Where(i => i.Id == id).FirstOrDefaultAsync();
        }

        public async Task<ImageRecordDb> GetImageRecordDbByPmidAsync(int pmid, LegacyEquipment equip)
        {
            // The pmid > 0 test makes a zero or negative pmid match nothing, so the result is
            // null. The TMCC lookup below handles idAddress the same way.
            return await _database.Table<ImageRecordDb>().Where(e => e.EngPmId == pmid && pmid > 0 && e.LegacyEquipment == equip).FirstOrDefaultAsync();
        }

        public async Task<ImageRecordDb> GetImageRecordDbByTmccIdAsync(int idAddress, LegacyEquipment equip)
        {
            return await _database.Table<ImageRecordDb>().Where(e => e.TmccId == idAddress && idAddress > 0 && e.LegacyEquipment == equip).FirstOrDefaultAsync();
        }

        public async Task<ImageRecordDb> AddOrUpdateImageRecordDbAsync(ImageRecordDb rec)
        {
            try
            {
                ImageRecordDb i = null;
                // PMID takes priority over TMCC id. When both are zero, i stays null and rec is
                // always inserted as a new row.
                if (rec.EngPmId > 0)
                {
                    i = await GetImageRecordDbByPmidAsync(rec.EngPmId, rec.LegacyEquipment);
                }
                else if (rec.TmccId > 0)
                {
                    i = await GetImageRecordDbByTmccIdAsync(rec.TmccId, rec.LegacyEquipment);
                }
                if (i != null)
                {
                    i.ImageUrl = rec.ImageUrl;
                    i.ImageBase64String = rec.ImageBase64String;
                    i.ImageType = rec.ImageType;
                    await _database.UpdateAsync(i);
                }
                else
                {
                    await _database.InsertAsync(rec);
                }
            }
            catch (Exception)
            {
            }
            // Reads back with the same key priority as the lookup above. If both ids are zero, the
            // TMCC lookup with 0 returns null even though a row was just inserted.
            return rec.EngPmId > 0
                ? await GetImageRecordDbByPmidAsync(rec.EngPmId, rec.LegacyEquipment)
                : await GetImageRecordDbByTmccIdAsync(rec.TmccId, rec.LegacyEquipment);
        }

        public async Task<int> DeleteImageRecordDbAsync(ImageRecordDb rec)
        {
            return await _database.DeleteAsync(rec);
        }

        /// <summary>
        /// Deletes the image only when its type is Custom, so other image types for the same id are
        /// kept. PMID is checked first, and a positive pmid means idAddress is ignored.
        /// </summary>
        public async Task DeleteCustomImageAsync(int pmid, int idAddress, LegacyEquipment equip)
        {
            try
            {
                if (pmid > 0)
                {
                    var image = await GetImageRecordDbByPmidAsync(pmid, equip);
                    if (image != null && image.ImageType == ImageTypeEnum.Custom)
                    {
                        await DeleteImageRecordDbAsync(image);
                    }
                }
                else if (idAddress > 0)
                {
                    var image = await GetImageRecordDbByTmccIdAsync(idAddress, equip);
                    if (image != null && image.ImageType == ImageTypeEnum.Custom)
                    {
                        await DeleteImageRecordDbAsync(image);
                    }
                }
            }
            catch
            {
            }
        }
        public async Task DeleteAllCustomImagesAsync()
        {
            try
            {
                // The Custom filter runs in the query, so non-custom rows are never loaded.
                var c = await _database.Table<ImageRecordDb>().Where(r => r.ImageType == ImageTypeEnum.Custom).ToListAsync();
                if (c != null && c.Count > 0)
                {
                    foreach (var image in c)
                    {
                        await DeleteImageRecordDbAsync(image);
                    }
                }
            }
            catch
            {
            }
        }

        public async Task DeleteAllImagesAsync()
        {
            try
            {
                // Loads every image row regardless of type or equipment, then deletes them one by
                // one.
                var c = await _database.Table<ImageRecordDb>().ToListAsync();
                if (c != null && c.Count > 0)
                {
                    foreach (var image in c)
                    {
                        await DeleteImageRecordDbAsync(image);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns whichever row the table yields first, with no ordering applied, or null when the
        /// table is empty.
        /// </summary>
        public async Task<FirmwareDb> GetCurrentFirmwareAsync()
        {
            return await _database.Table<FirmwareDb>().FirstOrDefaultAsync();
        }
        public async Task<int> SaveFirmwareAsync(FirmwareDb firmware)
        {
            // An Id of 0 means the record was never inserted. A nonzero Id updates the row with
            // that primary key instead of adding a row.
            if (firmware.Id != 0)
            {
                return await _database.UpdateAsync(firmware);
            }

            return await _database.InsertAsync(firmware);
        }

        public async Task<int> DeleteFirmwareAsync(FirmwareDb firmware)
        {
            return await _database.DeleteAsync(firmware);
        }
    }
}
