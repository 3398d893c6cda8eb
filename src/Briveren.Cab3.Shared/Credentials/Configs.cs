/*
 * Application-wide settings live here as static properties shared by every caller in the process.
 * The ones with setters start at the defaults shown and can be changed at run time. The
 * getter-only flags keep their initial values, so changing one means editing its initializer.
 */
using Briveren.Cab3.Shared.Enums;

namespace Briveren.Cab3.Shared.Credentials
{
    public static class Configs
    {
        public static int NumberOfLoadFailures { get; set; } = 0;
        public static bool IsInDebugMode { get; set; } = false;
        public static bool DisplayRxandTxCommands { get; } = false;
        public static bool DisplayRxandTxPdiIdleCommands { get; } = false;
        public static bool DisplayRxandTxCommandsInDeviceLog { get; } = false;
        public static bool DoImageUpdateInMainViewModel { get; } = true;
        public static bool ShowExtraDataOnLegMainPage { get; set; } = false;
        public static bool EnableDatabaseViewOptions { get; set; } = false;
        public static SkinThemes SkinMode { get; set; } = SkinThemes.Normal;
        public static bool AllowChangingPmId { get; set; } = false;
        public static bool AllowChangingSkin { get; set; } = true;
        public static bool AllowExtraInfo { get; set; } = false;


    }
}
