// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System.Windows.Input;

namespace Xamarin.Forms
{
    public abstract class BaseMenuItem : Element
    {
    }

    public class MenuItem : BaseMenuItem
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(MenuItem), null);
        public static readonly BindableProperty IconImageSourceProperty = BindableProperty.Create(nameof(IconImageSource), typeof(ImageSource), typeof(MenuItem), null);

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public ImageSource IconImageSource { get => (ImageSource)GetValue(IconImageSourceProperty); set => SetValue(IconImageSourceProperty, value); }

        // the item is pressed: its command runs if it can
        public void Activate()
        {
            // Xamarin.Forms passes CommandParameter and raises Clicked here; this stub passes null
            // and raises nothing.
            if (Command != null && Command.CanExecute(null))
            {
                Command.Execute(null);
            }
        }
    }

    public class ToolbarItem : MenuItem
    {
    }
}
