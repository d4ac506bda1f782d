/*
 * InitializeComponent builds the whole view in code and binds each part by path to the
 * DriverInfoFragmentJalbeTorViewModel it creates as BindingContext. The root is input-transparent
 * but does not cascade, so touches on empty areas pass through while the map buttons and the card
 * still get them. Text and Button make the bound labels and buttons.
 */
using Shared.Business.Form;
using Shared.Core.Converter;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book.ViewCar
{
    /// <summary>
    /// The driver step of the JalbeTor booking page, built in code (no XAML declares it): map buttons above a card with
    /// the addresses, the driver, the company, the estimate, the utilities, the price and the trip buttons
    /// </summary>
    public partial class DriverInfoFragmentJalbeTor
    {
        private JFrame ContainerLocation;

        private void InitializeComponent()
        {
            Resources = new ResourceDictionary { { "MoneyConverter", new MoneyConverter() } };
            BindingContext = new DriverInfoFragmentJalbeTorViewModel();
            InputTransparent = true;
            CascadeInputTransparent = false;

            var myLocation = new MapButton { IconText = "\uf601", IconColor = Colors.Primary, Size = 30, FontFamily = FontFamilyCore.FontAwesome5ProLight, HorizontalOptions = LayoutOptions.End };
            myLocation.SetBinding(MapButton.CommandProperty, "TapMyLocationCommand");
            var sos = new MapButton { IconText = "SOS", IconColor = Color.White, BackgroundColor = Color.Red, Size = FontDimen.Small, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Start };
            sos.SetBinding(MapButton.CommandProperty, "TapSosCommand");
            sos.SetBinding(IsVisibleProperty, "IsVisibleSecurity");
            ContainerLocation = new JFrame { BackgroundColor = Color.Transparent, VerticalOptions = LayoutOptions.Start, Content = new Grid { Margin = new Thickness(8, 4, 8, 8), Children = { myLocation, sos } } };

            var from = new FromAddressLayout { IsVisibleRight = false };
            from.SetBinding(AddressLayout.TextProperty, "FromAddress");
            var to = new ToAddressLayout { RightIcon = "\uf067" };
            to.SetBinding(AddressLayout.TextProperty, "ToAddress");
            to.SetBinding(IsVisibleProperty, "IsVisibleToAddress");
            to.SetBinding(AddressLayout.RightCommandProperty, "AddDstAddressCommand");
            to.SetBinding(AddressLayout.IsVisibleRightProperty, "IsVisibleRight");
            var to2 = new ToAddressLayout();
            to2.SetBinding(AddressLayout.TextProperty, "ToAddress2");
            to2.SetBinding(IsVisibleProperty, "IsVisibleToAddress2");
            to2.SetBinding(AddressLayout.CommandProperty, "SelectDstAddress2Command");
            to2.SetBinding(AddressLayout.RightCommandProperty, "RemoveDstAddress2Command");
            to2.SetBinding(AddressLayout.IsVisibleRightProperty, "IsVisibleRight2");

            var avatar = new SfAvatarViewCircle { Size = 60, XCornerRadius = 30, ImageDefault = Images.IcUserMenu };
            avatar.SetBinding(SfAvatarViewCircle.ImageUrlProperty, "LinkAvatar");
            avatar.SetBinding(SfAvatarViewCircle.XTintColorProperty, "LinkAvatarTinColor");
            var driver = new StackLayout { Spacing = 0, Children = { Text("DriverName", FontAttributes.Bold), Text("VehicleKind"), Text("VehiclePlate"), Text("RatingNumber"), Text("Company.Text"), Text("EstimateTime") } };
            var detail = Text("DetailInfoViewModel.Text", tapPath: "DetailInfoViewModel.Command");
            var company = new Image { HeightRequest = 24 };
            company.SetBinding(Image.SourceProperty, "Company.Source");
            company.SetBinding(IsVisibleProperty, "Company.IsVisible");
            var call = Text(null, tapPath: "CallDriverCommand");
            call.Text = Business.Resources.Strings.BtnCallDriver;

            var note = Text("NoteViewModel.Text", tapPath: "NoteViewModel.Command");
            note.SetBinding(IsVisibleProperty, "NoteViewModel.IsVisible");
            var contact = Text("EContactViewModel.Title", tapPath: "EContactViewModel.Command");
            var contactDate = Text("EContactViewModel.Text");
            var utilities = new StackLayout { Spacing = 0 };
            BindableLayout.SetItemTemplate(utilities, CreateDriverItemTemplate());
            utilities.SetBinding(BindableLayout.ItemsSourceProperty, "UtilitiesServices");
            var total = new Label { FontSize = FontDimen.Medium, FontAttributes = FontAttributes.Bold };
            total.SetBinding(Label.TextProperty, new Binding("TotalMoney", converter: FindMoneyConverter()));
            var share = Text(null, tapPath: "EmergencyShareCommand");
            share.Text = "\uf1e0";
            share.FontFamily = FontFamilyCore.FontAwesome5Solid;

            var cancel = Button(Business.Resources.Strings.BookCancelBtn, Colors.Second, "CancelBookCommand");
            var next = Button(Business.Resources.Strings.BookInviteMeetCarBtn, Colors.Primary, "NextViewCommand");
            var tripButtons = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { cancel, next } };
            tripButtons.SetBinding(IsVisibleProperty, "IsVisibleDriverInfo");
            var finish = Button(Business.Resources.Strings.BtnComplete, Colors.Primary, "FinishViewCommand");
            finish.SetBinding(IsVisibleProperty, "IsVisibleFinish");

            var card = new JFrame
            {
                CornerRadius = 10,
                BackgroundColor = Color.White,
                InputTransparent = false,
                Margin = new Thickness(8, 0, 8, 8),
                VerticalOptions = LayoutOptions.End,
                Content = new StackLayout
                {
                    Spacing = 4,
                    Children =
                    {
                        from, to, to2,
                        new StackLayout { Orientation = StackOrientation.Horizontal, Children = { avatar, driver, company, call } },
                        detail, note, contact, contactDate, utilities, total, share, tripButtons, finish
                    }
                }
            };
            card.SizeChanged += VisualElement_OnSizeChanged;

            var top = new ContentView();
            top.SetBinding(ContentView.ContentProperty, "TopView");
            var alert = new ContentView();
            alert.SetBinding(ContentView.ContentProperty, "AlertView");
            Children.Add(new StackLayout { InputTransparent = true, CascadeInputTransparent = false, Children = { top, ContainerLocation, alert } });
            Children.Add(card);
        }

        /// <summary>
        /// A small label. A null textPath leaves Text unbound, so the caller can set fixed text, as
        /// call and share do. A tapPath adds a tap gesture whose command binds against the
        /// inherited binding context.
        /// </summary>
        private static Label Text(string textPath, FontAttributes attributes = FontAttributes.None, string tapPath = null)
        {
            var label = new Label { FontSize = FontDimen.Small, FontAttributes = attributes };
            if (textPath != null)
            {
                label.SetBinding(Label.TextProperty, textPath);
            }
            if (tapPath != null)
            {
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, tapPath);
                label.GestureRecognizers.Add(tap);
            }
            return label;
        }

        /// <summary>
        /// FillAndExpand lets two buttons placed side by side, such as cancel and next, share the
        /// row's width.
        /// </summary>
        private static IconTextButton Button(string text, Color color, string commandPath)
        {
            var button = new IconTextButton { CornerRadius = 8, Padding = new Thickness(10), BackgroundColor = color, Text = text, TextColor = Color.White, TextAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.FillAndExpand };
            button.SetBinding(IconTextButton.CommandProperty, commandPath);
            return button;
        }
    }
}
