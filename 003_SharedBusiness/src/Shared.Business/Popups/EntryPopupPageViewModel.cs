/*
 * View model for a popup with a single text entry. The view binds Password, SubTitle, the
 * clear-button flag VisibilityDelete, focus and three commands. Clearing resets the text,
 * dismissing only closes the popup, and accepting closes it and passes the entered text to
 * Callback.
 */
using Shared.Core.MVVM;
using Shared.Core.Widget;
using System;

namespace Shared.Business.Popups
{
    public class EntryPopupPageViewModel : ViewModel
    {
		#region == PROPERTIES ==
		private bool _visibilityDelete;
        public bool VisibilityDelete
        {
            get => _visibilityDelete;
            set => SetProperty(ref _visibilityDelete, value, "VisibilityDelete");
        }

        private string _password;
        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value, "Password");
        }

        private bool _isFocused;
        public bool IsFocused
        {
            get => _isFocused;
            set => SetProperty(ref _isFocused, value, "IsFocused");
        }

        private string _subTitle;
        public string SubTitle
        {
            get => _subTitle;
            set => SetProperty(ref _subTitle, value, "SubTitle");
        }


		#endregion

		#region == COMMAND ==

		public DelegateCommand ClearTextCommand { get; set; }

        public DelegateCommand DismissCommand { get; set; }

        public DelegateCommand AcceptCommand { get; set; }
        #endregion

		public Action<string> Callback { get; set; }

        public EntryPopupPageViewModel()
        {
			// The clear button starts hidden. In this class it is only ever set to false, here and
			// when clearing.
			VisibilityDelete = false;

			// Clearing sets Password to an empty string rather than null, and it hides the clear
			// button again.
			ClearTextCommand = new DelegateCommand(() => {
                Password = "";
                VisibilityDelete = false;
            }, 500);
			DismissCommand = new DelegateCommand(()=> LfPopupPage.DismissAsync(), 500);
            AcceptCommand = new DelegateCommand(AcceptExecute, 500);
        }

		public override void OnCreateView()
		{
			base.OnCreateView();
			// Focus is raised only after the base view creation has run, so a binding on IsFocused
			// sees true once the view exists.
			IsFocused = true;
            
		}

		/// <summary>
		/// The dismissal is started but not awaited, so Callback receives the current Password
		/// right away. A null Callback is skipped.
		/// </summary>
		private void AcceptExecute()
		{
            LfPopupPage.DismissAsync();
            Callback?.Invoke(Password);
        }
	}
}
