using System.Windows.Input;
using Syncfusion.SfNavigationDrawer.XForms;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// The side menu of the home page: runs ToggleCommand with itself each time the drawer opens or closes.
    /// </summary>
    public class JNavigationDrawer : SfNavigationDrawer
    {
        public static readonly BindableProperty ToggleCommandProperty = BindableProperty.Create(nameof(ToggleCommand), typeof(ICommand), typeof(JNavigationDrawer), null);

        public ICommand ToggleCommand
        {
            get => (ICommand)GetValue(ToggleCommandProperty);
            set => SetValue(ToggleCommandProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(IsOpen))
            {
                ToggleCommand?.Execute(this);
            }
        }
    }
}
