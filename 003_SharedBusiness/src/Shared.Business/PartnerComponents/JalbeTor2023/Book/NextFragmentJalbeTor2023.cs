using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.PartnerComponents.JalbeTor;
using Shared.Business.PartnerComponents.JalbeTor2023.Rating;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
    /// <summary>
    /// The booking steps of JalbeTor 2023: JalbeTor's companies by route, its own confirm fragment, TCP process
    /// and rating view.
    /// </summary>
    public class NextFragmentJalbeTor2023 : JalbeTorNextFragment
    {
        public NextFragmentJalbeTor2023(IPageViewModel pageViewModel) : base(pageViewModel)
        {
        }

        public override ViewCarTcpProcess CreateViewCarTcpProcess(BookingPageViewModel model)
        {
            return new ViewCarTcpProcessJalbeTor2023(model);
        }

        protected override void ShowBookingConfirmFragment(BookingFragmentParam param)
        {
            IPageViewModel.ShowView(new BookingConfirmFragmentJalbeTor2023(param));
        }

        /// <summary>
        /// The confirm step of a taxi booking is this theme's own confirm fragment; a delivery order keeps its route's
        /// </summary>
        public override void ShowConfirmFragment(ConfirmFragmentParam param = null)
        {
            if (param != null)
            {
                base.ShowConfirmFragment(param);
                return;
            }

            ShowBookingConfirmFragment(new BookingFragmentParam());
        }

        public override void ShowConfirmFragment(BookingFragmentParam bookingFragmentParam, ConfirmFragmentParam param = null)
        {
            ShowBookingConfirmFragment(bookingFragmentParam);
        }

        public override void ShowBookingRating()
        {
            IPageViewModel.Header.SetHideHeader();
            IPageViewModel.ShowView(new RatingMainGrid());
        }
    }
}
