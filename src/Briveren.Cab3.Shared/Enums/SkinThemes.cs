/*
 * Selectable skin themes; each one except NoSkinTheme carries a matching Description attribute.
 */
using System.ComponentModel;

namespace Briveren.Cab3.Shared.Enums
{
    public enum SkinThemes
    {
        [Description("Normal")]
        Normal,

        [Description("Christmas")]
        Christmas,

        [Description("PolarExpress")]
        PolarExpress,

        NoSkinTheme,

    }
}
