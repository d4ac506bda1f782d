/*
 * Plain data for one taxi company, with helpers for showing it. GetDisplayName prefers the group
 * name from CompanyOption over Name, and CompanyCompareByGroupName relies on it to treat companies
 * of one group as equal. GetIconSource hands the logo to Utils.GetImageValid with a bundled
 * fallback image.
 */
using Shared.Business.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Hãng xe (CompanyDao maps it from CompanyRealm)
    /// </summary>
    public class Company
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Reputation { get; set; }
        public string Phone { get; set; }
        public string Logo { get; set; }
        public int ProvinceId { get; set; }
        public string Address { get; set; }
        public int ParentId { get; set; }
        public int CompanyKey { get; set; }
        public float Lat { get; set; }
        public float Lng { get; set; }
        public string TaxiType { get; set; }
        public int XnCode { get; set; }
        public CompanyOption CompanyOption { get; set; }
        public CompanyType CompanyType { get; set; }

        /// <summary>
        /// A company with no parent heads its group.
        /// </summary>
        public bool IsParent()
        {
            return ParentId == 0;
        }

        public string GetDisplayName()
        {
            // Example: a GroupName of "ABC" gives "ABC". A missing option, or a null, empty or
            // whitespace GroupName, gives Name.
            return string.IsNullOrWhiteSpace(CompanyOption?.GroupName) ? Name : CompanyOption.GroupName;
        }

        public string GetIconSource()
        {
            // Whether the logo is usable is left to Utils.GetImageValid; Images.IcCallCompanyLogo
            // is the fallback it is given.
            return Utils.GetImageValid(Logo, Images.IcCallCompanyLogo);
        }
    }
}
