// Stand-in for Syncfusion Essential Studio for Xamarin (not served here): only the members this project calls, written from its callers.
using Xamarin.Forms;

namespace Syncfusion.XForms.Shimmer
{
    public class SfShimmer : View
    {
        private View _customView;

        public View CustomView
        {
            get => _customView;
            set
            {
                RemoveLogicalChild(_customView);
                _customView = value;
                AddLogicalChild(value);
            }
        }
    }
}
