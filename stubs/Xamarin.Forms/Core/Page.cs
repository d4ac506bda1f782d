// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public interface INavigation
    {
        IReadOnlyList<Page> NavigationStack { get; }

        IReadOnlyList<Page> ModalStack { get; }

        Task PushAsync(Page page);

        Task<Page> PopAsync();

        Task PopToRootAsync();

        void RemovePage(Page page);

        Task PushModalAsync(Page page);

        Task<Page> PopModalAsync();
    }

    /// <summary>Navigation seen from an element: the stack of the NavigationPage above it, the modal stack of the app.</summary>
    internal sealed class NavigationProxy : INavigation
    {
        readonly Element _owner;

        public NavigationProxy(Element owner) => _owner = owner;

        public IReadOnlyList<Page> NavigationStack => (IReadOnlyList<Page>)FindNavigationPage()?.Stack ?? Array.Empty<Page>();

        public IReadOnlyList<Page> ModalStack => (IReadOnlyList<Page>)FindApplication()?.ModalPages ?? Array.Empty<Page>();

        public Task PushAsync(Page page) => RequireNavigationPage().PushAsync(page);

        public Task<Page> PopAsync() => RequireNavigationPage().PopAsync();

        public Task PopToRootAsync() => RequireNavigationPage().PopToRootAsync();

        public void RemovePage(Page page) => RequireNavigationPage().RemovePage(page);

        public Task PushModalAsync(Page page)
        {
            (FindApplication() ?? throw new InvalidOperationException("There is no Application to show a modal page in.")).PushModal(page);
            return Task.CompletedTask;
        }

        public Task<Page> PopModalAsync() => Task.FromResult(FindApplication()?.PopModal());

        NavigationPage FindNavigationPage()
        {
            for (var e = _owner; e != null; e = e.Parent)
                if (e is NavigationPage navigationPage)
                    return navigationPage;
            return null;
        }

        NavigationPage RequireNavigationPage() => FindNavigationPage()
            ?? throw new InvalidOperationException("PushAsync is not supported globally, please use a NavigationPage.");

        Application FindApplication()
        {
            var e = _owner;
            while (e.Parent != null)
                e = e.Parent;
            return e as Application ?? Application.Current;
        }
    }

    public class Page : VisualElement
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Page), null);
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Page), default(Thickness));

        IList<ToolbarItem> _toolbarItems;

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }

        public IList<ToolbarItem> ToolbarItems => _toolbarItems ??=
            new OwnedList<ToolbarItem>((item, _) => AddLogicalChild(item), item => RemoveLogicalChild(item));

        public IPlatformElementConfiguration<T, Page> On<T>() where T : IConfigPlatform =>
            new PlatformElementConfiguration<T, Page>(this);

        /// <summary>True between SendAppearing and SendDisappearing: the page is on screen.</summary>
        public bool IsAppeared { get; private set; }

        protected virtual void OnAppearing()
        {
        }

        protected virtual void OnDisappearing()
        {
        }

        protected virtual bool OnBackButtonPressed() => false;

        /// <summary>Called when the page comes on screen (navigation, MainPage, modal, popup stand-ins).</summary>
        public void SendAppearing()
        {
            if (IsAppeared)
                return;
            IsAppeared = true;
            OnAppearing();
            (this as NavigationPage)?.CurrentPage?.SendAppearing();
        }

        public void SendDisappearing()
        {
            if (!IsAppeared)
                return;
            (this as NavigationPage)?.CurrentPage?.SendDisappearing();
            IsAppeared = false;
            OnDisappearing();
        }

        /// <summary>The device's back button: true when the page handled it.</summary>
        public bool SendBackButtonPressed() => OnBackButtonPressed();
    }

    public class TemplatedPage : Page
    {
    }

    [ContentProperty("Content")]
    public class ContentPage : TemplatedPage
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentPage), null,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var self = (ContentPage)bindable;
                self.RemoveLogicalChild((View)oldValue);
                self.AddLogicalChild((View)newValue);
            });

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    public class NavigationPage : Page
    {
        public static readonly BindableProperty HasNavigationBarProperty = BindableProperty.CreateAttached("HasNavigationBar", typeof(bool), typeof(NavigationPage), true);
        public static readonly BindableProperty HasBackButtonProperty = BindableProperty.CreateAttached("HasBackButton", typeof(bool), typeof(NavigationPage), true);
        public static readonly BindableProperty BarBackgroundColorProperty = BindableProperty.Create(nameof(BarBackgroundColor), typeof(Color), typeof(NavigationPage), Color.Default);
        public static readonly BindableProperty BarTextColorProperty = BindableProperty.Create(nameof(BarTextColor), typeof(Color), typeof(NavigationPage), Color.Default);

        internal readonly List<Page> Stack = new List<Page>();

        public NavigationPage()
        {
        }

        public NavigationPage(Page root)
        {
            Stack.Add(root);
            AddLogicalChild(root);
        }

        public Color BarBackgroundColor { get => (Color)GetValue(BarBackgroundColorProperty); set => SetValue(BarBackgroundColorProperty, value); }

        public Color BarTextColor { get => (Color)GetValue(BarTextColorProperty); set => SetValue(BarTextColorProperty, value); }

        public Page CurrentPage => Stack.LastOrDefault();

        public static bool GetHasNavigationBar(BindableObject page) => (bool)page.GetValue(HasNavigationBarProperty);

        public static void SetHasNavigationBar(BindableObject page, bool value) => page.SetValue(HasNavigationBarProperty, value);

        public static bool GetHasBackButton(BindableObject page) => (bool)page.GetValue(HasBackButtonProperty);

        public static void SetHasBackButton(BindableObject page, bool value) => page.SetValue(HasBackButtonProperty, value);

        public Task PushAsync(Page page)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            if (Stack.Contains(page))
                throw new InvalidOperationException("The page is already on the navigation stack.");
            var shown = IsAppeared;
            if (shown)
                CurrentPage?.SendDisappearing();
            Stack.Add(page);
            AddLogicalChild(page);
            if (shown)
                page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task<Page> PopAsync()
        {
            if (Stack.Count < 2)
                return Task.FromResult<Page>(null);
            var top = CurrentPage;
            top.SendDisappearing();
            Stack.Remove(top);
            RemoveLogicalChild(top);
            if (IsAppeared)
                CurrentPage.SendAppearing();
            return Task.FromResult(top);
        }

        public Task PopToRootAsync()
        {
            if (Stack.Count < 2)
                return Task.CompletedTask;
            CurrentPage.SendDisappearing();
            foreach (var page in Stack.Skip(1).ToList())
            {
                Stack.Remove(page);
                RemoveLogicalChild(page);
            }
            if (IsAppeared)
                CurrentPage.SendAppearing();
            return Task.CompletedTask;
        }

        public void RemovePage(Page page)
        {
            if (page == CurrentPage)
            {
                PopAsync();
                return;
            }
            if (Stack.Remove(page))
                RemoveLogicalChild(page);
        }

        /// <summary>Back: the current page may handle it, else the stack pops; false at the root.</summary>
        protected override bool OnBackButtonPressed()
        {
            if (CurrentPage?.SendBackButtonPressed() == true)
                return true;
            if (Stack.Count < 2)
                return false;
            PopAsync();
            return true;
        }
    }
}
