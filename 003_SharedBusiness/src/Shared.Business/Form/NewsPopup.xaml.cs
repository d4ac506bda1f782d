/*
 * Shows a news item in a popup page. The static Show overloads build a NewsPopup from a News or
 * NewsV3 object and hand it to LfPopupPage.Show. The constructor binds the page to itself, copies
 * the content, link and title into properties that raise change notifications, and uses the item's
 * type to choose whether the image and content sections are visible. Tapping cancel closes the
 * popup through the static Dismiss, and tapping agree opens the stored link in a browser.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Resources;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Http;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewsPopup : PopupPage
    {
        private string _contentDialog;
        private string _imageSource;
        private string _tittle;
        private bool _isImageVisible;
        private bool _isContentVisible;

        #region Properties

        public bool IsImageVisible
        {
            get => _isImageVisible;
            set
            {
                _isImageVisible = value;
                OnPropertyChanged("IsImageVisible");
            }
        }

        public bool IsContentVisible
        {
            get => _isContentVisible;
            set
            {
                _isContentVisible = value;
                OnPropertyChanged("IsContentVisible");
            }
        }

        public string ContentDialog
        {
            get => _contentDialog;
            set
            {
                _contentDialog = value;
                OnPropertyChanged("ContentDialog");
            }
        }

        public string ImageSource
        {
            get => _imageSource;
            set
            {
                _imageSource = value;
                OnPropertyChanged("ImageSource");
            }
        }

        public string Tittle
        {
            get => _tittle;
            set
            {
                _tittle = value;
                OnPropertyChanged("Tittle");
            }
        }

        #endregion

        /// <summary>
        /// Leaves BindingContext unset and every property at its default, so nothing is filled in
        /// or shown by the bindings.
        /// </summary>
        public NewsPopup()
        {
            InitializeComponent();
        }

        public NewsPopup(News news)
        {
            InitializeComponent();
            // Set before the properties are assigned, so each change notification reaches the
            // bindings on this page.
            BindingContext = this;
            ContentDialog = news.Content;
            ImageSource = news.ExternalLink;
            // An empty or whitespace-only title falls back to the shared alert title.
            Tittle = string.IsNullOrWhiteSpace(news.Title) ? Strings.AlertDialogTitle : news.Title;
            // Only Type 1 hides the image and only Type 2 hides the content. For example, Type 0
            // with both a link and content shows both sections.
            IsImageVisible = !string.IsNullOrWhiteSpace(news.ExternalLink) && news.Type != 1;
            IsContentVisible = !string.IsNullOrWhiteSpace(news.Content) && news.Type != 2;
        }
        
        public NewsPopup(NewsV3 news)
        {
            InitializeComponent();
            BindingContext = this;
            ContentDialog = news.Content;
            ImageSource = news.ExternalLink;
            Tittle = string.IsNullOrWhiteSpace(news.Title) ? Strings.AlertDialogTitle : news.Title;
            // The type must match exactly, so at most one of the image and content sections is
            // shown.
            IsImageVisible = !string.IsNullOrWhiteSpace(news.ExternalLink) &&
                             news.Type == NewsType.Image;
            IsContentVisible = !string.IsNullOrWhiteSpace(news.Content) &&
                               news.Type == NewsType.Content;
        }

        private void lblCancel_OnTapped(object sender, EventArgs e)
        {
            Dismiss();
        }

        private void lblAgree_OnTapped(object sender, EventArgs e)
        {
            // Treats the link as a URI and does not await the returned task.
            Browser.OpenAsync(new Uri(ImageSource), BrowserLaunchMode.SystemPreferred);
        }

        /// <summary>
        /// Because it is async void, callers cannot await the close.
        /// </summary>
        public static async void Dismiss()
        {
            await LfPopupPage.DismissAsync();
        }

        public static async Task Show(News news)
        {
            await LfPopupPage.Show(new NewsPopup(news));
        }
        
        public static async Task Show(NewsV3 news)
        {
            await LfPopupPage.Show(new NewsPopup(news));
        }
    }
}
