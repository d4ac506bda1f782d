/*
 * Shows the request and response objects of one API call as two tap-through tables, built by
 * reflection instead of XAML. Each time the page appears, Reload calls ShowOneColumn on each
 * object. ShowOneColumn makes a grid with one row per public property declared on that object's
 * type, and Create builds every cell in it. Tapping a cell opens ZRealDataDetail for that
 * property. For example, a TestPushNotificationRequest with OSType 1 and DeviceToken "abc" gives
 * the rows "OSType | 1" and "DeviceToken | abc".
 */
using Shared.Connect.Http.Core;
using Shared.Core;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using System;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.Http
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApiView : ContentPage
    {
        /// <summary>
        /// Held for the life of the page and read again on every appearance, so the grids show
        /// property values as they are at that moment.
        /// </summary>
        private readonly object _request;
        private readonly object _response;

        /// <summary>
        /// apiName becomes the page title. No grid is built here: the content is built in
        /// OnAppearing through Reload.
        /// </summary>
        public ApiView(string apiName, object request, object response)
        {
            InitializeComponent();
            Title = apiName;
            _request = request;
            _response = response;
            // Binding to the page itself lets any XAML bindings resolve against this page's
            // members.
            BindingContext = this;
        }

        /// <summary>
        /// Builds one table cell: a vertical stack holding a 30-high horizontal row (a centred
        /// label and a vertical divider) with a horizontal divider under it. The label shows
        /// Item2's ToString, or nothing when Item2 is null. isHeader switches between white text on
        /// CadetBlue and black text on white.
        /// </summary>
        private StackLayout Create(Tuple<string, object> value, bool isHeader = false)
        {
            // The same tuple is the command parameter, so a tap hands the property name and the
            // shown value to OnClicked. 500 is passed to DelegateCommand as given.
            var gestureOpenApiScreen = new TapGestureRecognizer
            {
                Command = new DelegateCommand<Tuple<string, object>>(OnClicked, 500),
                CommandParameter = value
            };

            var stackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Padding = 0,
                Margin = 0,
                BackgroundColor = isHeader ? Color.CadetBlue : Color.White,
                Children =
                {
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        Spacing = 0,
                        Padding = 0,
                        Margin = 0,
                        Orientation = StackOrientation.Horizontal,
                        HeightRequest = 30,
                        Children =
                        {
                            new Label
                            {
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                Text = value.Item2?.ToString(),
                                HorizontalTextAlignment = TextAlignment.Center,
                                VerticalTextAlignment = TextAlignment.Center,
                                TextColor = isHeader?Color.White:Color.Black
                            },
                            new VDivider()
                        }
                    },
                    new HDivider()
                }
            };

            // The recognizer is on the outer stack, so a tap anywhere in the cell, dividers
            // included, opens the detail page.
            stackLayout.GestureRecognizers.Add(gestureOpenApiScreen);

            return stackLayout;
        }


        /// <summary>
        /// Item1 and Item2 go to ZRealDataDetail unchanged. For header cells both are the property
        /// name.
        /// </summary>
        private async void OnClicked(Tuple<string, object> value)
        {
            await Navigation.PushAsync(new ZRealDataDetail(value.Item1, value.Item2));
        }

        /// <summary>
        /// Returns a grid with two star-width columns: property names in column 0 and their values
        /// in column 1, one row per property.
        /// </summary>
        private View ShowOneColumn(object item)
        {
            // DeclaredOnly leaves out properties inherited from base types. A null item throws
            // here, and Reload's catch handles that.
            var propertyInfos = item.GetType().GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);

            var count = propertyInfos.Length;

            var result = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                ColumnDefinitions = new ColumnDefinitionCollection()
            };

            result.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = GridLength.Star
            });

            result.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = GridLength.Star
            });

            // Every row is Auto height. A type with no declared public properties gives a grid
            // with columns but no rows.
            for (var i = 0; i < count; i++)
            {
                result.RowDefinitions.Add(new RowDefinition
                {
                    Height = GridLength.Auto
                });
            }

            for (var i = 0; i < count; i++)
            {
                var propertyType = propertyInfos[i];
                // Header cells carry the name in both tuple items, so tapping a name opens the
                // detail page with the name as its value.
                var child = Create(new Tuple<string, object>(propertyType.Name, propertyType.Name), true);
                child.SetValue(Grid.RowProperty, i);
                child.SetValue(Grid.ColumnProperty, 0);
                result.Children.Add(child);
            }

            for (var i = 0; i < count; i++)
            {
                object value = null;
                var propertyType = propertyInfos[i];
                try
                {
                    // The property is looked up again by name. An exception from the lookup or the
                    // getter is only written to the console, and the cell is then shown empty.
                    value = item.GetType().GetProperty(propertyType.Name)?.GetValue(item, null);

                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }

                // A null value becomes an empty string, so the label shows blank and the detail
                // page gets "" rather than null.
                if (value == null)
                {
                    value = string.Empty;
                }

                var child = Create(new Tuple<string, object>(propertyType.Name, value));
                child.SetValue(Grid.RowProperty, i);
                child.SetValue(Grid.ColumnProperty, 1);
                result.Children.Add(child);
            }

            return result;
        }

        /// <summary>
        /// Runs on every appearance, including the return from a detail page, so both grids are
        /// rebuilt from the current property values.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await Reload();
        }

        private async Task Reload()
        {
            try
            {
                // Both grids are built before Content is replaced. If either throws, the catch
                // below runs and Content keeps whatever it held before.
                var viewRequest = ShowOneColumn(_request);
                var viewResponse = ShowOneColumn(_response);

                // The scrollable layout is a brown header for the sent data, the request grid, a
                // brown header for the returned data, then the response grid.
                Content = new ScrollView
                {
                    Content = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.Fill,
                        Children =
                        {
                            new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                Spacing = 0,
                                Padding = 0,
                                Margin = 0,
                                Orientation = StackOrientation.Horizontal,
                                HeightRequest = 30,
                                BackgroundColor = Color.Brown,
                                Children =
                                {
                                    new Label
                                    {
                                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                                        VerticalOptions = LayoutOptions.CenterAndExpand,
                                        Text = "Thông tin gửi lên server",
                                        HorizontalTextAlignment = TextAlignment.Center,
                                        VerticalTextAlignment = TextAlignment.Center,
                                        TextColor = Color.White
                                    }
                                }
                            },
                             viewRequest,
                            new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                Spacing = 0,
                                Padding = 0,
                                Margin = 0,
                                Orientation = StackOrientation.Horizontal,
                                HeightRequest = 30,
                                BackgroundColor = Color.Brown,
                                Children =
                                {
                                    new Label
                                    {
                                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                                        VerticalOptions = LayoutOptions.CenterAndExpand,
                                        Text = "Thông tin trả về",
                                        HorizontalTextAlignment = TextAlignment.Center,
                                        VerticalTextAlignment = TextAlignment.Center,
                                        TextColor = Color.White
                                    }
                                }
                            },
                            viewResponse
                        }
                    }
                };
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the page stays as it was.
                Console.WriteLine(ex);
            }
        }
    }
}
