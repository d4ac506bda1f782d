namespace Shared.Business.Components.Register
{
    /// <summary>
    /// The advertise shown when a return (back) route is booked: its image and the web page it opens.
    /// </summary>
    public class BackRouteAdvertiseParam
    {
        public string LinkImage { get; set; }

        public string LinkWeb { get; set; }
    }
}
