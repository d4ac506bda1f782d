/*
 * Shows a page listing each Xamarin.Forms named font size as a row, pairing the size the platform
 * gives a Label with the matching FontDimen value so the two can be compared side by side.
 */
using System;
using System.Collections.Generic;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FontSizeView : ContentPage
    {
        public FontSizeView()
        {
            // Must run first, because it builds the XAML controls and SfListViewName is still null
            // before this call.
            InitializeComponent();
            // Each tuple holds the size name, the platform size and the FontDimen value; the
            // platform size is a double and the int cast drops any fraction, so 14.5 shows as 14.
            SfListViewName.ItemsSource = new List<Tuple<string, int, int>>
            {
                Tuple.Create("Default", (int)Device.GetNamedSize(NamedSize.Default, typeof(Label)), (int)FontDimen.Default),
                Tuple.Create("Micro", (int)Device.GetNamedSize(NamedSize.Micro, typeof(Label)), (int)FontDimen.Micro),
                Tuple.Create("Small", (int)Device.GetNamedSize(NamedSize.Small, typeof(Label)), (int)FontDimen.Small),
                Tuple.Create("Medium", (int)Device.GetNamedSize(NamedSize.Medium, typeof(Label)), (int)FontDimen.Medium),
                Tuple.Create("Large", (int)Device.GetNamedSize(NamedSize.Large, typeof(Label)), (int)FontDimen.Large),
                Tuple.Create("Body", (int)Device.GetNamedSize(NamedSize.Body, typeof(Label)), (int)FontDimen.Body),
                Tuple.Create("Header", (int)Device.GetNamedSize(NamedSize.Header, typeof(Label)), (int)FontDimen.Header),
                Tuple.Create("Title", (int)Device.GetNamedSize(NamedSize.Title, typeof(Label)), (int)FontDimen.Title),
                Tuple.Create("Subtitle", (int)Device.GetNamedSize(NamedSize.Subtitle, typeof(Label)), (int)FontDimen.Subtitle),
                Tuple.Create("Caption", (int)Device.GetNamedSize(NamedSize.Caption, typeof(Label)), (int)FontDimen.Caption)
            };
        }

        /// <summary>
        /// Holds a name and a value as two settable strings.
        /// </summary>
        public class ApplicationInfoModel
        {
            public string Name { get; set; }
            public string Value { get; set; }
        }
    }
}
