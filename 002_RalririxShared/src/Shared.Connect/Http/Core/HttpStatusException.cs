using System;
using System.Net;

namespace Shared.Connect.Http.Core
{
	/// <summary>
	/// HttpStatusException là exception kế thừa từ Exception
	/// Dùng cho Http Statuscode xử lý trả về trong phương thức web api server
	/// </summary>
	public class HttpStatusException : Exception
	{
		/// <summary>
		/// Trả về HttpStatusCode
		/// </summary>
		public HttpStatusCode StatusCode { get; set; }
		/// <summary>
		/// Khởi tạo đổi tượng với HttpStatusCode
		/// </summary>
		/// <param name="statusCode"></param>
		public HttpStatusException(HttpStatusCode statusCode)
		{
			// StatusCode is System.Net.HttpStatusCode, not ErrorCode. HttpAction maps every
			// HttpStatusException to ApiNotFound404, regardless of this value.
			StatusCode = statusCode;
		}
		/// <summary>
		/// Khởi tạo đổi tượng với HttpStatusCode và Message
		/// </summary>
		/// <param name="statusCode"></param>
		/// <param name="message"></param>
		public HttpStatusException(HttpStatusCode statusCode, string message)
		  : base(message)
		{
			StatusCode = statusCode;
		}
	}
}
