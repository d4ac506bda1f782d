using Shared.Business.Models;
using Shared.Core.Log;
using Xunit;

namespace BelroZo.Tests.Core
{
    public class LoggerTests
    {
        /// <summary>The booking logs its pickup (BookingProcess); BaAddress.ToString rebuilds FormattedAddress from fields
        /// nothing fills, so a log line that called it would empty the pickup.</summary>
        [Fact]
        public void LoggingAnAddressLeavesItAsItWas()
        {
            var pickup = new BaAddress { FormattedAddress = "Số 2, Hùng Vương, Ba Đình", Lat = 21.0368f, Lng = 105.8342f };

            // Both logging paths are handed the object itself; the assert checks that neither of
            // them changed it.
            Logger.Debug("ShowConfirmFragment SrcAddress: ", pickup);
            Logger.WriteFile(pickup);

            Assert.Equal("Số 2, Hùng Vương, Ba Đình", pickup.FormattedAddress);
        }
    }
}
