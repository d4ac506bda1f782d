using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Resources;
using Shared.Connect.Entity;
using Shared.Connect;
using Shared.Core.Extender;
using Shared.Core.Service;

namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PointToMoneyPage
    {
        public PointToMoneyPage(Action<int> callback)
        {
            this.InitializeComponent();

            this.BindingContext.CastObject<PointToMoneyViewModel>().Callback = callback;
        }
    }
}
