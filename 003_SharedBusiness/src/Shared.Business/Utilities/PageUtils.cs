/*
 * Helpers over the Xamarin.Forms navigation of the application's main page: reading the top page
 * or modal, checking whether a page type is on the stack, and trimming the stack back to a page
 * found by its Id. Every member reads Application.Current.MainPage on each call, so it acts on
 * whichever page is the main page at that moment. NotifyOnSoftKeyboard uses the top-page lookups
 * to pass keyboard visibility on to the current view model.
 */
using System;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.Log;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Utilities
{
    public static class PageUtils
    {
        static Page MainPage => Application.Current.MainPage;
		
        /// <summary>
        /// 导航页面
        /// </summary>
        public static INavigation Navigation => MainPage.Navigation;

        public static Page GetLastPage()
        {
            // count is a nullable int. When the stack is null, the comparison is false and null is
            // returned, just as it is for an empty stack.
            var count = Navigation.NavigationStack?.Count;
            if (count > 0)
            {
                return Navigation.NavigationStack[Navigation.NavigationStack.Count - 1];
            }

            return null;
        }
        
        public static Page GetLastModal()
        {
            var count = Navigation.ModalStack?.Count;
            if (count > 0)
            {
                return Navigation.ModalStack[Navigation.ModalStack.Count - 1];
            }

            return null;
        }

        /// <summary>
        /// Compares exact runtime types, so a page derived from the given type does not count as a
        /// match.
        /// </summary>
        public static bool CheckExistedPage(Type type)
        {
            var navigationStack = Navigation.NavigationStack;
            if (navigationStack.Count > 0)
            {
                foreach (var page in navigationStack)
                {
                    if (page.GetType() == type)
                        return true;
                }
            }

            return false;
        }
        
        public static async void GoToPage(Guid pageId)
        {
            var navigationStack = Navigation.NavigationStack;
            if (navigationStack.Count <= 1)
            {
                return;
            }
            
            // An unmatched Id leaves index at 0, so an unknown pageId trims back to the root page.
            // If the Id appears more than once, the last match wins.
            var index = 0;
            for (var i = 0; i < navigationStack.Count; i++)
            {
                if (navigationStack[i].Id == pageId)
                {
                    index = i;
                }
            }
            
            Logger.Debug("GoToPage =>>", $"navigationStack.Count = {navigationStack.Count}, index = {index}");

            // With two pages and the target at the root, there is nothing between them to remove,
            // so a single pop is enough.
            if (navigationStack.Count == 2 && index == 0)
            {
                await Navigation.PopAsync();
                return;
            }

            if (index == navigationStack.Count - 1)
            {
                return;
            }

            // Removing from just below the top downward keeps the lower indices valid. Example:
            // for stack A,B,C,D,E with B at index 1, D and then C are removed, and the pop then
            // leaves A,B with B on top.
            for (var i = navigationStack.Count - 2; i > index; i--)
            {
                Navigation.RemovePage(Navigation.NavigationStack[i]);
            }

            await Navigation.PopAsync();
        }

        public static async void RemoveCenterPage(Guid pageId)
        {
            var navigationStack = Navigation.NavigationStack;
            if (navigationStack.Count <= 1)
            {
                return;
            }

            var index = 0;
            for (var i = 0; i < navigationStack.Count; i++)
            {
                if (navigationStack[i].Id == pageId)
                {
                    index = i;
                }
            }
            
            Logger.Debug("RemoveCenterPage =>>", $"navigationStack.Count = {navigationStack.Count}, index = {index}");

            // Unlike GoToPage, the top page stays here: for A,B,C,D,E with B at index 1, D and C
            // are removed, leaving A,B,E.
            if (index == navigationStack.Count - 1)
            {
                return;
            }

            for (var i = navigationStack.Count - 2; i > index; i--)
            {
                Navigation.RemovePage(Navigation.NavigationStack[i]);
            }
        }

        public static void RemovePreviousPage()
        {
            var count = Navigation.NavigationStack.Count;
            if (count < 2)
            {
                return;
            }
            // Index count - 2 is the page just under the visible one. A stack with one page or
            // none is left untouched.
            Navigation.RemovePage(Navigation.NavigationStack[count - 2]);
        }
        
        public static void NotifyOnSoftKeyboard(bool isVisible)
        {
            if (MainPage is NavigationPage)
            {
                var page = GetLastPage();
                // The top page of the navigation stack is tried first, and the top modal is tried
                // only if that page's view model does not implement ISoftKeyboardCycle.
                if (page?.BindingContext is ISoftKeyboardCycle)
                {
                    page.BindingContext.CastObject<ISoftKeyboardCycle>().NotifyOnSoftKeyboard(isVisible);
                    return;
                }
                page = GetLastModal();
                if (page?.BindingContext is ISoftKeyboardCycle)
                {
                    page.BindingContext.CastObject<ISoftKeyboardCycle>().NotifyOnSoftKeyboard(isVisible);
                }
            }
            else if (MainPage?.BindingContext is ISoftKeyboardCycle)
            {
                MainPage.BindingContext.CastObject<ISoftKeyboardCycle>().NotifyOnSoftKeyboard(isVisible);
            }
        }
        
        public static Page GetTopPage()
        {
            return MainPage is NavigationPage ? GetLastPage() : MainPage;
        }
    }
}
