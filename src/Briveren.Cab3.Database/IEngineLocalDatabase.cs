/*
 * Describes the local store in three groups: engine capability rows, image rows keyed by PMID or
 * TMCC id with an equipment kind, and firmware rows.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Briveren.Cab3.Core;
using Briveren.Cab3.Database.Models;
using Briveren.Cab3.Shared.Models;

namespace Briveren.Cab3.Database
{
	public interface IEngineLocalDatabase
	{
		Task<int> DeleteBtEngineDbAsync(EngineBleDb apiEngine);
		Task<EngineBleDb> GetBtEngineDbByClassFamilyTypeAsync(int engineClass, int family, string ident);
		/// <summary>
		/// Adds or replaces the engine with this class, family and hex id, stores the image text,
		/// and returns the row as read back afterwards.
		/// </summary>
		Task<EngineBleDb> AddOrUpdateBtEngineCapAsync(ApiEngine a, string base64String);
		Task<List<EngineBleDb>> GetBtEngineDbsAsync();
		Task DeleteAllBTEnginesAsync();

		Task<List<ImageRecordDb>> GetImageDbsAsync();
		Task<ImageRecordDb> GetImageRecordDbAsync(int id);
		Task<ImageRecordDb> GetImageRecordDbByPmidAsync(int pmid, LegacyEquipment equip);
		Task<ImageRecordDb> GetImageRecordDbByTmccIdAsync(int idAddress, LegacyEquipment equip);
		/// <summary>
		/// Updates the existing image that has the same PMID or TMCC id and equipment, or inserts
		/// rec, then returns the stored row.
		/// </summary>
		Task<ImageRecordDb> AddOrUpdateImageRecordDbAsync(ImageRecordDb rec);
		Task<int> DeleteImageRecordDbAsync(ImageRecordDb rec);
		Task DeleteCustomImageAsync(int pmid, int idAddress, LegacyEquipment equip);
		Task DeleteAllCustomImagesAsync();
		Task DeleteAllImagesAsync();
        Task<FirmwareDb> GetCurrentFirmwareAsync();
        Task<int> SaveFirmwareAsync(FirmwareDb firmware);
        Task<int> DeleteFirmwareAsync(FirmwareDb firmware);
    }
}
