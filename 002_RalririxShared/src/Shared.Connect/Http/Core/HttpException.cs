using System;

namespace Shared.Connect.Http.Core
{
	/// <summary>
	/// HttpException là exception kế thừa từ Exception
	/// Dùng cho xử lý lỗi Http Client - Http Status Code khi truy vấn tới server
	/// </summary>
	public class HttpException : Exception
	{
		/// <summary>
		/// Nội dung StatusCode trả về
		/// </summary>
		public ErrorCode StatusCode { get; set; }

		public HttpException() { }

		public HttpException(ErrorCode statusCode, string message)
		  : base(message)
		{
			StatusCode = statusCode;
		}

		/// <summary>
		/// Keeps only the inner exception's message, not the exception itself. A null exception
		/// leaves the base default message.
		/// </summary>
		public HttpException(ErrorCode statusCode, Exception exception)
		  : base(exception?.Message)
		{
			StatusCode = statusCode;
		}

	}
}
