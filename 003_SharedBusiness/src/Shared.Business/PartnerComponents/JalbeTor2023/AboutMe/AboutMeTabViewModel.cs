/*
 * Backs an account tab that shows the signed-in user's display name, avatar and a capped
 * notification badge, and offers commands that open support, feedback, about, notification,
 * account-detail and terms pages. All state comes from SessionStore, and the appear, reload and
 * update hooks each rerun the same refresh, so the tab re-reads the session whenever any of them
 * fires. Commands and the language selector are created once in the constructor and navigate
 * through PageMap.
 */
using Shared.Business.Components.Support;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Languages;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.JalbeTor2023.Notify;
using Shared.Business.Resources;
using Images = Shared.Business.Resources.Images;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Connect;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor2023.AboutMe
{
    public class AboutMeTabViewModel : ViewModel, ITabItem, ITabReload, ITabUpdate, ITabAppear
    {
		private string _userName;

		public string UserName
		{
			get { return _userName; }
			set { SetProperty(ref _userName, value, () => UserName); }
		}

		private ImageSource _linkAvatar;

		public ImageSource LinkAvatar
		{
			get { return _linkAvatar; }
			set { SetProperty(ref _linkAvatar, value, () => LinkAvatar); }
		}

		private LanguageViewModel _language;

		public LanguageViewModel Language
		{
			get { return _language; }
			set { SetProperty(ref _language, value, () => Language); }
		}

		public DelegateCommand SupportCommand { get; set; }
		public DelegateCommand FeedbackCommand { get; set; }
		public DelegateCommand AccountInfoTapCommand { get; set; }
		public DelegateCommand NotificationPageCommand { get; set; }

		private bool _notifyNumberVisible;

		public bool NotifyNumberVisible
		{
			get { return _notifyNumberVisible; }
			set { SetProperty(ref _notifyNumberVisible, value, () => NotifyNumberVisible); }
		}

		private string _notifyNumber;

		public string NotifyNumber
		{
			get { return _notifyNumber; }
			set { SetProperty(ref _notifyNumber, value, () => NotifyNumber); }
		}

		public DelegateCommand OpenPolicyCommand { get; set; }
		public DelegateCommand OpenAboutUsCommand { get; set; }

		public AboutMeTabViewModel()
		{
			SupportCommand = new DelegateCommand(SupportExecute, 500L);
			OpenPolicyCommand = new DelegateCommand(OpenPolicyExecute, 500L);
			OpenAboutUsCommand = new DelegateCommand(OpenAboutUsExecute, 500L);
			FeedbackCommand = new DelegateCommand(FeedbackExecute, 500L);
			AccountInfoTapCommand = new DelegateCommand(AccountInfoTapExecute, 500L);
			NotificationPageCommand = new DelegateCommand(NotificationPageExecute, 500L);
			// The language selector starts from the active language and opens
			// LanguageListPopup.Show when the user picks another.
			Language = new LanguageViewModel(LanguageManager.Active, LanguageListPopup.Show);
		}

		private void OpenAboutUsExecute()
		{
			PageMap.Next(new AboutPage());
		}

		private void NotificationPageExecute()
		{
			PageMap.Next(new NotifyJALBETORPage());
		}

		private void FeedbackExecute()
		{
			PageMap.Next(new FeedBackPage());
		}

		private void SupportExecute()
		{
			PageMap.Next(new SupportPage());
		}

		private static void AccountInfoTapExecute()
		{
			PageMap.NavigationNextPage.ShowAccountDetailPage();
		}

		private static void OpenPolicyExecute()
		{
			UrlConfig urlConfig = ConfigParam.GetUrlConfig();
			// A configured terms URL wins; if it is null, empty or whitespace, the system template
			// is formatted with NetStore.Current.Admin instead.
			string termPolicyUrl = !string.IsNullOrWhiteSpace(urlConfig.TermAndPolicyUrl)
									? urlConfig.TermAndPolicyUrl
									: ConfigSystem.TermOfUserUrl.Formats(NetStore.Current.Admin);
			// The same localized text serves as both the web view's title and header.
			string title = Strings.TermAndPolicy;
			var pageParam = new WebViewPageParams
			{
				Title = title,
				Header = title,
				WebUrl = termPolicyUrl
			};

			PageMap.ShowWebView(pageParam);
		}

		protected void UpdateFullNameAndNotifyNumber()
		{
			// Falls back to the phone number only when the name is null or empty, so a
			// whitespace-only name is still shown as the name.
			UserName = string.IsNullOrEmpty(SessionStore.User.Name) ? SessionStore.User.Phone : SessionStore.User.Name;
			// The avatar is assigned only inside the callback, from the base64 profile image, with
			// Images.IcUserMenu passed in as well.
			RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64, imageSource =>
			{
				LinkAvatar = imageSource;
			}, Images.IcUserMenu);

			// Badge rules: zero or negative clears and hides it, 1 to 9 shows the digit (4 gives
			// "4"), anything larger is capped (12 gives "9+").
			var number = SessionStore.Current.NotificationNumber;
            if (number <= 0)
            {
				NotifyNumber = string.Empty;
				NotifyNumberVisible = false;
            }
            else
            {
				NotifyNumberVisible = true;
				if (number > 9)
				{
					NotifyNumber = "9+";
                }
                else
                {
					NotifyNumber = number.ToString();
                }
            }
		}

		public void OnTabAppearView()
        {
			UpdateFullNameAndNotifyNumber();
        }

		/// <summary>
		/// Nothing is held while the tab is visible, so disappearing needs no cleanup.
		/// </summary>
		public void OnTabDisappearView()
        {
        }

		/// <summary>
		/// Reload and update do the same full refresh as appearing.
		/// </summary>
		public void OnTabReload()
		{
			UpdateFullNameAndNotifyNumber();
		}

		public void OnTabUpdate()
		{
            UpdateFullNameAndNotifyNumber();
        }

    }
}
