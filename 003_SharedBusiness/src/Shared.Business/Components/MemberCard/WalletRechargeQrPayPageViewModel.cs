/*
 * Backs a page that shows a wallet-recharge QR code image and lets the user save it. Update fills
 * in the amount, image link and bill number. The results of loading the image arrive through
 * SuccessCommand and ErrorCommand, which keep the image info and, through IsVisibleLoadingError,
 * decide whether the save button shows. SavePhotoCommand captures and saves the page, hiding the
 * button while it runs and reporting the outcome in AlertSaveImage.
 */
using Shared.Core.Extender;
using Shared.Core.MVVM;
using System;
using Shared.Business.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;
using FFImageLoading.Forms;
using FFImageLoading.Work;
using Shared.Core.Dependency;
using Shared.Core.Log;
using Shared.Core.Utilities;
using FFImageLoading.Args;

namespace Shared.Business.Components.MemberCard
{
    public class WalletRechargeQrPayPageViewModel : ViewModel
    {
        private string _money;

        public string Money
        {
            get { return _money; }
            set { SetProperty(ref _money, value); }
        }

        private string _qrCodeLink;

        public string QrCodeLink
        {
            get { return _qrCodeLink; }
            set { SetProperty(ref _qrCodeLink, value); }
        }

        /// <summary>
        /// Starts as true so the loading indicator shows until FinishCommand clears it.
        /// </summary>
        private bool _isVisibleLoading = true;

        public string BillNumber { get; set; }

        public DelegateCommand FinishCommand { get; set; }

        public DelegateCommand ErrorCommand { get; set; }

        public DelegateCommand<object> SuccessCommand { get; set; }

        private bool _isVisibleLoadingError;

        public DelegateCommand SavePhotoCommand { get; set; }

        public bool IsVisibleLoading
        {
            get { return _isVisibleLoading; }
            set { SetProperty(ref _isVisibleLoading, value); }
        }

        public bool IsVisibleLoadingError
        {
            get { return _isVisibleLoadingError; }
            // Also sets the save button to the opposite value: an image error hides the button and
            // a successful load shows it.
            set
            {
                SetProperty(ref _isVisibleLoadingError, value);
                IsVisibleSaveButton = !value;
            }
        }


        private bool _isVisibleSaveButton;

        public bool IsVisibleSaveButton
        {
            get { return _isVisibleSaveButton; }
            set { SetProperty(ref _isVisibleSaveButton, value); }
        }

        private ImageSource _qrSource;

        private ImageInformation _imageInformation;

        private string _alertSaveImage;

        public string AlertSaveImage
        {
            get { return _alertSaveImage; }
            set { SetProperty(ref _alertSaveImage, value); }
        }


        public WalletRechargeQrPayPageViewModel()
        {
            FinishCommand = new DelegateCommand(() => IsVisibleLoading = false, 500L);

            SuccessCommand = new DelegateCommand<object>((obj) =>
            {
                Logger.Debug("WalletRechargeQrPayPageViewModel SuccessCommand =", obj);
                IsVisibleLoadingError = false;
                // The command parameter must be FFImageLoading success event args; the image info
                // kept here is cleared again by ErrorCommand.
                _imageInformation = obj.CastObject<CachedImageEvents.SuccessEventArgs>().ImageInformation;
            }, 500L);

            ErrorCommand = new DelegateCommand(() =>
            {
                IsVisibleLoadingError = true;
                _imageInformation = null;
            }, 500L);

            SavePhotoCommand = new DelegateCommand(SavePhotoExecute, 500L);
        }

        /// <summary>
        /// Item1 is the amount, formatted by Utils.FormatMoney; Item2 becomes the QR image link and
        /// Item3 the bill number used in the saved file name.
        /// </summary>
        public void Update(Tuple<double, string, string> tuple)
        {
            Money = Utils.FormatMoney(tuple.Item1);
            QrCodeLink = tuple.Item2;
            BillNumber = tuple.Item3;
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();
            Logger.Debug("WalletRechargeQrPayPageViewModel OnCreateView =>>>>>>>>>>>>>>>>>>>");
        }


        /// <summary>
        /// The alert is cleared first so an earlier result is not left on screen, and the button
        /// stays hidden until the capture finishes or throws.
        /// </summary>
        private async void SavePhotoExecute()
        {
            AlertSaveImage = string.Empty;
            IsVisibleSaveButton = false;
            try
            {
                var title = $"QrCode {AppInfo.Name}";
                // The date is formatted as day_month_year with underscores and, together with
                // BillNumber, placed into the localized file-name pattern.
                var now = DateTime.Now.ToString("dd_MM_yyyy");
                var fileName = string.Format(Strings.WalletRechargeImageFilename, now, BillNumber);

                await FileSystemService.Current.CaptureAndSaveAsync(fileName, path =>
                {
                    // A blank path counts as failure; on Android the success message shows the
                    // saved path, and on other platforms the fixed text Albums.
                    if (!string.IsNullOrWhiteSpace(path))
                        AlertSaveImage = string.Format(Strings.OperatorFeeDetailSaveImageSuccess, Utils.Android ? path : "Albums");
                    else
                        AlertSaveImage = Strings.OperatorFeeDetailSaveImageFail;
                }, title);
            }
            catch (Exception e)
            {
                Logger.Debug("WalletRechargeQrPayPageViewModel SavePhotoExecute = ", e);
                AlertSaveImage = Strings.OperatorFeeDetailSaveImageFail;
            }
            // Runs after success, failure or a caught exception, so the button is shown again in
            // every case.
            IsVisibleSaveButton = true;
        }
    }
}
