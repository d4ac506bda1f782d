/*
 * An image with no model type (object).
 */
using System;

namespace Shared.Core.MVVM
{
    public class ImageViewModel : ImageViewModel<object>
    {
        public ImageViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }
    }
}
