using Shared.Connect.Constant;
using Shared.Connect.Http.Core;
using Shared.Connect.Http.Sync.Model;
using Shared.Connect.SerializeByte;
using Shared.Core.Extender;
using System.Collections.Generic;

namespace Shared.Connect.Http.AlteTra
{
	/// <summary>
	/// Posts to api/SyncDataAlteTra, because the GetMethodName override below is appended to the
	/// default "api/" prefix.
	/// </summary>
	public class SyncDataAlteTraController : HttpAction<SyncDataAlteTraRequest, SyncDataAlteTraResponse>
	{
		/// <summary>
		/// Returns a constant. The base constructor calls this virtual method before any derived
		/// constructor body runs, so an override must not read instance fields.
		/// </summary>
		public override string GetMethodName() => "SyncDataAlteTra";
	}

	/// <summary>
	/// Carries the client's current version of each data set. Fields are identified by
	/// PropertyIndex, not by name. Keep every Index unique and unchanged, and give a new field the
	/// next free number.
	/// </summary>
	public class SyncDataAlteTraRequest
	{
		/// <summary>
		/// Phiên bản dữ liệu Company (dạng User Id)
		/// </summary>
		[PropertyIndex(Index = 0)]
		public int CompanyVersion { get; set; }

		/// <summary>
		/// Phiên bản dữ liệu VehicleType (dạng User Id)
		/// </summary>
		[PropertyIndex(Index = 1)]
		public int VehicleTypeVersion { get; set; }

		/// <summary>
		/// Phiên bản dữ liệu Price (dạng User Id)
		/// </summary>
		[PropertyIndex(Index = 2)]
		public int PriceVersion { get; set; }

		/// <summary>
		/// Phiên bản dữ liệu FeedbackType (dạng User Id)
		/// </summary>
		[PropertyIndex(Index = 3)]
		public int FeedbackTypeVersion { get; set; }

		/// <summary>
		/// Phiên bản dữ liệu Address (dạng User Id)
		/// </summary>
		[PropertyIndex(Index = 4)]
		public int LandmarkVersion { get; set; }

		/// <summary>
		/// Phiên bản dữ liệu Route (dạng User Id)
		/// </summary>
		[PropertyIndex(Index = 5)]
		public int RouteVersion { get; set; }

		/// <summary>
		/// Phiên bản dữ liệu Position (dạng User Id)
		/// </summary>
		[PropertyIndex(Index = 6)]
		public int RouteVehicleVersion { get; set; }

		/// <summary>
		/// Loại hệ điều hành (3:Android, 4:Ios)
		/// </summary>
		[PropertyIndex(Index = 7)]
		public int OsType { get; set; }

		/// <summary>
		/// Phiên bản ứng dụng
		/// </summary>
		[PropertyIndex(Index = 8)]
		public int AppVersion { get; set; }

		/// <summary>
		/// Phiên bản cấu hình cài đặt hệ thống
		/// </summary>
		[PropertyIndex(Index = 9)]
		public int ConfigVersion { get; set; }

		/// <summary>
		/// UserName ID
		/// </summary>
		[PropertyIndex(Index = 10)]
		public string UserName { get; set; }

		/// <summary>
		/// Ngôn ngữ
		/// </summary>
		[PropertyIndex(Index = 11)]
		public short Language { get; set; }

		/// <summary>
		/// Phien ban highlight address
		/// </summary>
		[PropertyIndex(Index = 12)]
		public int HighLightVersion { get; set; }

		/// <summary>
		/// App Id AlteTra
		/// </summary>
		[PropertyIndex(Index = 13)]
		public string AppId { get; set; }

		/// <summary>
		/// Company Id AlteTra
		/// </summary>
		[PropertyIndex(Index = 14)]
		public int CompanyId { get; set; }
	}

	/// <summary>
	/// Each data set comes back as a version followed by its list, in index pairs: 1/2 Company, 3/4
	/// VehicleType, and so on up to 18/19 HighLights. RateNoteVersion at 17 has no list. The same
	/// PropertyIndex rule as the request applies.
	/// </summary>
	public class SyncDataAlteTraResponse
	{
		/// <summary>
		/// Trạng thái đồng bộ
		/// </summary>
		[PropertyIndex(Index = 0)]
		public CustSyncState CustSyncState { get; set; }

		/// <summary>
		/// Phiên bản dữ liệu Company (dạng User Id)
		/// </summary>
		[PropertyIndex(Index = 1)]
		public int CompanyVersion { get; set; }

		/// <summary>
		/// Dữ liệu đồng bộ nhà xe
		/// </summary>
		[PropertyIndex(Index = 2)]
		public List<CompanySync> Companies { get; set; }

		/// <summary>
		/// Phiên bản dữ liệu VehicleType (dạng User Id)
		/// </summary>
		[PropertyIndex(Index = 3)]
		public int VehicleTypeVersion { get; set; }

		/// <summary>
		/// Dữ liệu loại phương tiện
		/// </summary>
		[PropertyIndex(Index = 4)]
		public List<VehicleTypeSync> VehicleTypes { get; set; }

		/// <summary>
		/// Phiên bản dữ liệu Price (dạng User Id)
		/// </summary>
		[PropertyIndex(Index = 5)]
		public int PriceVersion { get; set; }

		/// <summary>
		/// Dữ liệu giá
		/// </summary>
		[PropertyIndex(Index = 6)]
		public List<PriceSync> Prices { get; set; }

		/// <summary>
		/// Phiên bản dữ liệu FeedbackType (dạng User Id)
		/// </summary>
		[PropertyIndex(Index = 7)]
		public int FeedbackTypeVersion { get; set; }

		/// <summary>
		/// Dữ liệu loại góp ý
		/// </summary>
		[PropertyIndex(Index = 8)]
		public List<FeedbackTypeSync> FeedbackTypes { get; set; }

		/// <summary>
		/// Phiên bản dữ liệu Address (dạng User Id)
		/// </summary>
		[PropertyIndex(Index = 9)]
		public int LandmarkVersion { get; set; }

		/// <summary>
		/// Dữ liệu địa điểm khu vực
		/// </summary>
		[PropertyIndex(Index = 10)]
		public List<LandmarkSync> Landmarks { get; set; }

		/// <summary>
		/// Phiên bản dữ liệu Route (dạng User Id)
		/// </summary>
		[PropertyIndex(Index = 11)]
		public int RouteVersion { get; set; }

		/// <summary>
		/// Dữ liệu tuyến đường
		/// </summary>
		[PropertyIndex(Index = 12)]
		public List<RouteSync> Routes { get; set; }

		/// <summary>
		/// Phiên bản dữ liệu Position (dạng User Id)
		/// </summary>
		[PropertyIndex(Index = 13)]
		public int RouteVehicleVersion { get; set; }

		/// <summary>
		/// Dữ liệu tuyến xe
		/// </summary>
		[PropertyIndex(Index = 14)]
		public List<RouteVehicleSync> RouteVehicles { get; set; }

		/// <summary>
		/// Phiên bản Config (dạng User Id)
		/// </summary>
		[PropertyIndex(Index = 15)]
		public int ConfigVersion { get; set; }

		/// <summary>
		/// Dữ liệu Config
		/// </summary>
		[PropertyIndex(Index = 16)]
		public List<SettingSync> Configs { get; set; }

		/// <summary>
		/// Phien ban highlight address ve rate key.
		/// </summary>
		[PropertyIndex(Index = 17)]
		public int RateNoteVersion { get; set; }

		/// <summary>
		/// Phien ban highlight Address
		/// </summary>
		[PropertyIndex(Index = 18)]
		public int HighLightVersion { get; set; }

		/// <summary>
		/// Danh sách Highlight address
		/// </summary>
		[PropertyIndex(Index = 19)]
		public List<HighlightAddressSync> HighLights { get; set; }

		/// <summary>
		/// Each IsEmptyX helper treats a null list and a zero count alike. HighLights has no helper
		/// of its own. IsEmpty below checks it together with the other eight lists and ignores
		/// every version field, so a response that only changes a version still counts as empty.
		/// </summary>
		public bool IsEmptyCompanies() => Companies == null || Companies.Count == 0;

		public bool IsEmptyVehicleTypes() => VehicleTypes == null || VehicleTypes.Count == 0;

		public bool IsEmptyPrices() => Prices == null || Prices.Count == 0;

		public bool IsEmptyFeedBackTypes() => FeedbackTypes == null || FeedbackTypes.Count == 0;

		public bool IsEmptyLandmarks() => Landmarks == null || Landmarks.Count == 0;

		public bool IsEmptyRoutes() => Routes == null || Routes.Count == 0;

		public bool IsEmptyRouteVehicles() => RouteVehicles == null || RouteVehicles.Count == 0;

		public bool IsEmptyConfigs() => Configs == null || Configs.Count == 0;

		/// <summary>
		/// Kiem tra du lieu phan hoi tu server len co du lieu hay khong. Truong hop co du lieu return false.
		/// Khong co du lieu return true.
		/// </summary>
		/// <returns></returns>
		public virtual bool IsEmpty() => Companies.Empty() && VehicleTypes.Empty() && Prices.Empty() &&
						 FeedbackTypes.Empty() && Landmarks.Empty() && Routes.Empty() &&
						 RouteVehicles.Empty() && Configs.Empty() && HighLights.Empty();
	}
}
