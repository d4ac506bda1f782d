/*
 * Guards an action against repeated clicks: the first click runs it and sets a flag, later clicks
 * are ignored, and every click starts a one-second fire-and-forget delay that clears the flag.
 */
using System;
using System.Threading.Tasks;

namespace Shared.Core.Utilities
{
    public class ClickHandler
    {
        private bool _clicked;
        private readonly Action<object, EventArgs> _action;

        public ClickHandler(Action<object, EventArgs> action)
        {
            _action = action;
        }

        public void Click(object sender, EventArgs e)
        {
            if (!_clicked)
            {
                _action.Invoke(sender, e);
                _clicked = true;
            }

            Wait();
        }

        private async void Wait()
        {
            await Task.Delay(1000);
            await Task.Run(() => _clicked = false);
        }
    }
}
