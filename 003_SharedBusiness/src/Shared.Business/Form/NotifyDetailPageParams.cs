using Shared.Core.MVVM;

namespace Shared.Business.Form
{
    /// <summary>
    /// A notification shown in a web page, with a button that goes to booking.
    /// </summary>
    public class NotifyDetailPageParams : WebViewPageParams
    {
        public DelegateCommand ToBookCarCommand { get; set; }
    }
}
