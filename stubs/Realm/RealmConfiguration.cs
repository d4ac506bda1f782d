// Stand-in for Realm (not served here): only the members this project calls, written from its callers.
using System;
using System.IO;

namespace Realms
{
    public abstract class RealmConfigurationBase
    {
        /// <summary>The file the realm is saved to, as JSON.</summary>
        internal string DatabasePath { get; set; }

        public ulong SchemaVersion { get; set; }
    }

    public class RealmConfiguration : RealmConfigurationBase
    {
        /// <summary>
        /// The file is "default.realm" (or optionalPath) in the app's personal data folder, as on the
        /// phone; on this machine that folder is $HOME/Documents.
        /// </summary>
        public RealmConfiguration(string optionalPath = null)
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal,
                Environment.SpecialFolderOption.DoNotVerify);
            DatabasePath = Path.GetFullPath(Path.Combine(folder, optionalPath ?? "default.realm"));
        }
    }
}
