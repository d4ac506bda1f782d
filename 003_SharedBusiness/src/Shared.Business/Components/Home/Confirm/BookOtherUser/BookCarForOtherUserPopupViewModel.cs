using System;
using Shared.Core.MVVM;
using Shared.Core.Widget;

namespace Shared.Business.Components.Home.Confirm.BookOtherUser
{
    /// <summary>
    /// Asks whether the booking is for another person (the pick-up is far from the user)
    /// </summary>
    public class BookCarForOtherUserPopupViewModel : ViewModel
    {
        public Action AcceptCallback { get; set; }

        public DelegateCommand AcceptCommand { get; }

        public DelegateCommand DismissCommand { get; }

        public BookCarForOtherUserPopupViewModel()
        {
            AcceptCommand = new DelegateCommand(AcceptExecute, 500);
            DismissCommand = new DelegateCommand(() => { LfPopupPage.DismissAsync(); }, 500);
        }

        private async void AcceptExecute()
        {
            await LfPopupPage.DismissAsync();
            AcceptCallback?.Invoke();
        }
    }
}
