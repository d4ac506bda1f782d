using System.Collections.Generic;
using System.Net.Http;

namespace Shared.Connect.Http.Core
{
	/// <summary>
	/// Thông số khởi tạo để xử lý gửi nhận xuống cho Server
	/// Bao gồm phương thức (StaticUrl, UpdateUrl, Mã hóa)
	/// </summary>
	public class HttpParams
	{

		/// <summary>
		/// Có mã hóa dữ liệu gửi đi và card data trả về hay không
		/// </summary>
		public bool IsCrypt { get; set; } = true;

		/// <summary>
		/// True routes HttpAction through RestSharp, false through HttpClient.
		/// </summary>
		public bool IsTimeout { get; set; } = true;
		public HttpParams()
		{
			// Milliseconds: 10000 is 10 s, used by both transports.
			Timeout = 10000;
			// Total attempts per call, including the first.
			Retry = 3;
			// HttpAction fills a null or blank Url from NetStore.Current.Http whenever its
			// HttpParams getter is read.
			Url = null;
		}

		/// <summary>
		/// Thời gian tối đa nhận dữ liệu trên Server trả về
		/// </summary>
		public int Timeout { get; set; }

		/// <summary>
		/// Tên phương thức liên kết
		/// GetUrl = GetPrefixMethodName + methodName
		/// </summary>
		public string MethodName { get; set; }

		/// <summary>
		/// Đường dẫn Url
		/// </summary>
		public string Url { get; set; }

		/// <summary>
		/// Số lần Retry
		/// </summary>
		public int Retry { get; set; }

		/// <summary>
		/// Request Id
		/// </summary>
		public long RequestId { get; set; }

		/// <summary>
		/// LogTag
		/// </summary>
		public string LogTag { get; set; }

		/// <summary>
		/// RequestUri = ApiLink (api/) + MethodName
		/// VD. api/Chung/login
		/// </summary>
		public string RequestUri { get; set; }

		/// <summary>
		/// Headers gửi kèm request
		/// </summary>
		public Dictionary<string, string> RequestHeaders { get; set; }

		/// <summary>
		/// Dùng khi request đồng thời nhiều luồng
		/// Nếu request đồng thời cao và quan trọng tốc độ thì set true
		/// </summary>
		public bool IsMultiRequest { get; set; }

		/// <summary>
		/// Là phương thức POST hay GET
		/// </summary>
		public HttpMethod HttpMethod { get; set; }
	}
}
