using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;

namespace Shared.Business.Components.Home.Confirm
{
    /// <summary>
    /// A confirm fragment as ConfirmBookingProcess sees it
    /// </summary>
    public interface IConfirmBookingProcess
    {
        ConfirmBookingFragmentProperty ConfirmBookingProperty { get; }

        MapManager MapManager { get; }

        NextFragment NextFragment { get; }
    }
}
