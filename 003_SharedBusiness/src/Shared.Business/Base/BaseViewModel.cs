using Shared.Core.MVVM;

namespace Shared.Business.Base
{
    /// <summary>
    /// Base of the Business view models: Shared.Core's ViewModel life cycle, plus the back-button entry
    /// </summary>
    public class BaseViewModel : ViewModel
    {
        /// <summary>
        /// The back button (or a back command): true when the view model handled it.
        /// </summary>
        public bool BackButtonPressed()
        {
            return OnBackButtonPressed();
        }
    }
}
