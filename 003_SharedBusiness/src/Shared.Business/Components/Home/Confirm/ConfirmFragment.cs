/*
 * Builds the confirm panel of the booking page in code. It sets a ConfirmFragmentViewModel as the
 * binding context, then stacks the address, vehicle, price, promotion, note, schedule,
 * book-for-other and call rows, the booking button and a date-time picker inside one white frame.
 * Each row takes its text, command or visibility through binding paths into that view model.
 */
using Shared.Business.Form;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Confirm
{
    /// <summary>
    /// The confirm step of the home booking page: addresses, vehicle, promotion, note and the booking button
    /// </summary>
    public partial class ConfirmFragment
    {
        private DateTimePicker DateTimePicker;

        private void InitializeComponent()
        {
            BindingContext = new ConfirmFragmentViewModel();
            VerticalOptions = LayoutOptions.End;
            DateTimePicker = new DateTimePicker { FooterView = PickerFooter() };

            var from = new FromAddressLayout { IsVisibleRight = false };
            from.SetBinding(AddressLayout.TextProperty, "Property.SrcAddressVm.Text");
            from.SetBinding(AddressLayout.CommandProperty, "Property.SrcAddressVm.Command");

            var to = new ToAddressLayout();
            to.SetBinding(AddressLayout.TextProperty, "Property.DstAddressVm.Text");
            to.SetBinding(AddressLayout.CommandProperty, "Property.DstAddressVm.Command");
            to.SetBinding(AddressLayout.RightCommandProperty, "Property.DstAddressVm.RightCommand");
            to.SetBinding(AddressLayout.IsVisibleRightProperty, "Property.DstAddressVm.IsVisibleRight");
            to.SetBinding(AddressLayout.RightIconProperty, "Property.DstAddressVm.RightIcon");

            var to2 = new ToAddressLayout();
            to2.SetBinding(AddressLayout.TextProperty, "Property.DstAddressVm2.Text");
            to2.SetBinding(IsVisibleProperty, "Property.DstAddressVm2.IsVisible");
            to2.SetBinding(AddressLayout.CommandProperty, "Property.DstAddressVm2.Command");
            to2.SetBinding(AddressLayout.RightCommandProperty, "Property.DstAddressVm2.RightCommand");

            var vehicle = Row("ConfirmBookingProperty.ActiveVehicleTypeModel.VehicleName", "ConfirmBookingProperty.ShowVehicleTypes");
            var price = new Label { FontSize = FontDimen.Medium, FontAttributes = FontAttributes.Bold };
            price.SetBinding(Label.TextProperty, "ConfirmBookingProperty.ActiveVehicleTypeModel.PriceEstimate.Text");

            var promotion = Row("ConfirmBookingProperty.PromotionViewModel.Text", "ConfirmBookingProperty.PromotionViewModel.Command");
            var note = Tapped(Business.Resources.Strings.BookNotesTitle, "ConfirmBookingProperty.NoteViewModel.Command");
            note.Children.Add(Bound("ConfirmBookingProperty.NoteViewModel.Text"));
            var schedule = Row("Property.BookSchedule.Text", "Property.BookSchedule.Command");
            schedule.SetBinding(IsVisibleProperty, "Property.BookSchedule.IsVisible");
            var bookForOther = Row("ConfirmBookingProperty.BookForOther.Text", "ConfirmBookingProperty.BookForOther.Command");
            bookForOther.SetBinding(IsVisibleProperty, "ConfirmBookingProperty.BookForOther.IsVisible");
            var call = Tapped(Business.Resources.Strings.BtnCall, "ConfirmBookingProperty.CallButton.Command");
            call.SetBinding(IsVisibleProperty, "ConfirmBookingProperty.CallButton.IsVisible");

            var booking = new IconTextButton
            {
                CornerRadius = 8,
                BackgroundColor = Business.Resources.Colors.BookingButton,
                IconText = "\uF1B9",
                IconFontFamily = FontFamilyCore.FontAwesome5Solid,
                IconColor = Color.White,
                TextColor = Color.White,
                TextAttributes = FontAttributes.Bold
            };
            booking.SetBinding(IconTextButton.TextProperty, "TextBookTaxiBtn");
            booking.SetBinding(IconTextButton.CommandProperty, "Property.BookingCarCommand");

            Children.Add(new JFrame
            {
                CornerRadius = 10,
                BackgroundColor = Color.White,
                Margin = new Thickness(8),
                Padding = new Thickness(8),
                Content = new StackLayout
                {
                    Spacing = 6,
                    Children = { from, to, to2, vehicle, price, promotion, note, schedule, bookForOther, call, booking, DateTimePicker }
                }
            });
        }

        /// <summary>
        /// Row gives a bound text label that runs a bound command on tap. It is used for vehicle,
        /// promotion, schedule and book-for-other.
        /// </summary>
        private static Label Row(string textPath, string commandPath)
        {
            var label = Bound(textPath);
            AddTap(label, commandPath);
            return label;
        }

        private static Label Bound(string textPath)
        {
            var label = new Label { FontSize = FontDimen.Medium };
            label.SetBinding(Label.TextProperty, textPath);
            return label;
        }

        /// <summary>
        /// A row with a fixed label (the Strings the other confirm pages show), tapped for the command
        /// </summary>
        private static StackLayout Tapped(string text, string commandPath)
        {
            // Here the text is a fixed string rather than a binding, so only the command comes
            // from the view model.
            var row = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { new Label { Text = text, FontSize = FontDimen.Medium } } };
            AddTap(row, commandPath);
            return row;
        }

        /// <summary>
        /// The picker's buttons: dismiss closes it, OK takes the picked time (BookScheduleCommand)
        /// </summary>
        private View PickerFooter()
        {
            var dismiss = new Button { Text = Strings.BtnDismiss };
            // The lambda reads the DateTimePicker field at click time. PickerFooter runs inside
            // the picker's initializer before that field is assigned, and the field is set by the
            // time a click can happen.
            dismiss.Clicked += (sender, args) => DateTimePicker.IsOpen = false;
            var ok = new Button { Text = Strings.BtnOk };
            ok.SetBinding(Button.CommandProperty, "Property.BookScheduleCommand");
            return new StackLayout { Orientation = StackOrientation.Horizontal, Children = { dismiss, ok } };
        }

        private static void AddTap(View view, string commandPath)
        {
            var tap = new TapGestureRecognizer();
            // The command is bound on the recognizer itself, so it resolves against the binding
            // context the view inherits from the fragment.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            view.GestureRecognizers.Add(tap);
        }
    }
}
