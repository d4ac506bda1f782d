/*
 * Holds the booking page's safe-area insets as bindable paddings. Init sets every value to zero on
 * Android; elsewhere it reads the device safe-area inset and turns it into a top padding and a
 * bottom padding. Init returns the same instance so it can be chained onto construction.
 */
using Shared.Core;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Main
{
    public class BookingPageProperty : BindableBase
    {

        public Thickness SafeAreaThickness { get; set; }

        private Thickness _paddingTop;

        public Thickness PaddingTop
        {
            set { SetProperty(ref _paddingTop, value); }
            get => _paddingTop;
        }

        private Thickness _paddingBottom;

        public Thickness PaddingBottom
        {
            set { SetProperty(ref _paddingBottom, value); }
            get => _paddingBottom;
        }

        public BookingPageProperty Init()
        {
            if (AndroidVersion.Android)
            {
                SafeAreaThickness = new Thickness();
                PaddingTop = new Thickness();
                PaddingBottom = new Thickness();
            }
            else
            {
                SafeAreaThickness = Shared.Core.Dependency.NativeHelperService.Current.GetSafeAreaInset();

                // For example, a safe-area top of 44 gives Thickness(0, 44, 0, 8), adding 8 below
                // the top inset.
                PaddingTop = new Thickness(0, SafeAreaThickness.Top, 0, 8);
                PaddingBottom = new Thickness(0, 0, 0, SafeAreaThickness.Bottom);    
            }

            return this;
        }
    }
}
