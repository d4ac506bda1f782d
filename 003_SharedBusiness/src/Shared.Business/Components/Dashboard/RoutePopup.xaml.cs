/*
 * Shows a popup page with an image, content text, a phone action and a web link action, filled
 * from a RoutePopupModel. Each property setter raises a change notification so the XAML bindings
 * refresh. The constructor copies the model's values into these properties, and the static Show
 * method builds a fresh popup and displays it through LfPopupPage.
 */
using System;

using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;
using Shared.Core.Resources;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RoutePopup : PopupPage
    {
        #region Properties

        private string _image;
        public string Image
        {
            get => _image;
            set
            {
                _image = value;
                OnPropertyChanged(nameof(Image));
            }
        }

        private int _heightImage;
        public int HeightImage
        {
            get => _heightImage;
            set
            {
                _heightImage = value;
                OnPropertyChanged(nameof(HeightImage));
            }
        }

        private int _widthImage;
        public int WidthImage
        {
            get => _widthImage;
            set
            {
                _widthImage = value;
                OnPropertyChanged(nameof(WidthImage));
            }
        }

        private string _phone;
        public string Phone
        {
            get => _phone;
            set
            {
                _phone = value;
                OnPropertyChanged(nameof(Phone));
            }
        }

        private string _link;
        public string Link
        {
            get => _link;
            set
            {
                _link = value;
                OnPropertyChanged(nameof(Link));
            }
        }

        private string _content;
        public string Content
        {
            get => _content;
            set
            {
                _content = value;
                OnPropertyChanged(nameof(Content));
            }
        }

        private bool _showExtraInfo;
        public bool ShowExtraInfo
        {
            get => _showExtraInfo;
            set
            {
                _showExtraInfo = value;
                OnPropertyChanged(nameof(ShowExtraInfo));
            }
        }

        #endregion

        public RoutePopup(RoutePopupModel model)
        {
            // Set before InitializeComponent so that the XAML bindings resolve against this
            // popup's own properties as they are created.
            BindingContext = this;

            InitializeComponent();

            Image = model.Image;

            // InitializeComponent must run first, because JImage and XImage are named XAML
            // elements. For a null or empty model image, the fallback logo replaces it, JImage is
            // shown and XImage is hidden.
            if (string.IsNullOrEmpty(model.Image))
            {
                Image = Images.IcAboutLogo;
                JImage.IsVisible = true;
                XImage.IsVisible = false;
            }

            Phone = model.Phone;
            Link = model.Link;
            Content = model.Content;
            // Extra info shows only when the model has a non-empty link.
            ShowExtraInfo = !string.IsNullOrEmpty(model.Link);
            // Integer math, so a device width of 375 gives 375 * 3 / 5 = 225.
            HeightImage = Utils.DeviceWidth * 3 / 5;
        }

        #region Events

        void CallCompany(object sender, EventArgs e)
        {
            // A null or empty number makes the tap do nothing.
            if (!string.IsNullOrEmpty(Phone))
            {
                Utils.CallPhone(Phone);
            }
        }

        async void ShowInfoDetail(object sender, EventArgs e)
        {
            PageMap.ShowSystemPreferredWeb(Link);
        }
        #endregion
        #region Public methods

        public static async Task Show(RoutePopupModel model)
        {
            await LfPopupPage.Show(new RoutePopup(model));
        }

        #endregion
    }
}
