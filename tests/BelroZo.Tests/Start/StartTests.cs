using System;
using System.IO;
using Android.App;
using BelroZo.Droid;
using BelroZo.Server;
using Shared.Data;
using Shared.Data.RealmEntity;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace BelroZo.Tests.Start
{
    [CollectionDefinition(nameof(StartTests), DisableParallelization = true)]
    public class StartCollection
    {
    }

    /// <summary>J01: the app starts as the phone starts it (launcher, SplashActivity first) against the stand-in
    /// server on a free loopback port. It runs alone: the app's main thread, Application and stores are one per process.</summary>
    [Collection(nameof(StartTests))]
    public class StartTests : IDisposable
    {
        private readonly ApiServer _server = ApiServer.Start(0);

        public void Dispose() => _server.Stop();

        [Fact]
        public void NewDeviceSyncsOnTheLoadScreenThenAsksToSignIn()
        {
            // a phone the app was just installed on: no signed-in user, no preferences
            var phone = Directory.CreateTempSubdirectory("belrozo").FullName;
            Environment.SetEnvironmentVariable("HOME", phone);
            DeviceState.AppDataDirectory = Path.Combine(phone, "AppData");
            BaseRepository.Instance.DeleteAll<UserRealm>();
            BaseRepository.Instance.DeleteAll<HostRealm>();
            AppSettings.Server = new ServerSettings
            {
                IpAddress = "127.0.0.1", Port = _server.State.TcpPort, Http = _server.Url, Admin = _server.Url
            };

            ActivityThread.Launch(typeof(SplashActivity).Assembly);

            Assert.True(Screen.Current.WaitFor("== SignInPageV2 =="), Screen.Current.Text);
            Assert.Contains(ActivityThread.Activities, a => a is MainActivity);
        }
    }
}
