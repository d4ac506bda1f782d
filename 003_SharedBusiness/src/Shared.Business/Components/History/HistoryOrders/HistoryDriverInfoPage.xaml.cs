/*
 * Code-behind that hands its map view and a history order to the XAML-bound view model, then
 * forwards the sender view's size each time it changes.
 */
using Shared.Connect.Controller.ApiHistory;
using Shared.Core.Extender;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History.HistoryOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryDriverInfoPage
    {
        public HistoryDriverInfoPage(HistoryParserOrder historyParserOrder)
        {
            InitializeComponent();

            // InitializeComponent must run first, since it creates XMapView from the XAML.
            BindingContext.CastObject<HistoryDriverInfoViewModel>()
                .UpdateParam(XMapView, historyParserOrder);
        }

        void VisualElement_OnSizeChanged(object sender, EventArgs e)
        {
            // The view model only gets the new width and height when the sender is a View; other
            // senders are ignored.
            if (sender.CastObject<View>() is View view)
            {
                BindingContext.CastObject<HistoryDriverInfoViewModel>()
                    .OnSizeChanged(view.Width, view.Height);
            }
        }
    }
}
