/*
 * Sends a mobile and a password and reads back a CardPaymentStatus with the current money as a
 * double; the using System directive is what lets the Double type name resolve.
 */
using System;
using Newtonsoft.Json;
using Shared.Connect.Constant;

namespace Shared.Connect.Controller.Wallet
{
    public class CustGetCardBalanceController : Core.HttpJsonAction<CustGetCardBalanceRequest, CustGetCardBalanceResponse>
    {
    }

    public class CustGetCardBalanceRequest
    {
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }
        [JsonProperty("Password")]
        public string Password { get; set; }
    }
    
    public class CustGetCardBalanceResponse
    {
        [JsonProperty("Status")]
        public CardPaymentStatus Status { get; set; }
        [JsonProperty("CurrentMoney")]
        public Double CurrentMoney { get; set; }
    }
}
