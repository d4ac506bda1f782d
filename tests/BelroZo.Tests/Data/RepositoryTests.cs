/*
 * Exercises the BaseRepository singleton against a realm file. Add gives increasing Ids and a
 * CreateDate, Update replaces by Id, Delete and Remove take out one entity, and a new
 * RealmConnection reads back what was written. Each test first calls DeleteAll on its own entity
 * type, because every test shares the one file.
 */
using System;
using System.IO;
using System.Linq;
using Shared.Data;
using Shared.Data.RealmEntity;
using Xunit;

namespace BelroZo.Tests.Data
{
    public class RepositoryTests
    {
        /// <summary>
        /// A static constructor runs before Repo is first used, so HOME is redirected before the
        /// realm file is opened.
        /// </summary>
        static RepositoryTests()
        {
            // the realm file lives in the app's personal folder ($HOME/Documents here): use a temp one
            if (Environment.GetEnvironmentVariable("HOME")?.StartsWith(Path.GetTempPath()) != true)
            {
                // This runs only when HOME is not already under the temp path; a HOME that is
                // already there is kept.
                Environment.SetEnvironmentVariable("HOME", Directory.CreateTempSubdirectory("belrozo").FullName);
            }
        }

        private static BaseRepository Repo => BaseRepository.Instance;

        [Fact]
        public void AddNumbersEntitiesAndUpdateReplacesByKey()
        {
            Repo.DeleteAll<HostRealm>();
            var first = Repo.Add(new HostRealm { Key = 1 });
            var second = Repo.Add(new HostRealm { Key = 2 });
            Assert.Equal(first.Id + 1, second.Id);
            Assert.NotNull(second.CreateDate);

            Assert.NotNull(Repo.Update(new HostRealm { Id = second.Id, Key = 3 }));
            // With no Id set, Update finds nothing to replace and returns null. The key list below
            // shows that key 4 was never stored.
            Assert.Null(Repo.Update(new HostRealm { Key = 4 }));
            // The expected keys are 1 and 3, in that order: the update replaced the second
            // entity's key 2 in place.
            Assert.Equal(new[] { 1, 3 }, Repo.All<HostRealm>().Select(h => h.Key));
            Assert.Equal(3, Repo.Find<HostRealm>(h => h.Id == second.Id).Single().Key);
        }

        [Fact]
        public void DeleteAndRemoveTakeOnlyThatEntity()
        {
            Repo.DeleteAll<AppSettingRealm>();
            var kept = Repo.Add(new AppSettingRealm { AppKey = "a" });
            var deleted = Repo.Add(new AppSettingRealm { AppKey = "b" });

            Assert.True(Repo.Delete<AppSettingRealm>(deleted.Id));
            Assert.Equal(new[] { "a" }, Repo.All<AppSettingRealm>().Select(s => s.AppKey));
            Assert.True(Repo.Remove(kept));
            Assert.False(Repo.Any<AppSettingRealm>());
        }

        [Fact]
        public void WrittenEntityIsReadBackAfterReopen()
        {
            Repo.DeleteAll<PriceRealm>();
            var price = Repo.Add(new PriceRealm { PriceId = 7, PriceApplyDate = 1700000000000L, PriceFormula = "a+b" });

            // A separate connection is opened, so the object read back is a different instance and
            // its fields show what was stored.
            var read = new RealmConnection().Connection.Find<PriceRealm>(price.Id);
            Assert.NotSame(price, read);
            Assert.Equal((7, 1700000000000L, "a+b", price.CreateDate),
                (read.PriceId, read.PriceApplyDate, read.PriceFormula, read.CreateDate));
        }
    }
}
