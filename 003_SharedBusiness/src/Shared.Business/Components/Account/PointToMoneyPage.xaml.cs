/*
 * Builds the page from its XAML and passes the caller's int callback to the page's view model.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Resources;
using Shared.Connect;
using Shared.Core.Extender;

namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PointToMoneyPage
    {
        public PointToMoneyPage(Action<int> callback)
        {
            this.InitializeComponent();

            // Must follow InitializeComponent, which loads the XAML that supplies the binding
            // context read here.
            this.BindingContext.CastObject<PointToMoneyViewModel>().Callback = callback;
        }
    }
}
