/*
 * Subclasses SignInPageViewModel without adding members, so it inherits its behavior unchanged.
 */
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;

namespace Shared.Business.Components.Register
{
    public class SignInPageV2ViewModel : SignInPageViewModel
    {
        /// <summary>
        /// Runs only the base class's parameterless constructor.
        /// </summary>
        public SignInPageV2ViewModel() { }
    }
}
