/*
 * Builds a page of five state buttons, one for each HistoryFilterStateEnum value it offers, each
 * labelled from Strings. Every button's click goes to Apply, which writes into the
 * HistoryPageParam the caller passed in and then sends that same object through MessagingCenter.
 * MessagingCenter.Send needs a reference type, so the caller's object is changed directly and is
 * never copied.
 */
using System;
using Shared.Business.Components.History;
using Shared.Business.Resources;
using Shared.Connect.Controller.ApiHistory;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
    /// <summary>
    /// The history filter (shown modally): picking a trip state writes it into the history's parameter, marks the
    /// filter active unless "all" is picked, tells the history (MessagingCenter, this type's name) and closes.
    /// </summary>
    public class HistoryFilterModal : LfContentPage
    {
        /// <summary>
        /// The history page's own parameter object, shared with the caller, so every write in Apply
        /// lands on the object the history holds.
        /// </summary>
        private readonly HistoryPageParam _param;

        public HistoryFilterModal(HistoryPageParam param)
        {
            _param = param;
            Title = Strings.HistoryFilterTitle;

            var layout = new StackLayout { Padding = 20, Spacing = 10 };
            layout.Children.Add(new Label { Text = Strings.TripStatus, FontAttributes = FontAttributes.Bold });
            layout.Children.Add(StateButton(Strings.ShowAll, HistoryFilterStateEnum.All));
            layout.Children.Add(StateButton(Strings.TripInProgress, HistoryFilterStateEnum.OnGoing));
            layout.Children.Add(StateButton(Strings.CanceledTrip, HistoryFilterStateEnum.NoComplete));
            layout.Children.Add(StateButton(Strings.CompletedTrip, HistoryFilterStateEnum.Complete));
            layout.Children.Add(StateButton(Strings.FinishedTrip, HistoryFilterStateEnum.Finish));
            Content = layout;
        }

        private Button StateButton(string text, HistoryFilterStateEnum state)
        {
            // The tick is set only when the page is built, on the button whose state equals the
            // current FilterState; the buttons are never redrawn after Apply, because the page
            // closes at once.
            var button = new Button { Text = _param.FilterState == state ? "✓ " + text : text };
            button.Clicked += (sender, args) => Apply(state);
            return button;
        }

        private async void Apply(HistoryFilterStateEnum state)
        {
            // Both fields are written before Send so that subscribers reading the sender see the
            // new values. For example, picking Complete sets IsActive to true, and picking All
            // sets it back to false.
            _param.FilterState = state;
            _param.IsActive = state != HistoryFilterStateEnum.All;
            MessagingCenter.Send(_param, nameof(HistoryFilterModal));
            await Navigation.PopModalAsync();
        }
    }
}
