using Xamarin.Forms;

namespace Shared.Business.Components.Home.Main
{
    /// <summary>
    /// One line of a price detail: a name and an amount, taken off the total when IsMinus
    /// </summary>
    public class OrderPriceDetailItem
    {
        public string Name { get; set; }

        public double Value { get; set; }

        public bool IsMinus { get; set; }

        public Color TextColor { get; set; } = Color.Default;
    }
}
