/*
 * A Grid that exposes its BindingContext as a ViewModel and passes the create, appear and
 * disappear calls of ILifecycleView on to it.
 */
using System;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public class JGrid : Grid, ILifecycleView
    {
        public ViewModel ViewModel
        {
            get
            {
                // Reading ViewModel throws ArgumentException when the BindingContext is null or of
                // another type, while the lifecycle methods below do nothing in that case.
                if (BindingContext is ViewModel vm)
                    return vm;
                else
                    throw new ArgumentException("View model không phải là Shared.Core.MVVM.ViewModel");
            }

            set => BindingContext = value;
        }
        public virtual void OnCreateView()
        {
            (BindingContext as ViewModel)?.OnCreateView();
        }

        public virtual void OnAppearView()
        {
            (BindingContext as ViewModel)?.OnAppearView();
        }

        public virtual void OnDisappearView()
        {
            (BindingContext as ViewModel)?.OnDisappearView();
        }
        public JGrid()
        {
        }

    }
}
