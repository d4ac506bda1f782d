/*
 * Declares one private Xamarin.Forms colour field that the view model's other partial parts can
 * use.
 */
using Xamarin.Forms;

namespace Shared.Business.Components.MemberCard
{
    public partial class WalletRechargePageViewModel
    {
        private Color _inputMoneyBorder;
    }
}
