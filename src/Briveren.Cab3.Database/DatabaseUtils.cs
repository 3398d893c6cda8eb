/*
 * Converts the shared ApiEngine model into stored EngineBleDb rows and builds a text key for a
 * stored engine. GetEngineDb and Update copy the same list of fields. Neither one touches Id or
 * ImageBase64String, so the caller sets the image separately and an updated row keeps its primary
 * key.
 */
using Briveren.Cab3.Database.Models;
using Briveren.Cab3.Shared.Models;

namespace Briveren.Cab3.Database
{
    public static class DatabaseUtils
    {
        /// <summary>
        /// Builds a new row that has not been inserted yet. Id stays at its default so the database
        /// assigns it on insert, and ImageBase64String stays null until the caller fills it.
        /// </summary>
        public static EngineBleDb GetEngineDb(ApiEngine a)
        {
            return new EngineBleDb()
            {
                SkuNumber = a.SkuNumber,
                BLE_DecId = a.BLE_DecId,
                BLE_HexId = a.BLE_HexId,
                ProductFamily = a.ProductFamily,
                EngineClass = a.EngineClass,
                EngineType = a.EngineType,
                Description = a.Description,
                RoadName = a.RoadName,
                RoadNumber = a.RoadNumber,
                Gauge = a.Gauge,
                PMID = a.PMID,
                Smoke = a.Smoke,
                HasOnBoardSound = a.HasOnBoardSound,
                AppSoundFilesAvailable = a.AppSoundFilesAvailable,
                BLE_StreamingSoundsSupported = a.BLE_StreamingSoundsSupported,
                AppControlledLight = a.AppControlledLight,
                FrontCoupler = a.FrontCoupler,
                RearCoupler = a.RearCoupler,
                Sound = a.Sound,
                MasterVolume = a.MasterVolume,
                CustomSound = a.CustomSound,
                UndefinedBit = a.UndefinedBit,
                ImageUrl = a.ImageUrl
            };
        }

        /// <summary>
        /// Writes every copied field into the given instance and returns that same object. Because
        /// Id is left alone, passing the result to UpdateAsync rewrites the existing row rather
        /// than adding one.
        /// </summary>
        public static EngineBleDb Update(EngineBleDb e, ApiEngine a)
        {
            e.SkuNumber = a.SkuNumber;
            e.BLE_DecId = a.BLE_DecId;
            e.BLE_HexId = a.BLE_HexId;
            e.ProductFamily = a.ProductFamily;
            e.EngineClass = a.EngineClass;
            e.EngineType = a.EngineType;
            e.Description = a.Description;
            e.RoadName = a.RoadName;
            e.RoadNumber = a.RoadNumber;
            e.Gauge = a.Gauge;
            e.PMID = a.PMID;
            e.Smoke = a.Smoke;
            e.HasOnBoardSound = a.HasOnBoardSound;
            e.AppSoundFilesAvailable = a.AppSoundFilesAvailable;
            e.BLE_StreamingSoundsSupported = a.BLE_StreamingSoundsSupported;
            e.AppControlledLight = a.AppControlledLight;
            e.FrontCoupler = a.FrontCoupler;
            e.RearCoupler = a.RearCoupler;
            e.Sound = a.Sound;
            e.MasterVolume = a.MasterVolume;
            e.CustomSound = a.CustomSound;
            e.UndefinedBit = a.UndefinedBit;
            e.ImageUrl = a.ImageUrl;
            return e;
        }

        /// <summary>
        /// The X format prints the two integers as uppercase hex, while BLE_HexId is used as
        /// stored; for example class 10, family 255 and hex id "A1B2" give "A-FF-A1B2". These are
        /// the same three fields that EngineLocalDatabase uses to look up an engine row.
        /// </summary>
        public static string GetEngineIdentifier(EngineBleDb e)
        {
            return $"{e.EngineClass:X}-{e.ProductFamily:X}-{e.BLE_HexId}";
        } 
    }
}
