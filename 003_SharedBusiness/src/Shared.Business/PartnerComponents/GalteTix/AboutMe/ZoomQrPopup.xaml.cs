/*
 * Shows an image in a square popup whose border is the device width minus 8. The inner cached
 * image is kept 8 units smaller than the view that raises the size change. The constructor passes
 * the image source through BindingContext, so the context must already be a ZoomQrPopupViewModel
 * when InitializeComponent returns.
 */
using FFImageLoading.Forms;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.AboutMe
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZoomQrPopup : LfPopupPage
    {
        public ZoomQrPopup(ImageSource url)
        {
            InitializeComponent();

            Border.WidthRequest = Utils.DeviceWidth - 8;
            Border.HeightRequest = Border.WidthRequest;
            BindingContext.CastObject<ZoomQrPopupViewModel>().UpdateParam(url);
        }

        /// <summary>
        /// For example, a 400 by 400 sender gives a 392 by 392 image. A sender that is not a View
        /// is ignored.
        /// </summary>
        private void VisualElement_OnSizeChanged(object sender, System.EventArgs e)
        {
            var formsView = sender.CastObject<View>();

            if (formsView != null)
            {
                CachedImage.WidthRequest = formsView.Width - 8;
                CachedImage.HeightRequest = formsView.Height - 8;
            }
        }
    }

    public class ZoomQrPopupViewModel : BindableBase
    {
        private ImageViewModel _qrCodeUrl;

        public ImageViewModel QrCodeUrl
        {
            get { return _qrCodeUrl; }
            set { SetProperty(ref _qrCodeUrl, value); }
        }

        public ZoomQrPopupViewModel()
        {
            // Created with null here so UpdateParam can assign Source directly, without a null
            // check on QrCodeUrl.
            QrCodeUrl = new ImageViewModel(null);
        }

        public void UpdateParam(ImageSource url)
        {
            QrCodeUrl.Source = url;
        }
    }
}
