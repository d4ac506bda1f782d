/*
 * An Entry subclass that adds no behaviour of its own.
 */
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public class AutoFillControl : Entry
    {
        public AutoFillControl()
        {
        }
    }
}
