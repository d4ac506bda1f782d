/*
 * Frame-based button that opens the favourite company page. The company list comes from a callback
 * supplied by the creator, which is evaluated on each tap.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = Xamarin.Forms.Color;
using Exception = System.Exception;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectCompanyButton : JFrame
    {
        private readonly Func<List<Company>> _action;
        public SelectCompanyButton(Func<List<Company>> action) : base()
        {
            InitializeComponent();
            _action = action;
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // If no callback was given, the page receives null instead of a list.
            PageMap.Next(new FavoriteCompanyPage(_action?.Invoke()));
        }
    }
}
