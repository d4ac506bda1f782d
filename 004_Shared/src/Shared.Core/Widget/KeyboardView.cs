using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// The grid that holds a form; the platform keeps it above the soft keyboard.
    /// </summary>
    [ContentProperty("Children")]
    public class KeyboardView : Grid
    {
    }
}
