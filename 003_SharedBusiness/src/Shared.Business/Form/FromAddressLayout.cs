/*
 * Presets an AddressLayout with a small primary-coloured solid icon, a primary right-hand icon,
 * and the loading text as its starting Text.
 */
using Shared.Business.Resources;

namespace Shared.Business.Form
{
    /// <summary>
    /// The pick-up address line.
    /// </summary>
    public class FromAddressLayout : AddressLayout
    {
        public FromAddressLayout()
        {
            IconName = "\uF192";
            IconFontFamily = FontFamilyCore.FontAwesome5Solid;
            IconColor = Colors.Primary;
            Text = Strings.AddressLoadding;
            IconSize = 10;
            RightIcon = "\uF002";
            RightIconColor = Colors.Primary;
        }
    }
}
