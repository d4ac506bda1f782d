/*
 * Loads a booking confirmation grid from XAML and hands the caller's booking parameters to its
 * binding context's view model.
 */
using System;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmFragmentJalbeTor2023 : MainGrid
    {
        public BookingConfirmFragmentJalbeTor2023(BookingFragmentParam param)
        {
            this.InitializeComponent();

            // Must follow InitializeComponent, so the context is read only after the XAML has
            // loaded.
            this.BindingContext.CastObject<BookingFragmentViewModel>().UpdateParam(param);
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
        }
    }
}
