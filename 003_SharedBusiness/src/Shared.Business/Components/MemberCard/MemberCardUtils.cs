/*
 * Fetches the signed-in user's member card detail and checks a card status code before the card is
 * used. GetMemberCard sends the phone and password from SessionStore.User through
 * CustGetCardDetailV3Controller, ignores errors, and returns the response that completes.
 * CheckValidMemberCard turns a status code into a pass or fail result and shows a message when it
 * fails.
 */
using System.Threading.Tasks;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Http;
using Shared.Core.Constant;
using Shared.Core.Dialog;

namespace Shared.Business.Components.MemberCard
{
    public class MemberCardUtils
    {
        public static async Task<CustGetCardDetailV3Response> GetMemberCard(bool isWaiting = false, int page = 1, int pageSize = 10)
        {
            // This starts as an empty response, so a null completion or a silent failure returns
            // this object and never null.
            var result = new CustGetCardDetailV3Response();
            var request = new CustGetCardDetailV3Request
            {
                Mobile = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                Page = page,
                PageSize = pageSize,
            };
            await new CustGetCardDetailV3Controller()
                .IsWaiting(isWaiting)
                .OnSubscribe(request)
                .OnError((i, response) => { })
                .OnComplete(response =>
                {
                    if (response != null)
                    {
                        result = response;
                    }
                });
            return result;
        }

        /// <summary>
        /// Statuses 0, 2 and 3 show a toast and return false, and 8 shows a dialog and returns
        /// false. Every other value, including negatives, returns true.
        /// </summary>
        public static bool CheckValidMemberCard(int status)
        {
            if (status == 0 || status == 2)
            {
                Toast.Show(Strings.MemberCardNotExist);
                return false;
            }

            if (status == 3) // Thẻ đã bị khóa
            {
                Toast.Show(Strings.MemberCardLock);
                return false;
            }

            if (status == 8)
            {
                // ShowAsync is not awaited, so false is returned while the dialog may still be
                // open.
                UnitDialog.Get()
                    .SetMessage(Strings.CardNotAssociateWithAppNotify)
                    .ShowAsync();
                return false;
            }

            return true;
        }
    }
}
