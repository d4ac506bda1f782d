/*
 * Wraps a version-2 advertise model as a dashboard bonus entry. The constructor copies its title,
 * image and web link and marks the entry with the Advertise bonus type.
 */
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Promotion;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Core.MVVM;
using Shared.Connect.Constant;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Dashboard
{
    public class DashboardBonusViewModel : BindableBase
    {
        public string Name { get; set; }
        public string Image { get; set; }
        /// <summary>
        /// Read-only alias that returns whatever Image currently holds, so a later change to Image
        /// shows here too.
        /// </summary>
        public string ImageSource => Image;

        public DashboardBonusType DashboardBonusType { get; set; }

        public PromotionItemViewModel PromotionItemViewModel { get; set; }

        public string LinkAdvertise { get; set; }

        public DashboardBonusViewModel(Shared.Connect.Controller.AdvertiseModelV2 model)
        {
            Name = model.Title;
            Image = model.Image;
            DashboardBonusType = DashboardBonusType.Advertise;
            LinkAdvertise = model.LinkWeb;
        }
    }
}
