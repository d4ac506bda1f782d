using System.Collections.ObjectModel;
using System.Linq;
using BelroZo.Tests.Jobs;
using Shared.Business.Components.Home.Rating;
using Shared.Business.Components.MemberCard;
using Shared.Business.Popups;
using Shared.Business.Resources;
using Shared.Connect.Http;
using Syncfusion.SfRating.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace BelroZo.Tests.Core
{
    /// <summary>Rules of the app that rest on the phone's main thread and bindings behaving as on a phone.</summary>
    [Collection(nameof(AppCollection))]
    public class PhoneTests
    {
        private readonly AppFixture _app;

        public PhoneTests(AppFixture app) => _app = app;

        /// <summary>J34: the member card is what the server's reply holds, read right after the call's await.</summary>
        [Fact]
        public void MemberCardHoldsTheServersBalance()
        {
            _app.SignedIn();
            var customer = _app.Server.State.Find(AppFixture.Phone);
            var before = customer.Balance;
            try
            {
                // The balance is changed under the lock on State and restored in finally, so later
                // tests in the collection see the original value.
                lock (_app.Server.State) customer.Balance = 123000;
                CustGetCardDetailV3Response card = null;
                // The call runs on the main thread, and the test blocks until the card has
                // arrived.
                MainThread.InvokeOnMainThreadAsync(async () => card = await MemberCardUtils.GetMemberCard()).GetAwaiter().GetResult();

                Assert.Equal(123000, card.CardDetail?.CurrentMoney);
            }
            finally
            {
                lock (_app.Server.State) customer.Balance = before;
            }
        }

        /// <summary>J23: the rating label names the stars just tapped, not the previous tap's.</summary>
        [Fact]
        public void RatingLabelNamesTheStarsJustTapped()
        {
            string label = null;
            _app.OnMain(() =>
            {
                var page = new RatingPage();
                // Setting Value stands for the tap. The label is read in the same main-thread
                // step, so it must already reflect this tap.
                Descendants(page).OfType<SfRating>().Single().Value = 4;
                label = ((RatingPageViewModel)page.BindingContext).RateType;
            });

            Assert.Equal(Strings.RatingGreat, label);
        }

        /// <summary>J52: a list popup (goods type, payment, service) shows its items and hands back the one tapped.</summary>
        [Fact]
        public void ListPopupShowsItsItemsAndHandsBackTheOneTapped()
        {
            RadioListItem<int> chosen = null;
            _app.OnMain(() => RadioListPopup.Show(new RadioListParams<int>
            {
                Title = "Loại hàng",
                DataSource = new ObservableCollection<RadioListItem<int>>
                {
                    new RadioListItem<int> { Key = 1, Name = "Tài liệu" },
                    new RadioListItem<int> { Key = 2, Name = "Thực phẩm" }
                },
                ItemClick = item => chosen = item
            }));
            _app.See("Tài liệu");

            _app.Screen.Tap("Thực phẩm");

            Assert.Equal(2, chosen?.Key);
            // After the tap the popup is closed and no longer rendered.
            Assert.DoesNotContain("RadioListPopup", _app.Screen.Render());
        }

        /// <summary>
        /// A depth-first walk over the logical children, each child coming before its own
        /// descendants.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Element> Descendants(Element element) =>
            element.LogicalChildren.SelectMany(child => new[] { child }.Concat(Descendants(child)));
    }
}
