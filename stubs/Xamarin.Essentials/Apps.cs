// Stand-in for Xamarin.Essentials (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public enum BrowserTitleMode
    {
        Show
    }

    public class BrowserLaunchOptions
    {
        public BrowserLaunchMode LaunchMode { get; set; }

        public BrowserTitleMode TitleMode { get; set; }

        public System.Drawing.Color? PreferredToolbarColor { get; set; }

        public System.Drawing.Color? PreferredControlColor { get; set; }
    }

    /// <summary>Opened pages are recorded in DeviceState.OpenedUris.</summary>
    public static class Browser
    {
        /// <summary>
        /// Records the address and opens nothing, ignoring the options, whereas Xamarin.Essentials
        /// opens the page in a browser.
        /// </summary>
        public static Task OpenAsync(string uri, BrowserLaunchOptions options)
        {
            DeviceState.Record(DeviceState.OpenedUris, uri);
            return Task.CompletedTask;
        }

        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            DeviceState.Record(DeviceState.OpenedUris, uri.ToString());
            return Task.CompletedTask;
        }
    }

    public abstract class ShareRequestBase
    {
        public string Title { get; set; }
    }

    public class ShareTextRequest : ShareRequestBase
    {
        public string Text { get; set; }

        public string Uri { get; set; }

        public string Subject { get; set; }
    }

    /// <summary>Share requests are recorded in DeviceState.Shared.</summary>
    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            lock (DeviceState.Shared) DeviceState.Shared.Add(request);
            return Task.CompletedTask;
        }
    }

    public static class Clipboard
    {
        public static Task SetTextAsync(string text)
        {
            DeviceState.ClipboardText = text;
            return Task.CompletedTask;
        }
    }

    /// <summary>Dialed numbers are recorded in DeviceState.DialedNumbers.</summary>
    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number)) throw new ArgumentNullException(nameof(number));
            DeviceState.Record(DeviceState.DialedNumbers, number);
        }
    }

    public class ContactPhone
    {
        public string PhoneNumber { get; set; }
    }

    public class Contact
    {
        public string DisplayName { get; set; }

        public string GivenName { get; set; }

        public string MiddleName { get; set; }

        public string FamilyName { get; set; }

        public List<ContactPhone> Phones { get; set; } = new List<ContactPhone>();
    }

    /// <summary>The picker hands back DeviceState.ContactToPick (null: the user cancelled).</summary>
    public static class Contacts
    {
        /// <summary>
        /// Returns the preset contact without showing any picker, unlike Xamarin.Essentials, which
        /// opens the device's contact picker.
        /// </summary>
        public static Task<Contact> PickContactAsync() => Task.FromResult(DeviceState.ContactToPick);
    }
}
