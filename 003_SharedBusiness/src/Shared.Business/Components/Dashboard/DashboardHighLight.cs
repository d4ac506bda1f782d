using Shared.Business.Storage.Bo;
using Shared.Connect.Controller;
using Shared.Connect.Http.Sync.Model;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Dashboard
{
    /// <summary>
    /// Display model for one dashboard highlight, built from either a stored record or a sync model
    /// through the two Map overloads.
    /// </summary>
    public class DashboardHighLight
    {
        #region Utils
        /// <summary>
        /// Máy chủ đã tải về server
        /// </summary>
        public int ServerId { get; set; }

        /// <summary>
        /// Tên điểm nhấn
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Địa chỉ
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Mô tả
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Vĩ độ
        /// </summary>
        public float Lat { get; set; }

        /// <summary>
        /// Kinh độ
        /// </summary>
        public float Lng { get; set; }

        /// <summary>
        /// Đang khuyến mãi (phần trăm giảm giá)
        /// </summary>
        public int SaleOff { get; set; }

        /// <summary>
        /// Link hình điểm nhấn
        /// </summary>
        public string ImageLink { get; set; }

        /// <summary>
        /// Grouping info with its own Sort, separate from this highlight's Sort.
        /// </summary>
        public HighlightGroup Group { get; set; }

        public int Sort { get; set; }

        /// <summary>
        /// Nhúng nội dung tùy chỉnh giữa customer-app và admin web
        /// </summary>
        public string ExtendJson { get; set; }
        #endregion

        /// <summary>
        /// Builds from a stored record, flattening GroupId, GroupName and GroupSort into a new
        /// HighlightGroup.
        /// </summary>
        public static DashboardHighLight Map(HighLightAddress model)
        {
            return new DashboardHighLight
            {
                ServerId = model.ServerId,
                Name = model.Name,
                Address = model.Address,
                Description = model.Description,
                Lat = model.Lat,
                Lng = model.Lng,
                SaleOff = model.SaleOff,
                ImageLink = model.ImageLink.IsValidImagePath() ? model.ImageLink : Images.IcAboutLogo,
                Group = new HighlightGroup
                {
                    GroupId = model.GroupId,
                    GroupName = model.GroupName,
                    Sort = model.GroupSort
                },

                Sort = model.Sort,
                ExtendJson = model.ExtendJson
            };
        }

        /// <summary>
        /// ServerId is not set here and stays 0. Group is assigned directly from the model, not
        /// rebuilt.
        /// </summary>
        public static DashboardHighLight Map(DashboardHighLightModel model)
        {
            return new DashboardHighLight
            {
                Name = model.Name,
                Address = model.Address,
                Description = model.Description,
                Lat = model.Lat,
                Lng = model.Lng,
                SaleOff = model.SaleOff,
                ImageLink = model.ImageLink.IsValidImagePath() ? model.ImageLink : Images.IcAboutLogo,
                Group = model.Group,
                Sort = model.Sort,
                ExtendJson = model.ExtendJson,
            };
        }
    }
}
