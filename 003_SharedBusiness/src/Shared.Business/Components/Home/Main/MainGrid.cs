using System;
using Shared.Core;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Main
{
    public class MainGrid : Grid
    {
        /// <summary>
        /// Id trong map giúp define fragment đó là hiện ở tab nào, .... 
        /// </summary>
        public int ControllerId { get; set; }

        /// <summary>
        /// Dùng để lấy view model của fragment 
        /// </summary>
        public ViewModel ViewModel
        {
            // Returns null when the BindingContext is not a ViewModel.
            get => BindingContext as ViewModel;
            set => BindingContext = value;
        }

        /// <summary>
        /// Nothing in this class attaches this handler. Senders that are not a View are ignored,
        /// and the size is forwarded only when a ViewModel is bound.
        /// </summary>
        protected void OnSizeChanged(object sender, EventArgs e)
        {
            var view = sender.CastObject<View>();
            if (view == null)
            {
                return;
            }

            ViewModel?.OnSizeChanged(view.Width, view.Height);
        }
    }
}
