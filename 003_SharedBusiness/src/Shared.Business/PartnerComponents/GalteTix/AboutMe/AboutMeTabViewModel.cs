/*
 * Drives a profile tab that shows the signed-in user's name, avatar, member QR code, bonus points
 * and a rank-based gradient, and routes taps to other pages. The constructor builds every command
 * with the same 500L argument, fills the name and avatar from SessionStore, and subscribes to
 * "AccountUserInfo" messages from AccountDetailViewModel so they refresh later. Card data is not
 * loaded in the constructor; it is loaded only when the tab host calls OnTabReload or OnTabUpdate.
 * Both run UpdateData, which fetches the card and then sets the warning flag, QR source, points
 * and gradient in that order.
 */
using Shared.Business.Components.Account;
using Shared.Business.Components.Promotion;
using Shared.Business.Components.Support;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Languages;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.GalteTix.Wallet;
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using Images = Shared.Business.Resources.Images;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.AboutMe
{
	public class AboutMeTabViewModel : ViewModel, ITabItem, ITabReload, ITabUpdate, ITabAppear
	{
		private ImageViewModel _qrCodeUrl;
		private string _userName;
		private ImageSource _linkAvatar;
		private LanguageViewModel _language;
		private int _bonusPoints;

		private GradientViewModel _gradient;
		public ImageViewModel QrCodeUrl
		{
			get => _qrCodeUrl;
			set => SetProperty(ref _qrCodeUrl, value);
		}

		public int BonusPoints
		{
			get => _bonusPoints;
			set => SetProperty(ref _bonusPoints, value);
		}
		public GradientViewModel Gradient
		{
			get => _gradient;
			set => SetProperty(ref _gradient, value);
		}
		public string UserName
		{
			get => _userName;
			set => SetProperty(ref _userName, value);
		}

		public ImageSource LinkAvatar
		{
			get => _linkAvatar;
			set => SetProperty(ref _linkAvatar, value);
		}

		public LanguageViewModel Language
		{
			get => _language;
			set => SetProperty(ref _language, value);
		}

		public DelegateCommand SupportCommand { get; set; }
		public DelegateCommand FeedbackCommand { get; set; }
		public DelegateCommand PromotionCommand { get; set; }
		public DelegateCommand MembershipPerkCommand { get; set; }

		public DelegateCommand AccountInfoTapCommand { get; set; }
		public DelegateCommand OpenPolicyCommand { get; set; }

		private bool _isWarningShow;
		public bool IsWarningShow
		{
			get => _isWarningShow;
			set => SetProperty(ref _isWarningShow, value);
		}

		public AboutMeTabViewModel()
		{
			SupportCommand = new DelegateCommand(SupportExecute, 500L);
			OpenPolicyCommand = new DelegateCommand(OpenPolicyExecute, 500L);
			FeedbackCommand = new DelegateCommand(FeedbackExecute, 500L);
			PromotionCommand = new DelegateCommand(PromotionExecute, 500L);
			MembershipPerkCommand = new DelegateCommand(MembershipPerkExecute, 500L);
			AccountInfoTapCommand = new DelegateCommand(AccountInfoTapExecute, 500L);
			Language = new LanguageViewModel(LanguageManager.Active, LanguageListPopup.Show);
			// The tap handler reads QrCodeUrl.Source at tap time. It does nothing until UpdateData
			// has stored a QR code, and afterwards it opens the zoom popup with the latest source.
			QrCodeUrl = new ImageViewModel(async () =>
			{
				if (QrCodeUrl.Source == null)
					return;
				await LfPopupPage.Show(new ZoomQrPopup(QrCodeUrl.Source));
			}, 500L);

			UpdateFullName();
			// The User payload is ignored and UpdateFullName re-reads SessionStore. The session
			// user must therefore already hold the new values when the message arrives.
			MessagingCenter.Subscribe<AccountDetailViewModel, User>(this, "AccountUserInfo",
				(sender, value) =>
				{
					UpdateFullName();
				}, null);
		}
		private void PromotionExecute()
		{
			PageMap.Next(new PromotionCodePage());
		}

		private void MembershipPerkExecute()
		{
			PageMap.Next(new MembershipPerkPage());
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
			var config = ConfigParam.GetUrlConfig();
			// A configured TermAndPolicyUrl wins. When it is null, empty or whitespace, the system
			// terms URL is formatted with NetStore.Current.Admin instead.
			var url = !string.IsNullOrWhiteSpace(config.TermAndPolicyUrl) ? config.TermAndPolicyUrl :
				ConfigSystem.TermOfUserUrl.Formats(NetStore.Current.Admin);
			PageMap.ShowWebView(new WebViewPageParams
			{
				Title = Strings.TermAndPolicy,
				Header = Strings.TermAndPolicy,
				WebUrl = url
			});
		}

		/// <summary>
		/// Because this is async void, OnTabReload and OnTabUpdate return before the card arrives,
		/// and the bound properties change later when the request completes.
		/// </summary>
		private async void UpdateData()
		{
			var memberResponse = await GetMemberCard();
			// If the request did not complete, GetMemberCard hands back an empty response with a
			// null CardDetail. In that case the QR source becomes null, the points become 0, and
			// the switch below falls to the default Bronze gradient.
			IsWarningShow = memberResponse.Status == CardPaymentStatus.RegistrationSubscription;
			QrCodeUrl.Source = memberResponse.CardDetail?.QRCode;
			BonusPoints = memberResponse.CardDetail?.BonusPoint ?? 0;
			// When Utils.IsDebug() returns true, a missing card detail is created and the rank is
			// forced to Bronze. The Bronze gradient then shows whatever rank the server returned.
			if (Utils.IsDebug())
            {
				memberResponse.CardDetail ??= new MemberCardV2Model();
				memberResponse.CardDetail.MemberRankEnum = MemberRankEnum.Bronze;
            }
			// A null CardDetail makes this switch value null, which lands in the default branch
			// together with None and Bronze.
			switch (memberResponse.CardDetail?.MemberRankEnum)
			{
				case MemberRankEnum.Gold:
					Gradient = new GradientViewModel
					{
						FirstColor = Color.DarkGoldenrod,
						MiddleColor = Color.White,
						LastColor = Color.Goldenrod,
						MiddleOffset = 0.7,
						TextColor = Colors.White,
						TextDisplay = Strings.Gold,
						IconColor = Color.PaleGoldenrod
					};
					break;
				case MemberRankEnum.Silver:
					Gradient = new GradientViewModel
					{
						FirstColor = Color.White,
						MiddleColor = Color.DarkGray,
						LastColor = Color.White,
						MiddleOffset = 0.5,
						TextColor = Colors.TextColorDark,
						TextDisplay = Strings.Silver,
						IconColor = Color.LightSlateGray
					};
					break;
				case MemberRankEnum.None:
				case MemberRankEnum.Bronze:
				default:
					Gradient = new GradientViewModel
					{
						FirstColor = Color.FromHex("#d7c797"),
						MiddleColor = Color.White,
						LastColor = Color.FromHex("#d7c797"),
						MiddleOffset = 0.5,
						TextColor = Color.LightSlateGray,
						TextDisplay = Strings.Bronze,
						IconColor = Color.LightSlateGray
					};
					break;
			}
		}

		protected void UpdateFullName()
		{
			// A user with Name "" and Phone "0901" shows "0901"; a non-empty Name always takes
			// precedence.
			UserName = string.IsNullOrEmpty(SessionStore.User.Name) ? SessionStore.User.Phone : SessionStore.User.Name;
			// LinkAvatar is assigned inside the callback, and Images.IcUserMenu is passed
			// alongside the base64 data.
			RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64,
				imageSource => { LinkAvatar = imageSource; }, Images.IcUserMenu);
		}

		/// <summary>
		/// The response starts as a fresh empty instance. The error callback is empty, so the
		/// caller gets that instance unless OnComplete replaces it with the server result.
		/// </summary>
		private static async Task<MemberCardV2Response> GetMemberCard()
		{
			var response = new MemberCardV2Response();

			var requset = new MemberCardV2Request
			{
				Mobile = SessionStore.User.Phone,
				Password = SessionStore.User.Password,
			};

			await new GetCardDetailV2Controller().OnSubscribe(requset).OnError((i, res) =>
			{
			}).OnComplete(res => response = res);
			return response;
		}

		/// <summary>
		/// Appearing and disappearing do not refresh anything; only reload and update fetch card
		/// data.
		/// </summary>
		public void OnTabAppearView()
		{

		}

		public void OnTabDisappearView()
		{

		}

		public void OnTabReload()
		{
			UpdateData();
		}

		public void OnTabUpdate()
		{
			UpdateData();
		}

	}
	public partial class GradientViewModel
	{
		public double MiddleOffset { get; set; }
		public string TextDisplay { get; set; }
	}
}
