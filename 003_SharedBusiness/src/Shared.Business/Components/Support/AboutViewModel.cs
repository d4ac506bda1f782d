/*
 * Backs an About screen. The constructor creates the rating, sharing and developer commands. It
 * fills the display text from string resources, app info and stores: version, slogan, app name,
 * sharing lines and QR code address. It also builds optional sub-header and sub-footer labels. The
 * share action and the QR code both use the address built from ConfigSystem.HomeStore and
 * SessionStore.Net.Admin.
 */
using System;
using System.Collections.ObjectModel;
using Shared.Business.Resources;
using Shared.Core.Dependency;
using Shared.Core.MVVM;
using Shared.Core.Extender;
using Shared.Core;
using Syncfusion.DataSource.Extensions;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Shared.Business.Storage;

namespace Shared.Business.Components.Support
{
    public class AboutViewModel : ViewModel
    {
        #region Property

        public string AppVersion { get; set; }
        public string SloganName { get; set; }
        public string AppName { get; set; }
        public string QrCodeUrl { get; set; }

        #endregion

        #region Command

        public DelegateCommand SendRatingCommand { get; set; }
        public DelegateCommand SendSharingCommand { get; set; }
        public DelegateCommand DeveloperCommand { get; set; }

        #endregion

        public AboutViewModel()
        {
            SendRatingCommand = new DelegateCommand(SendRatingExecute, 500);
            SendSharingCommand = new DelegateCommand(SendSharingExecute, 500);

            GenerateSharingItemItemInfo();

            DeveloperCommand = new DelegateCommand(DeveloperExecute, 500);


            var subHeader = Strings.AboutSubHeader;
            // The label shows only when the resource has non-whitespace text, so a null or blank
            // resource hides it.
            SubHeader = new LabelViewModel { Text = subHeader, IsVisible = !string.IsNullOrWhiteSpace(subHeader) };

            var subFooter = Strings.AboutSubFooter;
            SubFooter = new LabelViewModel() { Text = subFooter, IsVisible = !string.IsNullOrWhiteSpace(subFooter) };
        }

        #region Method

        public ObservableCollection<string> SharingItemList { get; set; }

        private void GenerateSharingItemItemInfo()
        {
            SharingItemList = Strings.AboutContentAll.ToObservableCollection();
            // The resource is a format string whose first placeholder receives the version
            // reported by Xamarin.Essentials AppInfo.
            AppVersion = string.Format(Strings.HelpAboutVersionApp, AppInfo.Version);
            SloganName = Strings.SloganName;
            AppName = CoreStore.Current.AppName;
            // The same home store address shared in SendSharingExecute is inserted into the QR
            // code URL format.
            QrCodeUrl = string.Format(ConfigSystem.QrCodeUrl, ConfigSystem.HomeStore.Formats(SessionStore.Net.Admin));
        }

        private void DeveloperExecute()
        {
            PageMap.ToDeveloper();
        }

        #endregion

        void SendRatingExecute()
        {
            NativeHelperService.OpenAppStore();
        }

        async void SendSharingExecute()
        {
            // Opens the platform share sheet with the share button caption as title and the home
            // store address as the shared URI.
            await Share.RequestAsync(new ShareTextRequest
            {
                Title = Strings.AboutBtnShare,
                Uri = ConfigSystem.HomeStore.Formats(SessionStore.Net.Admin),
            });
        }

        public LabelViewModel SubHeader { get; set; }
        public LabelViewModel SubFooter { get; set; }
    }
}
