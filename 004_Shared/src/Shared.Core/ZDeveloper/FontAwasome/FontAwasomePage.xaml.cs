/*
 * Lists the available icon font families in a Syncfusion list view. Each row pairs a family name
 * with an action that opens FontAwasomeIconPage for that family. Tapping a data row runs the
 * paired action.
 */
using Shared.Core.Resources;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;

namespace Shared.Core.ZDeveloper.FontAwasome
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("ZDeveloper/FontAwasome/FontAwasomePage.xaml")]
    public partial class FontAwasomePage : ContentPage
    {
        public FontAwasomePage()
        {
            InitializeComponent();

            // Item1 holds the font family string and Item2 the action to run on tap. The tap
            // handler below relies on this tuple shape when it casts ItemData.
            this.SfListViewName.ItemsSource = new List<Tuple<string, Action>>
            {
                new Tuple<string, Action>(FontFamilyCore.FontAwesome5ProLight, () =>
                {
                    Navigation.PushAsync(new FontAwasomeIconPage(FontFamilyCore.FontAwesome5ProLight, null));
                }),
                new Tuple<string, Action>(FontFamilyCore.FontAwesome5Solid, () =>
                {
                    Navigation.PushAsync(new FontAwasomeIconPage(FontFamilyCore.FontAwesome5Solid, null));
                }),
                new Tuple<string, Action>(FontFamilyCore.FontAwesome6ProLight, () =>
                {
                    Navigation.PushAsync(new FontAwasomeIconPage(FontFamilyCore.FontAwesome6ProLight, null));
                }),
                new Tuple<string, Action>(FontFamilyCore.FontAwesome6Solid, () =>
                {
                    Navigation.PushAsync(new FontAwasomeIconPage(FontFamilyCore.FontAwesome6Solid, null));
                }),
                new Tuple<string, Action>(FontFamilyCore.FontIconUserHandUp, () =>
                {
                    Navigation.PushAsync(new FontAwasomeIconPage(FontFamilyCore.FontIconUserHandUp, null));
                }),

            };
            // Non-record taps such as headers or footers are filtered out before the cast, because
            // their ItemData is not one of these tuples.
            this.SfListViewName.ItemTapped += (sender, args) =>
            {
                // Only data records trigger their action
                if (args.ItemData == null || args.ItemType != ItemType.Record)
                {
                    return;
                }
                var item = (Tuple<string, Action>)args.ItemData;
                // The null-conditional call skips a row whose action is null instead of throwing.
                item.Item2?.Invoke();
            };
        }
    }
}
