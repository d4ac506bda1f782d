/*
 * Two address rows for the old UI set inherited AddressLayoutOldUi properties in their
 * constructors, and both use the same solid icon glyph at size 10. The From row uses the primary
 * color and Strings.AddressLoadding, while the To row uses the second color and
 * Strings.BookSelectedAddressToBtn.
 */
using Shared.Core.Resources;
using Shared.Core.Resources;
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using FontFamilyCore = Shared.Business.Resources.FontFamilyCore;
using Strings = Shared.Business.Resources.Strings;
namespace Shared.Business.Form.OldUi
{
    public class FromAddressLayoutOldUi : AddressLayoutOldUi
    {
        public FromAddressLayoutOldUi()
        {
            IconName = "\uF192";
            IconFontFamily = FontFamilyCore.FontAwesome5Solid;
            IconColor = Colors.Primary;

            IsVisibleRight = true;
            Text = Strings.AddressLoadding;
            IconSize = 10d;
            RightIcon = "\uF002";
            RightIconColor = Colors.Primary;
        }
    }

    public class ToAddressLayoutOldUi : AddressLayoutOldUi
    {
        /// <summary>
        /// IsVisibleRight is not set here, so the right icon's visibility is left to the base class
        /// default.
        /// </summary>
        public ToAddressLayoutOldUi()
        {
            IconName = "\uF192";
            IconFontFamily = FontFamilyCore.FontAwesome5Solid;
            IconColor = Colors.Second;

            Text = Strings.BookSelectedAddressToBtn;
            IconSize = 10d;
            RightIcon = "\uF00D";
            RightIconColor = Colors.Second;
        }
    }
}
