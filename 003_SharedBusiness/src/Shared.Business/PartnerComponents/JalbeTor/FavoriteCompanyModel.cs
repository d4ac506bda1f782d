using Shared.Business.Storage.Bo;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    /// <summary>
    /// The company chosen for a booking, shown on the confirm screen: its icon and name, and its reputation line.
    /// </summary>
    public partial class FavoriteCompanyModel
    {
        private string _desc;

        public string Desc
        {
            get => _desc;
            set => SetProperty(ref _desc, value);
        }

        /// <summary>The company's icon, as the confirm screen binds it.</summary>
        public string Source => Image;

        /// <summary>The company's name, as the confirm screen binds it.</summary>
        public string Text => Name;

        public FavoriteCompanyModel UpdateWhenSelected(Company company)
        {
            if (company != null)
            {
                Update(company);
                OnPropertyChanged(nameof(Source));
                OnPropertyChanged(nameof(Text));
            }

            return this;
        }

        public FavoriteCompanyModel UpdateDesc(Company company)
        {
            Desc = company?.Reputation;
            return this;
        }
    }
}
