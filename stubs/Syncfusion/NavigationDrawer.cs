// Stand-in for Syncfusion Essential Studio for Xamarin (not served here): only the members this project calls, written from its callers.
using Xamarin.Forms;

namespace Syncfusion.SfNavigationDrawer.XForms
{
    /// <summary>The main view is always shown; the drawer's header and content views join the element tree while the drawer is open.</summary>
    public class SfNavigationDrawer : View
    {
        public static readonly BindableProperty DrawerHeaderHeightProperty = BindableProperty.Create(nameof(DrawerHeaderHeight), typeof(double), typeof(SfNavigationDrawer), 0d);

        public static readonly BindableProperty EnableSwipeGestureProperty = BindableProperty.Create(nameof(EnableSwipeGesture), typeof(bool), typeof(SfNavigationDrawer), true);

        private View _contentView;
        private View _drawerHeaderView;
        private View _drawerContentView;
        private bool _isOpen;

        public View ContentView
        {
            get => _contentView;
            set
            {
                RemoveLogicalChild(_contentView);
                _contentView = value;
                AddLogicalChild(value);
            }
        }

        public View DrawerHeaderView
        {
            get => _drawerHeaderView;
            set
            {
                if (_isOpen) RemoveLogicalChild(_drawerHeaderView);
                _drawerHeaderView = value;
                if (_isOpen) AddLogicalChild(value);
            }
        }

        public View DrawerContentView
        {
            get => _drawerContentView;
            set
            {
                if (_isOpen) RemoveLogicalChild(_drawerContentView);
                _drawerContentView = value;
                if (_isOpen) AddLogicalChild(value);
            }
        }

        public double DrawerHeaderHeight
        {
            get => (double)GetValue(DrawerHeaderHeightProperty);
            set => SetValue(DrawerHeaderHeightProperty, value);
        }

        public double DrawerFooterHeight { get; set; }

        public bool EnableSwipeGesture
        {
            get => (bool)GetValue(EnableSwipeGestureProperty);
            set => SetValue(EnableSwipeGestureProperty, value);
        }

        public bool IsOpen => _isOpen;

        public void ToggleDrawer()
        {
            _isOpen = !_isOpen;
            OnPropertyChanged(nameof(IsOpen));
            if (_isOpen)
            {
                AddLogicalChild(_drawerHeaderView);
                AddLogicalChild(_drawerContentView);
            }
            else
            {
                RemoveLogicalChild(_drawerHeaderView);
                RemoveLogicalChild(_drawerContentView);
            }
        }
    }
}

namespace Syncfusion.XForms.NavigationDrawer
{
    // imported by the project with nothing used from it: the namespace only has to exist
    internal static class NamespaceMarker
    {
    }
}
