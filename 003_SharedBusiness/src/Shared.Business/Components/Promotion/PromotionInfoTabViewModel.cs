using System;
using Shared.Business.Models;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Promotion
{
    /// <summary>
    /// View model of PromotionInfoTabView: which list shows (0 codes, 1 news), and the tab life cycle passed to it.
    /// </summary>
    public class PromotionInfoTabViewModel : ViewModel, ITabItem, ITabReload, ITabUpdate, ITabAppear
    {
        private readonly IPromotionTab[] _tabs;
        private int _selectedIndex = -1;

        public PromotionInfoTabViewModel(params IPromotionTab[] tabs)
        {
            _tabs = tabs;
        }

        public Action<int> SelectedChanged { get; set; }

        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                var previous = _selectedIndex;
                if (!SetProperty(ref _selectedIndex, value))
                {
                    return;
                }

                SelectedChanged?.Invoke(value);
                if (previous >= 0)
                {
                    // A switch by the user; the first list is loaded by the tab's reload.
                    SelectedTab?.Update();
                }
            }
        }

        private IPromotionTab SelectedTab => _selectedIndex >= 0 && _selectedIndex < _tabs.Length ? _tabs[_selectedIndex] : null;

        public void OnTabReload()
        {
            SelectedTab?.Reload();
        }

        public void OnTabUpdate()
        {
            SelectedTab?.Update();
        }

        public void OnTabAppearView()
        {
        }

        public void OnTabDisappearView()
        {
        }
    }
}
