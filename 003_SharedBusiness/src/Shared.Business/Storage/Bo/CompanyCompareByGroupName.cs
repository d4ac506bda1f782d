using System.Collections.Generic;

namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Companies of one group (same display name) count as one
    /// </summary>
    public class CompanyCompareByGroupName : IEqualityComparer<Company>
    {
        public bool Equals(Company x, Company y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            return x.GetDisplayName() == y.GetDisplayName();
        }

        public int GetHashCode(Company obj)
        {
            return obj?.GetDisplayName()?.GetHashCode() ?? 0;
        }
    }
}
