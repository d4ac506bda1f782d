/*
 * Adds a tap recognizer to each child view of a StackLayout, both those present at attach time and
 * those added later, and on tap runs Command with the tapped view's BindingContext.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Shared.Core.Behavior
{
    /// <summary>
    /// For a StackLayout filled by BindableLayout: a tap on an item's view runs Command with that item.
    /// The behavior takes the layout's BindingContext so its bindings resolve there.
    /// </summary>
    public class StackLayoutItemTappedBehavior : Behavior<StackLayout>
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(StackLayoutItemTappedBehavior));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        protected override void OnAttachedTo(StackLayout bindable)
        {
            base.OnAttachedTo(bindable);
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnBindingContextChanged;
            // ChildAdded catches views added after attaching; the loop below covers those already
            // there.
            bindable.ChildAdded += OnChildAdded;
            foreach (var child in bindable.Children)
            {
                AddTap(child);
            }
        }

        protected override void OnDetachingFrom(StackLayout bindable)
        {
            bindable.ChildAdded -= OnChildAdded;
            bindable.BindingContextChanged -= OnBindingContextChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = ((BindableObject)sender).BindingContext;
        }

        private void OnChildAdded(object sender, ElementEventArgs e)
        {
            // Only View children can hold gesture recognizers.
            if (e.Element is View view)
            {
                AddTap(view);
            }
        }

        private void AddTap(View view)
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                // Read at tap time, so the view's current item is passed even if its context
                // changed after the recognizer was added.
                var item = view.BindingContext;
                var command = Command;
                // Nothing runs when no Command is bound or CanExecute refuses the item.
                if (command != null && command.CanExecute(item))
                {
                    command.Execute(item);
                }
            };
            view.GestureRecognizers.Add(tap);
        }
    }
}
