/*
 * Base page that forwards its lifecycle to the ViewModel held in BindingContext. OnAppearing uses
 * _isStart to call OnCreateView on the first appearance and OnAppearView on later ones, then calls
 * OnAfterAppearing every time. OnDisappearing calls OnDisappearView. The page itself never calls
 * OnResume, OnSleep, OnDestroy, AfterNewNavigationPage or the Android result hooks; each of these
 * forwards only when a ViewModel is bound.
 */
using System.Collections.Generic;
using Shared.Core.Interface;
using Shared.Core.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Shared.Core.Widget
{
    /// <summary>
    /// Base page of the app: passes the page life cycle (first appearance, later appearances, disappearance,
    /// sleep / resume, destroy, back button, activity and permission results) to its view model.
    /// </summary>
    [ContentProperty("Content")]
    public class LfContentPage : ContentPage, ILifecycleView, IActivityResultAndroid, IPermissionsResultAndroid
    {
        /// <summary>
        /// Stays false until the first OnAppearing or a direct OnCreateView call. Once it is true,
        /// appearances go to OnAppearView instead.
        /// </summary>
        protected bool _isStart;

        public ViewModel ViewModel
        {
            // This is null when BindingContext is not a ViewModel, and every forward below then
            // does nothing.
            get => BindingContext as ViewModel;
            set => BindingContext = value;
        }

        public LfContentPage()
        {
            // This runs in the base constructor, so an override of IsUseSafeArea runs before the
            // subclass's own constructor body and cannot rely on fields that body sets.
            On<iOS>().SetUseSafeArea(IsUseSafeArea());
        }

        protected virtual bool IsUseSafeArea()
        {
            return true;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (ViewModel != null)
            {
                // Gives the view model this page's Id each time a ViewModel is bound.
                ViewModel.Id = Id;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (!_isStart)
            {
                _isStart = true;
                OnCreateView();
            }
            else
            {
                OnAppearView();
            }

            OnAfterAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            OnDisappearView();
        }

        /// <summary>
        /// True when the view model handled the back button; otherwise the page goes back as usual.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            var viewModel = ViewModel;
            if (viewModel != null && viewModel.OnBackButtonPressed())
            {
                return true;
            }

            return base.OnBackButtonPressed();
        }

        public virtual void OnCreateView()
        {
            _isStart = true;
            ViewModel?.OnCreateView();
        }

        public virtual void OnAppearView()
        {
            ViewModel?.OnAppearView();
        }

        public virtual void OnAfterAppearing()
        {
            ViewModel?.OnAfterAppearing();
        }

        public virtual void OnDisappearView()
        {
            ViewModel?.OnDisappearView();
        }

        public virtual void OnResume()
        {
            ViewModel?.OnResume();
        }

        public virtual void OnSleep()
        {
            ViewModel?.OnSleep();
        }

        public virtual void OnDestroy()
        {
            ViewModel?.OnDestroy();
        }

        public virtual void AfterNewNavigationPage()
        {
            ViewModel?.AfterNewNavigationPage();
        }

        public virtual void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null)
        {
            ViewModel?.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// Casts BindingContext to IPermissionsResultAndroid instead of using ViewModel. A context
        /// that implements the interface gets the result even if it is not a ViewModel, and a
        /// ViewModel that does not implement it gets nothing.
        /// </summary>
        public virtual void OnPermissionsResult(int requestCode, string[] permissions, int[] grantResults)
        {
            (BindingContext as IPermissionsResultAndroid)?.OnPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
