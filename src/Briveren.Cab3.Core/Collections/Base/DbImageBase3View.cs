/*
 * Bindable image record: the toolkit generates a change-notifying public property for each field,
 * so imageType becomes ImageType, holding Default or Custom.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace Briveren.Cab3.Core
{
    public partial class DbImageBase3View : ObservableObject
    {

        [ObservableProperty]
        int id;

        [ObservableProperty]
        int engPmId;

        [ObservableProperty]
        int tmccId;

        [ObservableProperty]
        ImageTypeEnum imageType;

        [ObservableProperty]
        double imageSizeKb;

        [ObservableProperty]
        string equipment;

        [ObservableProperty]
        string imageUrl;

        [ObservableProperty]
        byte [ ] imageByteArray;
    }
}
