namespace Briveren.Cab3.Shared.Credentials
{
    //version format is like:  1.0.1 (major.minor.revision)

    public static class AppVersion
    {
        /// <summary>
        /// Revision is zero-padded to three digits; held as a string so the padding survives.
        /// </summary>
        public static string Version { get; set; } = "1.1.047";
    }
}
