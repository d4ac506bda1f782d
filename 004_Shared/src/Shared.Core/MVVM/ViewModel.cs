using System;
using System.Collections.Generic;
using Shared.Core.Dialog;
using Shared.Core.Utilities;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// Base view model of pages and views: the page calls its life-cycle methods.
    /// </summary>
    public class ViewModel : BindableBase
    {
        private string _title;

        /// <summary>
        /// Id of the page the view model is bound to (set by LfContentPage)
        /// </summary>
        public Guid Id { get; set; }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public virtual void OnCreateView()
        {
        }

        public virtual void OnAppearView()
        {
        }

        public virtual void OnAfterAppearing()
        {
        }

        public virtual void OnDisappearView()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnSleep()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void AfterNewNavigationPage()
        {
        }

        /// <summary>
        /// True when the view model handled the back button.
        /// </summary>
        public virtual bool OnBackButtonPressed()
        {
            return false;
        }

        public virtual void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null)
        {
        }

        public void OnSizeChanged(double width, double height)
        {
            SizeChanged(width, height);
        }

        protected virtual void SizeChanged(double width, double height)
        {
        }

        /// <summary>
        /// Whether the page offers the developer tools; on in debug builds.
        /// </summary>
        public virtual bool IsDeveloper()
        {
            return Utils.IsDebug();
        }

        public bool IsNetConnected()
        {
            return Utils.IsNetConnected();
        }

        /// <summary>
        /// True when online; otherwise shows the network dialog and returns false.
        /// </summary>
        public bool IsShowConnectedNetwork()
        {
            if (IsNetConnected())
            {
                return true;
            }

            _ = NetworkDialog.Show();
            return false;
        }
    }
}
