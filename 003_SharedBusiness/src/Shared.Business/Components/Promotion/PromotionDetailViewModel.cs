/*
 * View model of the promotion detail page: the banner, name and expiry of one promotion, and the
 * commands of its buttons. UpdateData copies the fields of the given param into bindable
 * properties and keeps the param. The apply and remove commands later call the param's Confirm and
 * Cancel. The image size is computed once, from the display, in the constructor.
 */
using Shared.Core.MVVM;
using Xamarin.Essentials;

namespace Shared.Business.Components.Promotion
{
    /// <summary>
    /// View model of PromotionDetail: the banner, name and expiry of the promotion, and its use-now / use-later actions.
    /// </summary>
    public class PromotionDetailViewModel : ViewModel
    {
        private string _imageBanner;
        private bool _isBanner;
        private string _titlePromotion;
        private string _expirePromotion;
        private bool _isShowAction;
        private PromotionDetailParam _param;

        public PromotionDetailViewModel()
        {
            OnBackCommand = new DelegateCommand(PageMap.Back, 500);
            // Turns IsBanner off, so anything bound to it hides the banner once this runs.
            OnErrorCommand = new DelegateCommand(() => IsBanner = false);
            // Both action commands are null-safe, so before UpdateData, or with no action set, a
            // tap does nothing.
            ApplyPromotionCommand = new DelegateCommand(() => _param?.Confirm?.Invoke(), 500);
            RemovePromotionCommand = new DelegateCommand(() => _param?.Cancel?.Invoke(), 500);
            // The width is the display's pixel width over its density. For example, 1080 pixels at
            // density 3 gives 360, so HeightImage is 180. A density of 0 or less falls back to the
            // raw pixel width.
            WidthImage = DeviceDisplay.MainDisplayInfo.Density > 0
                ? DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density
                : DeviceDisplay.MainDisplayInfo.Width;
            HeightImage = WidthImage / 2;
        }

        public DelegateCommand OnBackCommand { get; }

        public DelegateCommand OnErrorCommand { get; }

        public DelegateCommand ApplyPromotionCommand { get; }

        public DelegateCommand RemovePromotionCommand { get; }

        public double WidthImage { get; }

        public double HeightImage { get; }

        public string ImageBanner
        {
            get => _imageBanner;
            set => SetProperty(ref _imageBanner, value);
        }

        public bool IsBanner
        {
            get => _isBanner;
            set => SetProperty(ref _isBanner, value);
        }

        public string TitlePromotion
        {
            get => _titlePromotion;
            set => SetProperty(ref _titlePromotion, value);
        }

        public string ExpirePromotion
        {
            get => _expirePromotion;
            set => SetProperty(ref _expirePromotion, value);
        }

        /// <summary>
        /// The two buttons show only when the opener gave something for them to do.
        /// </summary>
        public bool IsShowAction
        {
            get => _isShowAction;
            set => SetProperty(ref _isShowAction, value);
        }

        public void UpdateData(PromotionDetailParam param)
        {
            _param = param;
            var item = param?.PromotionItemViewModel;
            // Banner is used when it has text; otherwise Image is used, which may also be null.
            ImageBanner = string.IsNullOrWhiteSpace(item?.Banner) ? item?.Image : item.Banner;
            // False when neither Banner nor Image has text, or when there is no item.
            IsBanner = !string.IsNullOrWhiteSpace(ImageBanner);
            TitlePromotion = item?.Name;
            // Empty, not null, when the promotion has no expiry date or there is no item.
            ExpirePromotion = item != null && item.HaveExpireDate ? item.ExpDate : string.Empty;
            // True when at least one action is set; a null param gives false.
            IsShowAction = param?.Confirm != null || param?.Cancel != null;
        }
    }
}
