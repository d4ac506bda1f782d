/*
 * Offers a developer list of simulated TCP messages; tapping one pops navigation to the root page,
 * waits, then runs the item's action. The single item builds a 2101 message with LoginStatus 0 and
 * feeds it to the shared view-car TCP process as though it had arrived.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Reader;
using Shared.Core.Extender;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Page = Xamarin.Forms.Page;

namespace Shared.Business.ZDeveloper.Tcp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TcpMessagePage : ContentPage
    {
        public TcpMessagePage()
        {
            InitializeComponent();
            // Each item pairs a label (enum name, then raw code) with the action run on tap.
            SfListViewName.ItemsSource = new List<System.Tuple<string, System.Action>>
            {
                new System.Tuple<string, System.Action>(
                    $"{(BaMessageType) 2101} - {2101}",
                    () =>
                    {
                        var message = new AckLoginMessage2101
                        {
                            LoginStatus = 0
                        };
                        var ackMessage = new BaMessage(message)
                        {
                            Type = (BaMessageType) 2101,
                            Time = DateTimeExtender.CurrentSeconds(System.DateTime.Now)
                        };

                        // Reached through static DeveloperPage state, so that view model must
                        // exist before tapping.
                        DeveloperPage.BookingPageViewModel.ViewCarTcpProcess.HandleReceivedMessage(ackMessage);
                    })
            };

            SfListViewName.ItemTapped += async (sender, args) =>
            {
                // Skips taps without data or on non-record rows such as headers.
                if (args.ItemData == null || args.ItemType != ItemType.Record) return;

                await Navigation.PopToRootAsync();
                // The action runs only after the pop completes plus a 500 ms pause.
                await Task.Delay(500);
                ((System.Tuple<string, System.Action>) args.ItemData).Item2?.Invoke();
            };
        }
    }
}
