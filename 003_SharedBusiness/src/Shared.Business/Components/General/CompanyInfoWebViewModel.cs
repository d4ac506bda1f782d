/*
 * Holds a company's display name, logo and web page address for a page that has a back button.
 * UpdateData fills only the name and the logo from a Company. Source is never touched by
 * UpdateData and has to be set separately.
 */
using Shared.Business.Storage.Bo;
using Shared.Core.MVVM;

namespace Shared.Business.Components.General
{
    /// <summary>
    /// A company's name, logo and web page
    /// </summary>
    public class CompanyInfoWebViewModel : ViewModel
    {
        private string _companyName;
        private string _imageBanner;
        private string _source;

        public CompanyInfoWebViewModel()
        {
            // The back command calls PageMap.Back and does nothing else.
            OnBackCommand = new DelegateCommand(PageMap.Back, 500);
        }

        public DelegateCommand OnBackCommand { get; }

        public string CompanyName
        {
            get => _companyName;
            set => SetProperty(ref _companyName, value);
        }

        public string ImageBanner
        {
            get => _imageBanner;
            set => SetProperty(ref _imageBanner, value);
        }

        public string Source
        {
            get => _source;
            set => SetProperty(ref _source, value);
        }

        public void UpdateData(Company company)
        {
            CompanyName = company.GetDisplayName();
            ImageBanner = company.Logo;
        }
    }
}
