using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
    /// <summary>
    /// View model of FavoriteCompanyPopup: the companies of the route, the booking's company marked; a tap
    /// makes the company the favourite (as the confirm step marks one), closes the popup and hands it to the opener.
    /// </summary>
    public class FavoriteCompanyPopupViewModel : BindableLayoutViewModel<FavoriteCompanyItemViewModel>
    {
        private FavoriteCompanyParam _param;

        public void UpdateParam(FavoriteCompanyParam param)
        {
            _param = param;
            var activeId = SessionStore.ActiveBooked?.Company?.Id;
            DataSet = new ObservableCollection<FavoriteCompanyItemViewModel>(
                (param?.Companies ?? Enumerable.Empty<Company>()).Select(company =>
                    new FavoriteCompanyItemViewModel(company, company.Id == activeId)));
        }

        public override async void ItemTappedExecute(FavoriteCompanyItemViewModel item)
        {
            foreach (Company company in SessionStore.Current.Companies)
            {
                company.CompanyType = company.CompanyKey == item.Model.CompanyKey ||
                                      company.ParentId == item.Model.CompanyKey
                    ? CompanyType.Favorite
                    : CompanyType.Default;
                CompanyDao.Update(company);
            }

            await LfPopupPage.DismissAsync();
            _param?.CallBack?.Invoke(item.Model);
        }
    }

    /// <summary>
    /// One company of FavoriteCompanyPopup: its icon and name, bold and ticked when it is the selected one.
    /// </summary>
    public class FavoriteCompanyItemViewModel : ViewViewModel<Company>
    {
        public FavoriteCompanyItemViewModel(Company company, bool isSelected)
        {
            Model = company;
            Source = company.GetIconSource();
            Text = company.Name;
            IsVisibleIcon = isSelected;
            FontAttributes = isSelected ? FontAttributes.Bold : FontAttributes.None;
            BgColor = Color.White;
        }

        public string Source { get; }

        public string Text { get; }

        public FontAttributes FontAttributes { get; }

        public bool IsVisibleIcon { get; }
    }
}
