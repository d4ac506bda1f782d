/*
 * Runs a page for editing a trip with one pickup and up to two destinations, using state inherited
 * from the base view model. Each select command opens the address search page with a callback.
 * That callback writes the chosen address into ActiveBooked and into the matching display string.
 * The add and remove commands only toggle visibility flags. Accept just navigates back, because
 * the callbacks have already stored every choice in ActiveBooked.
 */
using Shared.Connect.Model;
using Shared.Business.Components.Search;
using Shared.Business.Resources;
using Shared.Business.Utilities;
using Shared.Core.MVVM;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.GalteTix.Book.ViewCar;

namespace Shared.Business.ZDeveloper.ZUtils
{
    public class ZMultipleDestinationPageViewModel : DriverInfoFragmentGalteTixViewModel
    {
        #region Properties
        public DelegateCommand RemoveToAddress2Command { get; set; }
        public DelegateCommand SelectFromAddressCommand { get; set; }
        public DelegateCommand SelectToAddressCommand { get; set; }
        public DelegateCommand SelectToAddress2Command { get; set; }
        public DelegateCommand AddToAddressCommand { get; set; }
        public DelegateCommand AcceptCommand { get; set; }
        #endregion Properties
        #region Constructors
        public ZMultipleDestinationPageViewModel()
        {
            // Only the display text and IsVisibleRight change here; ActiveBooked.DstAddress2,
            // IsVisibleRight2 and IsVisibleToAddress2 keep their current values.
            RemoveToAddress2Command = new DelegateCommand(() =>
            {
                ToAddress2 = string.Empty;
                IsVisibleRight = true;
            });
            // Setting the flags is idempotent, so running this twice leaves the same state as
            // running it once.
            AddToAddressCommand = new DelegateCommand(() =>
            {
                IsVisibleRight = false;
                IsVisibleRight2 = true;
                IsVisibleToAddress2 = true;
            });
            SelectFromAddressCommand = new DelegateCommand(() =>
            {
                // The search page starts from the stored pickup as both current and default. When
                // a pick comes back, HandleAddress updates the model and the display string
                // together, so the two stay in step; textSearch is not used.
                SearchAddressPageParams searchAddressPageParams = new SearchAddressPageParams
                {
                    CurrentAddress = ActiveBooked.SrcAddress,
                    DefaultAddress = ActiveBooked.SrcAddress,
                    Source = SourceSearch.From,
                    Back = PageMap.Back,
                    HandleAddress = (address, textSearch) =>
                    {
                        ActiveBooked.SrcAddress = new BaAddress(address);
                        FromAddress = UiUtils.UpdateAddress(address);
                    }
                };
                PageMap.ShowSearchAddressPage(searchAddressPageParams);
            });
            SelectToAddressCommand = new DelegateCommand(() =>
            {
                // Works like the pickup flow, but reads and writes ActiveBooked.DstAddress and
                // ToAddress.
                SearchAddressPageParams searchAddressPageParams = new SearchAddressPageParams
                {
                    CurrentAddress = ActiveBooked.DstAddress,
                    DefaultAddress = ActiveBooked.DstAddress,
                    Source = SourceSearch.To,
                    Back = PageMap.Back,
                    HandleAddress = (address, textSearch) =>
                    {
                        ActiveBooked.DstAddress = new BaAddress(address);
                        ToAddress = UiUtils.UpdateAddress(address);
                    }
                };
                PageMap.ShowSearchAddressPage(searchAddressPageParams);
            });
            SelectToAddress2Command = new DelegateCommand(() =>
            {
                // Passes SourceSearch.To, as the first destination does, so only the callback
                // decides which slot receives the address.
                SearchAddressPageParams searchAddressPageParams = new SearchAddressPageParams
                {
                    CurrentAddress = ActiveBooked.DstAddress2,
                    DefaultAddress = ActiveBooked.DstAddress2,
                    Source = SourceSearch.To,
                    Back = PageMap.Back,
                    HandleAddress = (address, textSearch) =>
                    {
                        ActiveBooked.DstAddress2 = new BaAddress(address);
                        ToAddress2 = UiUtils.UpdateAddress(address);
                    }
                };
                PageMap.ShowSearchAddressPage(searchAddressPageParams);
            });
            // No save step is needed, since each HandleAddress callback has already written to
            // ActiveBooked.
            AcceptCommand = new DelegateCommand(() => PageMap.Back());
        }
        #endregion Constructors

        #region Ulilities
        /// <summary>
        /// Sets all three display strings, then derives the flags from ToAddress2. A non-empty
        /// result makes IsVisibleRight2 true and IsVisibleRight false, which is the reverse of what
        /// RemoveToAddress2Command leaves behind.
        /// </summary>
        public void UpdateAddress()
        {
            // Only the pickup text is wrapped by the Strings.SrcAddressDisplay format; both
            // destinations use the plain UiUtils.UpdateAddress result.
            FromAddress = string.Format(Strings.SrcAddressDisplay, UiUtils.UpdateAddress(new BaAddress { Name = "fake FromAddress", FormattedAddress = "fake FormattedAddress" }));
            ToAddress = UiUtils.UpdateAddress(new BaAddress { Name = "fake ToAddress", FormattedAddress = "fake ToAddress FormattedAddress" });
            ToAddress2 = UiUtils.UpdateAddress(new BaAddress { Name = "fake ToAddress2", FormattedAddress = "fake ToAddress2 FormattedAddress" });
            IsVisibleRight2 = !string.IsNullOrEmpty(ToAddress2);
            IsVisibleRight = string.IsNullOrEmpty(ToAddress2);
        }
        #endregion Ulilities

    }
}
