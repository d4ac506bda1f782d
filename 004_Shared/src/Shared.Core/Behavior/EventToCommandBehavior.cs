/*
 * Bridges a named event of a visual element to an ICommand by reflection. Attaching looks up the
 * event by EventName, binds the one private OnEvent method to that event's delegate type and
 * subscribes it, keeping both so detaching can unsubscribe the same delegate. A
 * BindingContextChanged subscription keeps the behavior's context level with the element's.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace Shared.Core.Behavior
{
    /// <summary>
    /// Runs Command when the element raises the event named EventName, with CommandParameter (or, when none is
    /// set, the event's arguments). The behavior takes the element's BindingContext so its bindings resolve there.
    /// </summary>
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

        /// <summary>
        /// OnEvent takes object for both arguments so one method can be bound to handler types
        /// whose sender and argument types are reference types.
        /// </summary>
        private static readonly MethodInfo OnEventMethod =
            typeof(EventToCommandBehavior).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance);

        private EventInfo _eventInfo;
        private Delegate _handler;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            // A behavior does not inherit its element's context, so it is copied here and kept
            // current by the handler below.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnBindingContextChanged;

            // EventName must already be set when the behavior attaches; a name the element's type
            // lacks throws.
            _eventInfo = bindable.GetType().GetRuntimeEvent(EventName);
            if (_eventInfo == null)
            {
                throw new ArgumentException($"{nameof(EventToCommandBehavior)}: no event '{EventName}' on {bindable.GetType().Name}");
            }

            // Kept in a field because removal needs the same delegate instance that was added.
            _handler = OnEventMethod.CreateDelegate(_eventInfo.EventHandlerType, this);
            _eventInfo.AddEventHandler(bindable, _handler);
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            _eventInfo?.RemoveEventHandler(bindable, _handler);
            bindable.BindingContextChanged -= OnBindingContextChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = ((BindableObject)sender).BindingContext;
        }

        private void OnEvent(object sender, object eventArgs)
        {
            var command = Command;
            // A set CommandParameter wins; the event's arguments are passed only when it is null,
            // and CanExecute sees the same value.
            var parameter = CommandParameter ?? eventArgs;
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
