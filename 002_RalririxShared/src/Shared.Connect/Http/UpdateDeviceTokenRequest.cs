/*
 * The request sends a byte OsType, a PhoneNumber and a TokenKey at indices 0 to 2. The paired
 * UpLoadTokenReponse returns a single Boolean Status at index 0.
 */
using Shared.Connect.SerializeByte;
using System;

namespace Shared.Connect.Http
{
    public class UpLoadTokenRequest
    {
        [PropertyIndex(Index = 0)]
        public byte OsType { get; set; }
        [PropertyIndex(Index = 1)]
        public string PhoneNumber { get; set; }
        [PropertyIndex(Index = 2)]
        public string TokenKey { get; set; }

    }

    public class UpLoadTokenReponse
    {
        [PropertyIndex(Index = 0)]
        public Boolean Status { get; set; }
    }
}
