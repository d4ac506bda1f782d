using System.Collections.Generic;
using Shared.Core.Interface;

namespace Shared.Business
{
    /// <summary>
    /// Keeps the view models that listen to the soft keyboard while their page shows,
    /// and tells them when the device reports the keyboard showing or hiding.
    /// </summary>
    public class SoftKeyboardHandler
    {
        private readonly List<ISoftKeyboardCycle> _cycles = new List<ISoftKeyboardCycle>();

        public static SoftKeyboardHandler Current { get; } = new SoftKeyboardHandler();

        public void Subscribe(ISoftKeyboardCycle cycle)
        {
            if (!_cycles.Contains(cycle))
            {
                _cycles.Add(cycle);
            }
        }

        public void UnSubscribe(ISoftKeyboardCycle cycle)
        {
            _cycles.Remove(cycle);
        }

        public void Notify(bool isVisible)
        {
            foreach (var cycle in _cycles.ToArray())
            {
                cycle.NotifyOnSoftKeyboard(isVisible);
            }
        }
    }
}
