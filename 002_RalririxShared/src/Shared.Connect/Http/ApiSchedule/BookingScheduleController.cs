/*
 * Binds the BookingSchedule request and response pair to HttpAction, whose api/ prefix makes the
 * request path api/BookingSchedule.
 */
using Shared.Core.Log;
using Shared.Connect.Constant;
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http.ApiSchedule
{
	public class BookingScheduleController: HttpAction<BookingScheduleRequest, BookingScheduleResponse>
	{
        public override string GetMethodName() => "BookingSchedule";
	}
}
