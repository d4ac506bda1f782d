using Shared.Business.Components.Home.Main;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
    public partial class BookingConfirmFragmentJalbeTor2023 : MainGrid
    {
    }
}
