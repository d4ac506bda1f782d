using System;
using Shared.Connect.Constant;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.ApiSchedule
{
// Hủy lịch.
	public class BookingScheduleCancelController : HttpAction<BookingScheduleCancelRequest, BookingScheduleCancelResponse>
	{
		/// <summary>
		/// Sends to api/BookingScheduleCancel.
		/// </summary>
		public override string GetMethodName() => "BookingScheduleCancel";
	}

	/// <summary>
	/// Mobile is the only field, at Index 0, so it is all the server receives to find the schedule
	/// to cancel.
	/// </summary>
	public class BookingScheduleCancelRequest
	{
		/// <summary>
		/// Số điện thoại đăng ký đặt xe (UserName)
		/// Cần truyển đúng mobile trong thông tin Customer Id để Shared.Connect có thể dùng để hủy lịch đặt xe.
		/// </summary>
		[PropertyIndex(Index = 0)]
		public string Mobile { get; set; }
	}

	public class BookingScheduleCancelResponse
	{
		/// <summary>
		/// Trả về success nếu xóa lịch OK.
		/// Trả về fail nếu xóa lịch không thành công.
		/// Trả về error nếu bị lỗi từ API.
		/// </summary>
		[PropertyIndex(Index = 0)]
		public BookingScheduleCancelStatus Status { get; set; }

		/// <summary>
		/// Thông báo xóa lịch thất bại hoặc bị lỗi (Nếu có)
		/// </summary>
		[PropertyIndex(Index = 1)]
		public string Message { get; set; }
	}
}
