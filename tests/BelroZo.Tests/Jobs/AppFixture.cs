using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using BelroZo.Droid;
using BelroZo.Server;
using Newtonsoft.Json.Linq;
using Shared.Business;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Connect.Http.Sync.Model;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelroZo.Tests.Jobs
{
    /// <summary>
    /// One app per process with static state: its tests must never run at the same time.
    /// </summary>
    [CollectionDefinition(nameof(AppCollection), DisableParallelization = true)]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }

    /// <summary>
    /// The app as the phone runs it, one per test process (its main thread, Application and stores are static): a new
    /// phone (HOME), the stand-in server in-process on a free loopback port with a quick driver, the app started
    /// through SplashActivity. Job tests share it; each brings the app to the state it needs (Restart, SignedIn).
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        public const string Phone = "0912000001";

        /// <summary>
        /// Port 0 takes a free port. The quick driver (200 ms ticks, 3000 km/h, accepting and
        /// waiting 500 ms) ends a ride in seconds.
        /// </summary>
        public ApiServer Server { get; } = ApiServer.Start(0, timings: new DriverTimings { TickMs = 200, SpeedKmh = 3000, AcceptAfterMs = 500, WaitAtPickupMs = 500 });

        public Screen Screen => Screen.Current;

        public AppFixture()
        {
            // A fresh HOME, set before the launch, gives the app empty local files, as on a new
            // phone.
            Environment.SetEnvironmentVariable("HOME", Directory.CreateTempSubdirectory("belrozo-phone").FullName);
            // Set before the launch so the app's first connection goes to the in-process server.
            AppSettings.Server = new ServerSettings
            {
                IpAddress = "127.0.0.1", Port = Server.State.TcpPort, Http = Server.Url, Admin = Server.Url
            };
            DeviceState.Location = new Location(21.0285, 105.8542);
            // the user has allowed the app's notifications and location on this phone (J04 asks again)
            DeviceState.SetPermission(PermissionStatus.Granted, "android.permission.POST_NOTIFICATIONS", "android.permission.ACCESS_FINE_LOCATION");
            ActivityThread.Launch(typeof(SplashActivity).Assembly);
            // With nothing stored, the first start ends on the sign-in page.
            Screen.WaitFor("== SignInPageV2 ==");
        }

        public void Dispose() => Server.Stop();

        /// <summary>Waits for the text on the screen; fails with the screen shown.</summary>
        public string See(string text, int timeoutMs = 10000)
        {
            Assert.True(Screen.WaitFor(text, timeoutMs), "Not on screen: " + text + "\n" + Screen.Text);
            return Screen.Text;
        }

        /// <summary>The app goes back to its load screen, as a restart does (PageMap.RestartApp), and goes on from there.</summary>
        public void Restart()
        {
            // the app's server, as MainActivity registers it (other tests of the process may have registered theirs)
            SessionStore.RegistryDomain("127.0.0.1", Server.State.TcpPort, Server.Url, Server.Url);
            // Blocks until the main thread has run it. The short wait lets the load screen start.
            MainThread.InvokeOnMainThreadAsync(PageMap.RestartApp).GetAwaiter().GetResult();
            Screen.Wait(300);
        }

        /// <summary>The phone has no signed-in user (the local data that signing out wipes) and the app starts again.</summary>
        public void SignedOut()
        {
            OnMain(() => UserDao.DeleteAll());
            Restart();
            See("== SignInPageV2 ==");
        }

        /// <summary>The phone is signed in as the customer of this number (an account the server knows), and the app is on
        /// its home page. The first call signs in as a user does: the number, the code the server sent (location is allowed,
        /// or what the user does on the sign-in page before).</summary>
        public void SignedIn(string phone = Phone, Action onSignInPage = null)
        {
            // The session is kept only for the same number with a password; otherwise a full
            // sign-in. For "0912000001" a new customer is "Khách 001" with code "BZ000001".
            if (SessionStore.User?.Phone != phone || string.IsNullOrEmpty(SessionStore.User?.Password))
            {
                lock (Server.State)
                    if (Server.State.Find(phone) == null)
                        Server.State.Customers[phone] = new Customer { Phone = phone, Name = "Khách " + phone.Substring(phone.Length - 3), Active = true, ReferCode = "BZ" + phone.Substring(phone.Length - 6) };
                SignedOut();
                // Runs on the sign-in page before the number is typed.
                onSignInPage?.Invoke();
                Screen.Type(6, phone);
                Screen.Tap("Tiếp tục");
                See("== ValidateSmsV2Page ==");
                var code = Server.State.Find(phone).SmsCode;
                for (var i = 0; i < code.Length; i++)
                    Screen.Type(5 + i, code[i].ToString());
                Screen.Tap("XÁC NHẬN");
            }
            else
            {
                Restart();
            }
            See("== BookingPage");
            Screen.Wait(600); // the home page once laid out moves its map (half a second after)
        }

        /// <summary>The server's settings with these values (a JSON object merged into the setting's own, null for none) in a
        /// new config version, which the app syncs as it starts again; disposed, the old ones are back and the app starts again.</summary>
        public IDisposable Settings(params (string Key, string Value)[] settings)
        {
            // Per key: the old entry is kept for the undo and replaced. A JSON object is merged
            // into the old object (or into {}) with DataType 4; other text is stored as is with
            // DataType 1. A null removes the key. Example: old {"a":1,"WaitSmsTime":60} with
            // {"WaitSmsTime":2} gives {"a":1,"WaitSmsTime":2}.
            var seed = Server.State.Seed;
            var before = new List<SettingSync>();
            lock (Server.State)
            {
                foreach (var (key, value) in settings)
                {
                    var old = seed.Settings.Find(s => s.Key == key);
                    before.Add(old);
                    seed.Settings.Remove(old);
                    var json = value?.StartsWith("{") == true ? JObject.Parse(old?.Value?.StartsWith("{") == true ? old.Value : "{}") : null;
                    json?.Merge(JObject.Parse(value));
                    if (value != null)
                        seed.Settings.Add(new SettingSync { Key = key, Value = json?.ToString() ?? value, DataType = json != null ? 4 : 1 });
                }
                // The new config version is what the app syncs at the restart below.
                seed.Versions["Config"]++;
            }
            Restart();
            return new Undo(() =>
            {
                lock (Server.State)
                {
                    // Drops every key set here, added ones too, and puts back those that existed.
                    // The version is raised again so the app syncs the old values.
                    seed.Settings.RemoveAll(s => settings.Any(x => x.Key == s.Key));
                    seed.Settings.AddRange(before.Where(s => s != null));
                    seed.Versions["Config"]++;
                }
                Restart();
            });
        }

        private sealed class Undo : IDisposable
        {
            private readonly Action _undo;

            public Undo(Action undo) => _undo = undo;

            public void Dispose() => _undo();
        }

        /// <summary>Runs on the app's main thread and waits for it.</summary>
        public void OnMain(Action action) => MainThread.InvokeOnMainThreadAsync(action).GetAwaiter().GetResult();
    }
}
