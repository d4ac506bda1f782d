/*
 * Configures an AddressLayout for the destination address: its icon, label text and a right-hand
 * icon, both icons tinted with Colors.Second and the main icon sized 10.
 */
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using FontFamilyCore = Shared.Business.Resources.FontFamilyCore;
using Strings = Shared.Business.Resources.Strings;
using Shared.Core.Resources;

namespace Shared.Business.Form
{
    public class ToAddressLayout : AddressLayout
    {
        public ToAddressLayout()
        {
            IconName = "\uF192";
            IconFontFamily = FontFamilyCore.FontAwesome5Solid;
            IconColor = Colors.Second;
            Text = Strings.BookSelectedAddressToBtn;
            IconSize = 10;
            RightIcon = "\uF00D";
            RightIconColor = Colors.Second;
        }
    }
}
