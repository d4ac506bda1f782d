using System;
using Shared.Core.Log;

namespace Shared.Core.FirebaseService
{
    /// <summary>
    /// Crash reports: unhandled exceptions, with the user id, custom keys and log lines set before, are written
    /// to the app's log file.
    /// </summary>
    public class CrossFirebaseCrashlytics
    {
        private static readonly Lazy<CrossFirebaseCrashlytics> Singleton =
            new Lazy<CrossFirebaseCrashlytics>(() => new CrossFirebaseCrashlytics());

        private string _userId;

        public static CrossFirebaseCrashlytics Current => Singleton.Value;

        public void HandleUncaughtException()
        {
            AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
                Logger.WriteFile($"Crash user={_userId}", null, args.ExceptionObject as Exception);
        }

        public void SetUserId(string userId)
        {
            _userId = userId;
        }

        public void SetCustomKey(string key, object value)
        {
            Logger.WriteFile(nameof(CrossFirebaseCrashlytics), $"{key} = {value}");
        }

        public void Log(string message)
        {
            Logger.WriteFile(nameof(CrossFirebaseCrashlytics), message);
        }
    }
}
