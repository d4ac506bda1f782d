/*
 * Holds an SMS wait window's start and end times and its OTP code, saved as one object by
 * SharedCache.TimeWaitSmsV2 under fixed JSON names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Shared.Core.StoragePreference;

namespace Shared.Business.Storage.Preference
{
    public class SharedTimeWaitSms
    {
        [JsonProperty("StartTime")]
        public long StartTime { get; set; }

        [JsonProperty("EndTime")]
        public long EndTime { get; set; }

        [JsonProperty("SmsOtpCode")]
        public string SmsOtpCode { get; set; }
    }
}
