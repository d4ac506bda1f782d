using Newtonsoft.Json;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Config
{
    /**
     * Cấu hình cho màn request_taxi_confirm_fragment
     * thoi gian co hieu luc
     * truot nhip
     * 
     */
    public class ConfirmConfig:IConstant
    {
        /** Đồng ý giá ước tính **/
        [JsonProperty("isDistance")] public bool IsDistance { get; set; } = false;

        /** Charge Tiền ví vào giá ước tính **/
        [JsonProperty("isWallet")] public bool IsWallet { get; set; } = false;

        /** Thể hiển đặt chuyến khác **/
        [JsonProperty("isOtherBook")] public bool IsOtherBook { get; set; } = false;

        /** Khoảng cách UX cho đặt chuyến khác IsOtherBook **/
        [JsonProperty("otherDistance")] public int OtherDistance { get; set; } = 0;

        /** Kiểm tra giờ cao điểm **/
        [JsonProperty("isCheckOffTime")] public bool IsCheckOffTime { get; set; } = false;
    }
}
