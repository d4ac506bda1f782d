using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Shared.Core.Extensions;
using FFImageLoading.Forms;
using Shared.Core.Core;
using Shared.Core.Extensions.ExtensionMethods;
using Shared.Connect.Model;
using Shared.Business.Services;
using Shared.Core.Extensions.Logic;
using Shared.Core.Widget;
using Shared.Core.Resources;

namespace Shared.Business.Components.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchAddressPage : LfContentPage
    {
        public SearchAddressPage()
        {
            InitializeComponent();
        }

        // Required to override for LF
        public override ILfHasScreenName GetScreen()
        {
            return Screen.SearchAddress;
        }

        private static DataTemplate CreateAddressItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var root = new Grid
                {
                    RowSpacing = 0,
                    BackgroundColor = Color.White
                };
                root.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                root.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var icon = new JIcon
                {
                    FontFamily = FontFamilyCore.FontAwesome5ProLight,
                    Size = 20,
                    Margin = new Thickness(10, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                icon.SetBinding(Label.TextProperty, "Icon");
                root.Children.Add(icon);

                var content = new Grid
                {
                    Margin = new Thickness(8, 0, 0, 0),
                    RowSpacing = 0
                };
                Grid.SetColumn(content, 1);
                content.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                content.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });

                var texts = new Grid
                {
                    Padding = new Thickness(0, 10, 8, 10),
                    RowSpacing = 0
                };
                texts.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                texts.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var title = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 16,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    TextColor = Resources.Colors.TextColorDark
                };
                title.SetBinding(Label.TextProperty, "Text");
                texts.Children.Add(title);

                var address = new Label
                {
                    FontSize = 12,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Resources.Colors.TextColorDark
                };
                Grid.SetRow(address, 1);
                address.SetBinding(Label.TextProperty, "AddressDisplay");
                texts.Children.Add(address);

                content.Children.Add(texts);

                var divider = new HDivider
                {
                    BackgroundColor = Color.LightGray,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(divider, 1);
                content.Children.Add(divider);

                root.Children.Add(content);
                return root;
            });
        }
    }

    public class SearchAddressPageParams
    {
        public SourceSearch Source { get; set; }
        public FavoriteSearch FavoriteSearch { get; set; }
        public string Title { get; set; }
        public Address CurrentAddress { get; set; }
        public Address DefaultAddress { get; set; }
        public Action<Address,string> HandleAddress { get; set; }
        public Action Back { get; set; }
        public string SearchText { get; set; }
        public int Distance { get; set; }
    }
}
