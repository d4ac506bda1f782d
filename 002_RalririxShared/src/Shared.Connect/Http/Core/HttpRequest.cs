using Newtonsoft.Json;

namespace Shared.Connect.Http.Core
{
	/// <summary>
	/// Dữ liệu gửi lên server, Param là chuỗi dữ liệu request đã được serialize
	/// </summary>
	public partial class HttpRequest
	{
		/// <summary>
		/// Param
		/// </summary>
		[JsonProperty("Param")]
		public string Param { get; set; }

		/// <summary>
		/// Excluded from JSON, so the body is only {"Param": ...}.
		/// </summary>
		[JsonIgnore]
		public object Data { get; set; }

	}
}
