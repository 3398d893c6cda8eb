// Stand-in for Mono.Android (Xamarin.Android's runtime), which is not served: only the member that Briveren.Cab3.Android's generated Resource class calls.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// Empty here, whereas Mono.Android's version runs the app's resource id update.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}
