/*
 * Tab view models that keep a tab's raw model list next to a list of per-item view models, with an
 * active flag and a tab key. The three-type form only adds a request object. Subclasses fill
 * DataSource through Add and override the empty hooks for taps, fetched data, reload and update.
 */
using System;
using System.Collections.Generic;
using Shared.Core.MVVM;
using Shared.Core.UI;

namespace Shared.Business.PartnerComponents
{
    public class TabItemViewModel<TRequest, TModel, TViewModel> : TabItemViewModel<TModel, TViewModel>
    {
        public TRequest Request { get; set; }

        public TabItemViewModel(Action action = null, long timeDelayForSecondTap = 500) :
            base(action, timeDelayForSecondTap)
        {
        }
    }

    public class TabItemViewModel<TModel, TViewModel> : LabelViewModel<string, List<TModel>>
    {
        private bool _isActive;

        public TabItemKey Key { get; set; }

        public bool IsActive
        {
            get { return _isActive; }
            set { SetProperty(ref _isActive, value); }
        }

        public List<TViewModel> DataSource { get; set; }

        /// <summary>
        /// Creates DataSource on first use, so subclasses can add items without setting it up
        /// first. A list assigned from outside is appended to, not replaced.
        /// </summary>
        protected void Add(TViewModel model)
        {
            DataSource ??= new List<TViewModel>();
            DataSource.Add(model);
        }
        
        public virtual void SetNoResult()
        {
            // Both lists are emptied in place rather than set to null, so existing references stay
            // valid. A list that was never created stays null.
            Model?.Clear();
            DataSource?.Clear();
        }

        public TabItemViewModel(Action action = null, long timeDelayForSecondTap = 500) :
            base(action, timeDelayForSecondTap)
        {
        }

        public virtual void ItemTappedExecute(TViewModel model)
        {
        }

        public virtual void FetchDataSuccess(List<TModel> trips, TabItemViewActionType type)
        {
        }

        public virtual void OnTabReload()
        {
        }

        public virtual void OnTabUpdate()
        {
        }
    }
}
