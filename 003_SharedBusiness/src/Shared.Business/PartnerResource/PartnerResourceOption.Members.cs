/*
 * Adds IsTaxiG7, recomputed on each read, true only when SystemType is TaxiG7.
 */
using Shared.Connect.Constant;

namespace Shared.Business.PartnerResource
{
    public partial class PartnerResourceOption
    {
        public bool IsTaxiG7 => SystemType == SystemType.TaxiG7;
    }
}
