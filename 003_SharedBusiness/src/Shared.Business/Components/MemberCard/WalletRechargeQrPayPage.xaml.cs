/*
 * Shows a page that passes a number and two strings from its caller to its view model, and writes
 * debug log lines when a cached image starts and continues downloading.
 */
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Widget;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletRechargeQrPayPage : LfContentPage
    {
        public WalletRechargeQrPayPage(Tuple<double, string, string> tuple)
        {
            InitializeComponent();

            // After the XAML has loaded, the tuple passes unchanged to the binding context, read
            // as a WalletRechargeQrPayPageViewModel.
            BindingContext.CastObject<WalletRechargeQrPayPageViewModel>().Update(tuple);
        }

        void CachedImage_OnDownloadStarted(object sender, FFImageLoading.Forms.CachedImageEvents.DownloadStartedEventArgs e)
        {
            Logger.Debug("CachedImage_OnDownloadStarted =>>>>>>>>>>>>>>>>>>>");
        }

        void CachedImage_OnDownloadProgress(object sender, FFImageLoading.Forms.CachedImageEvents.DownloadProgressEventArgs e)
        {
            // Only logs a fixed message; the progress details in e are not read.
            Logger.Debug("CachedImage_OnDownloadProgress =>>>>>>>>>>>>>>>>>>>");
        }
    }
}
