/*
 * Static helpers that move the user through a phone-based registration flow and keep an SMS wait
 * window in the shared cache. Every forward or backward step goes through Next or Back, which
 * switch to PageMap.Replace when IOsVersion.IOs13 is set. ShowRegister chooses the root page from
 * the account config: sign-in for an account already signed up, otherwise the register page, each
 * wrapped in a styled NavigationPage. SetSharedTimeWaitSms has to run before SetSharedOtpMessage,
 * which only updates a window already cached.
 */
using System;
using Shared.Business.Config;
using Shared.Business.Components.Register;
using Shared.Business.Storage.Preference;
using Shared.Core;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Components.Register
{
    public static class RegisterUtils
    {
        public static void Next(Page page)
        {
            // With IOsVersion.IOs13 set, the page replaces the current one instead of going
            // through PageMap.Next, and Back and GoBackFromValidateSmsPage follow the same split.
            if (IOsVersion.IOs13)
            {
                PageMap.Replace(page);
                return;
            }
            
            PageMap.Next(page);
        }

        public static void Back(Page page)
        {
            // The page argument is used only in this branch; otherwise it is ignored and
            // PageMap.Back runs.
            if (IOsVersion.IOs13)
            {
                PageMap.Replace(page);
                return;
            }
            
            PageMap.Back();
        }

        public static void ShowSignUpPage(string phone)
        {
            Next(PageMap.NavigationNextPage.GetSignUpPage(phone));
        }

        public static void ShowValidateSmsPage()
        {
            Next(PageMap.NavigationNextPage.GetValidateSmsPage());
        }

        public static void ShowSetupPasswordPage(SetupPasswordParam param)
        {
            Next(PageMap.NavigationNextPage.GetSetupPasswordPage(param));
        }

        public static void GoBackFromValidateSmsPage()
        {
            // Under the flag, going back rebuilds the root page through ShowRegister instead of
            // calling PageMap.Back.
            if (IOsVersion.IOs13)
            {
                ShowRegister();
                return;
            }
            
            PageMap.Back();
        }

        public static Page GetSignInPage(string phoneNumber = null)
        {
            NavigationPage navigationPage = new NavigationPage(PageMap.NavigationNextPage.GetSignInPage(phoneNumber));
            navigationPage.BarTextColor = Color.White;
            navigationPage.BarBackgroundColor = Colors.Primary;
            return navigationPage;
        }

        public static void ShowRegister()
        {
            // When IsSignup is true, the user goes to sign-in with no phone number filled in.
            if (ConfigParam.GetAccountConfig().IsSignup)
            {
                //Re-login when user log-out
                PageMap.Replace(GetSignInPage());
                return;
            }
            
            NavigationPage navigationPage = new NavigationPage(new RegisterPage());
            navigationPage.BarTextColor = Color.White;
            navigationPage.BarBackgroundColor = Colors.Primary;
            PageMap.Replace(navigationPage);

        }

        public static SharedTimeWaitSms SetSharedTimeWaitSms(AccountConfig config)
        {
            var currentTime = DateTimeExtender.CurrentSeconds(DateTime.Now);
            // EndTime is StartTime moved on by config.WaitSmsTime seconds. DateTime.Now is read
            // twice, so the two values can also differ by the time between the reads.
            var endTime = DateTimeExtender.CurrentSeconds(DateTime.Now.AddSeconds(config.WaitSmsTime));

            var time = new SharedTimeWaitSms
            {
                StartTime = currentTime,
                EndTime = endTime
            };
            // This replaces any earlier cached window, including an OTP stored on it.
            SharedCache.TimeWaitSmsV2 = time;
            return time;
        }
        
        public static SharedTimeWaitSms SetSharedOtpMessage(string otp)
        {
            var waitSms = SharedCache.TimeWaitSmsV2;
            // With no cached window, no OTP is stored and null is returned.
            if (waitSms == null)
            {
                return null;
            }

            waitSms.SmsOtpCode = otp;
            // The object is assigned back after the change, so the updated entry goes through the
            // cache setter.
            SharedCache.TimeWaitSmsV2 = waitSms;
            return waitSms;
        }

        public static string ConvertRuleViolenceTime(long serverTime)
        {
            DateTime limitedTime = DateTimeExtender.Second2DateTime(serverTime);
            // The result is a 24-hour "yyyy-MM-dd HH:mm" string with the seconds dropped.
            return limitedTime.ToString("yyyy-MM-dd HH:mm");
        }
    }
}
