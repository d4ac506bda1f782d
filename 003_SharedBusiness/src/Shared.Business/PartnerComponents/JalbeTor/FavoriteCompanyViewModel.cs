/*
 * Builds the list of companies the user can mark as favourite, keeps a parent "all" row in step
 * with its child rows, and saves the choices. UpdateParam turns a company list into
 * FavoriteCompanyModel rows. Taps flip IsActive, and that setter also rewrites each wrapped
 * Company's CompanyType. OnConfirm then writes every wrapped Company back through CompanyDao and
 * reloads the session's company list.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    public class FavoriteCompanyViewModel : BindableLayoutViewModel<FavoriteCompanyModel>
    {
        /// <summary>
        /// A company whose ParentId equals this value is treated as the parent row.
        /// </summary>
        public const int ParentId = 0;
        public DelegateCommand ConfirmCommand { get; set; }

        public FavoriteCompanyViewModel()
        {
            ConfirmCommand = new DelegateCommand(OnConfirm);
        }

        public void UpdateParam(List<Company> list)
        {
            // Distinct keeps the first company of each group the CompanyCompareByGroupName
            // comparer treats as equal, so a group shows as one row.
            var sources = list.Distinct(new CompanyCompareByGroupName()).Select(c => new FavoriteCompanyModel().Update(c));
            // Rows are sorted by ascending ParentId and then by display name.
            DataSet = sources.OrderBy(c => c.Model.ParentId).ThenBy(c => c.Name).ToObservableCollection();
        }

        public override void ItemTappedExecute(FavoriteCompanyModel model)
        {
            if (model.IsParent)
            {
                ItemTappedExecuteParentCompany(model);
            }
            else
            {
                ItemTappedExecuteChildCompany(model);
            }
        }

        private void ItemTappedExecuteParentCompany(FavoriteCompanyModel model)
        {
            // The new state is the opposite of the parent's current state, and it is applied to
            // every row, the parent included.
            bool currentStatus = !model.IsActive;
            foreach (var childModel in DataSet)
            {
                childModel.IsActive = currentStatus;
            }
        }

        private void ItemTappedExecuteChildCompany(FavoriteCompanyModel model)
        {
            model.IsActive = !model.IsActive;
            var parentModel = DataSet.FirstOrDefault(c => c.IsParent);
            if (parentModel != null)
            {
                // The parent becomes active only when every child is active. For example, with
                // children A and B active and C inactive, tapping C makes all three active, so the
                // parent turns active. With no children, All returns true and the parent turns
                // active.
                parentModel.IsActive = DataSet.Where(c => !c.IsParent).All(c => c.IsActive);
            }
        }

        private void OnConfirm()
        {
            foreach (var model in DataSet)
            {
                CompanyDao.Update(model.Model);
            }

            // The reload must come after the updates so that the session list reflects the
            // CompanyType values that IsActive wrote.
            SessionStore.Current.Companies = CompanyDao.All();
            PageMap.Back();
        }
    }
    public partial class FavoriteCompanyModel : ViewViewModel<Company>
    {
        private string _image;
        private string _name;
        private Color _favoriteColor;
        private bool _isActive;
        public string Image
        {
            get => _image;
            set => SetProperty(ref _image, value);
        }
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public Color FavoriteColor
        {
            get => _favoriteColor;
            set => SetProperty(ref _favoriteColor, value);
        }

        public bool IsActive
        {
            get => _isActive;
            // The setter writes the field directly, then keeps the star colour and the wrapped
            // Company's CompanyType consistent with the new value.
            set
            {
                _isActive = value;
                FavoriteColor = _isActive ? Color.Gold : Color.DarkGray;
                Model.CompanyType = _isActive ? CompanyType.Favorite : CompanyType.Normal;
            }
        }

        public bool IsParent { get; set; }

        public FavoriteCompanyModel(System.Action action = null, long timeDelayForSecondTap = 500) : base(action, timeDelayForSecondTap)
        {
        }

        public FavoriteCompanyModel Update(Company company)
        {
            Model = company;
            Image = company.GetIconSource();
            // The group name is shown when it is present and not blank; otherwise the company's
            // own name is shown.
            Name = string.IsNullOrWhiteSpace(company.CompanyOption?.GroupName) ? company.Name : company.CompanyOption.GroupName;
            IsActive = company.CompanyType == CompanyType.Favorite;
            IsParent = company.ParentId == FavoriteCompanyViewModel.ParentId;
            return this;
        }


    }
}
