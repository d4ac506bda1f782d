/*
 * Holds per-partner switches that each partner's Init stores as the session option, including the
 * InitStringByLanguage and InitAppsFlyer callbacks.
 */
using System;
using Shared.Business.Config;
using Shared.Connect.Constant;

namespace Shared.Business.PartnerResource
{
    public partial class PartnerResourceOption
    {
        public bool IsBaGateWay { get; set; }
        /// <summary>
        /// The three Is… properties are computed from SystemType and cannot be set. With the
        /// default ByTaxi, all three are false.
        /// </summary>
        public bool IsBelvoTro => SystemType == SystemType.ByBelvoTro;
        public bool IsSolsaza => SystemType == SystemType.Solsaza;
        public bool IsQuavoRix => SystemType == SystemType.QuavoRix;
        public bool IsRight2Left { get; set; }
        public bool IsBookingRectangle { get; set; }
        public Action InitStringByLanguage { get; set; }
        public Action<string> InitAppsFlyer { get; set; }
        public SystemType SystemType { get; set; } = SystemType.ByTaxi;
    }
}
