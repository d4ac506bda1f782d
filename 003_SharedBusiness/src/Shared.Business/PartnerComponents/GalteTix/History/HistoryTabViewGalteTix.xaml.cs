/*
 * Builds a history tab in code: a header with a title and a round filter button, then a wait
 * layout around a pull-to-refresh list, all bound to a view model created during setup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Resources;
using Shared.Core.Converter;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Border;

namespace Shared.Business.PartnerComponents.GalteTix.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryTabViewGalteTix : Grid
    {
        public HistoryTabViewGalteTix()
        {
            InitializeComponent();
        }

        public HistoryTabViewGalteTix(bool isVisibleHeaderTab, Components.History.HistoryPageParam param = null)
        {
            InitializeComponent ();
            // Must follow InitializeComponent, which assigns the view model that receives the
            // parameter.
            this.BindingContext.CastObject<HistoryTabViewGalteTixViewModel>().UpdateParam(param);
        }

        /// <summary>
        /// Resources are added before the controls that bind through them are built.
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundColor = Shared.Business.Resources.Colors.BgLightBlue;
            RowSpacing = 0;

            Resources.Add("MoneyConverter", new MoneyConverter());
            Resources.Add("InvertBooleanConverter", new InvertBooleanConverter());
            Resources.Add("VisiblePositiveNumberConverter", new VisiblePositiveNumberConverter());

            var filterActiveConverter = new ActiveColorConverter
            {
                InActive = Shared.Core.Resources.Colors.Primary,
                Active = Shared.Business.Resources.Colors.White
            };
            Resources.Add("FilterActiveConverter", filterActiveConverter);

            var filterActiveBackgroundConverter = new ActiveColorConverter
            {
                InActive = Shared.Business.Resources.Colors.White,
                Active = Shared.Business.Resources.Colors.GalteTixOrange
            };
            Resources.Add("FilterActiveBackgroundConverter", filterActiveBackgroundConverter);

            Resources.Add("SwitchIconConverter", new SwitchIconConverter
            {
                On = "\uF13A",
                Off = "\uF137"
            });

            BindingContext = new HistoryTabViewGalteTixViewModel();

            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Header: title and filter button
            var headerGrid = new Grid { Padding = new Thickness(10) };
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var titleLabel = new Label
            {
                Padding = new Thickness(20, 0),
                FontAttributes = FontAttributes.Bold,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                FontFamily = (string)Application.Current.Resources["BoldFont"],
                FontSize = Shared.Core.Resources.FontDimen.Title,
                Text = Strings.MyActivities,
                TextColor = Shared.Core.Resources.Colors.Primary
            };
            headerGrid.Children.Add(titleLabel);

            var filterBorder = new SfBorder
            {
                HorizontalOptions = LayoutOptions.End,
                WidthRequest = 36,
                HeightRequest = 36,
                CornerRadius = new Thickness(18),
                BorderWidth = 0,
                Padding = new Thickness(0),
                HasShadow = true
            };
            Grid.SetColumn(filterBorder, 1);
            filterBorder.SetBinding(SfBorder.BackgroundColorProperty, new Binding("IsFilterActive", converter: filterActiveBackgroundConverter));

            var filterTap = new TapGestureRecognizer();
            filterTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenFilterCommand");
            filterBorder.GestureRecognizers.Add(filterTap);

            var filterIcon = new JIcon
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5Solid,
                FontSize = 20,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "\uF1DE"
            };
            filterIcon.SetBinding(Label.TextColorProperty, new Binding("IsFilterActive", converter: filterActiveConverter));
            filterBorder.Content = filterIcon;

            headerGrid.Children.Add(filterBorder);
            Children.Add(headerGrid);

            // Content: wait layout around a refreshable list
            var contentGrid = new Grid();
            Grid.SetRow(contentGrid, 1);

            WaitLayout = new WaitLayout
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };
            WaitLayout.SetBinding(WaitLayout.StateProperty, "WaitState");
            WaitLayout.SetBinding(WaitLayout.ErrorRetryCommandProperty, "RetryErrorCommand");
            WaitLayout.SetBinding(WaitLayout.ErrorAlertProperty, "ErrorAlert");

            var refreshView = new RefreshView();
            refreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");
            refreshView.RefreshColor = Shared.Core.Resources.Colors.Primary;

            var listView = new SfListView
            {
                AutoFitMode = AutoFitMode.DynamicHeight
            };
            listView.SetBinding(SfListView.ItemsSourceProperty, "DataSet");
            listView.SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple;

            var itemTemplateLoader = new HistoryItemTemplateLoader();
            var itemTemplate = new DataTemplate(itemTemplateLoader.LoadDataTemplate);
            itemTemplateLoader.parentValues = new object[] { itemTemplate, listView, refreshView, WaitLayout, contentGrid, this };
            itemTemplateLoader.root = this;
            listView.ItemTemplate = itemTemplate;

            var footerTemplateLoader = new HistoryFooterTemplateLoader();
            var footerTemplate = new DataTemplate(footerTemplateLoader.LoadDataTemplate);
            footerTemplateLoader.parentValues = new object[] { footerTemplate, listView, refreshView, WaitLayout, contentGrid, this };
            footerTemplateLoader.root = this;
            listView.FooterTemplate = footerTemplate;

            refreshView.Content = listView;
            WaitLayout.ContentView = refreshView;

            contentGrid.Children.Add(WaitLayout);
            Children.Add(contentGrid);
        }
    }
}
