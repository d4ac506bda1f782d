/*
 * Provides the older account-entry screens by overriding only the sign-in, sign-up and SMS
 * validation factories of NavigationNextPage, returning SignInPage, SignUp and ValidateSmsPage in
 * place of the V2 pages. Every other page and popup, including booking and account navigation,
 * comes unchanged from the base class.
 */
using Shared.Business;
using Shared.Business.Components.Account;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.History;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Components.Register;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Preference;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components
{
    public class NavigationNextPagePre : NavigationNextPage
    {

        /// <summary>
        /// When this is called through a NavigationNextPage reference, C# takes the default
        /// argument from the base declaration, and both defaults are null.
        /// </summary>
        public override Page GetSignInPage(string phoneNumber = null)
        {
            return new SignInPage(phoneNumber);
        }

        public override Page GetSignUpPage(string phoneNumber)
        {
            return new SignUp(phoneNumber);
        }

        public override Page GetValidateSmsPage()
        {
            return new ValidateSmsPage();
        }
    }
}
