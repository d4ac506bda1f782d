using Shared.Business.Components.MemberCard;
using Shared.Core.MVVM;
using Shared.Core.Widget;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
    /// <summary>
    /// View model of WalletNotEnoughPopup: the recharge button closes the popup and opens the wallet recharge page.
    /// </summary>
    public class WalletNotEnoughViewModel : ViewModel
    {
        public WalletNotEnoughViewModel()
        {
            AcceptCommand = new DelegateCommand(async () =>
            {
                await LfPopupPage.DismissAsync();
                PageMap.Next(new WalletRechargePage());
            }, 500);
        }

        public DelegateCommand AcceptCommand { get; }
    }
}
