// Stand-in for Xamarin.Essentials, which is not served: only FileSystem.AppDataDirectory, which Briveren.Cab3.Database's local database uses.
using System;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        /// <summary>
        /// Uses the local application data folder, created if missing; Xamarin.Essentials gives the
        /// platform's app files folder instead.
        /// </summary>
        public static string AppDataDirectory => Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
    }
}
