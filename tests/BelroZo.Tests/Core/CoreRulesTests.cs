/*
 * xUnit tests that pin the rules of Shared.Core helpers: phone and email checks, accent-free
 * search, a countdown timer, location update status, value converters, delegate commands, Unix
 * time conversion, small collection and enum helpers, and paged and searchable list view models.
 * Each test drives the public API and asserts on the results. Some tests read or set shared static
 * state: DeviceState.Location, CoreStore.Current.DeltaTime and MainThread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Converter;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.JLocation;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace BelroZo.Tests.Core
{
    public class CoreRulesTests
    {
        [Fact]
        public void PhoneNumberNeedsTenOrElevenDigits()
        {
            // "09123" has five digits, so it fails on Pattern. Spaces around ten digits are
            // accepted. Twelve digits fail, and the callback gets Pattern exactly once.
            Assert.Equal(PhoneNumberError.Empty, PhoneNumberUtils.IsValid(""));
            Assert.Equal(PhoneNumberError.Pattern, PhoneNumberUtils.IsValid("09123"));
            Assert.Equal(PhoneNumberError.None, PhoneNumberUtils.IsValid(" 0912345678 "));
            var errors = new List<PhoneNumberError>();
            Assert.False(PhoneNumberUtils.IsValid("091234567890", errors.Add));
            Assert.Equal(new[] { PhoneNumberError.Pattern }, errors);
        }

        [Fact]
        public void EmailIsCheckedOnlyWhenGivenOrRequired()
        {
            var errors = new List<EmailError>();
            // A blank value counts as Empty when required. "a@b" is still checked when not
            // required and fails on Pattern. An empty optional value passes with no error, so the
            // list ends with just two entries.
            Assert.False(EmailUtils.IsValid(" ", true, errors.Add));
            Assert.False(EmailUtils.IsValid("a@b", false, errors.Add));
            Assert.True(EmailUtils.IsValid("", false, errors.Add));
            Assert.True(EmailUtils.IsValid("an.nguyen@mail.vn", true, errors.Add));
            Assert.Equal(new[] { EmailError.Empty, EmailError.Pattern }, errors);
        }

        [Fact]
        public void SearchTextIgnoresVietnameseAccentsAndCase()
        {
            // Unsign trims, lowercases, drops the tone marks and maps Đ to d.
            Assert.Equal("duong ha noi", " Đường Hà Nội ".Unsign());
            Assert.True("Bến Thành".ContainsUnsign("ben th"));
            // The query must match a contiguous piece of the accent-free text, so the words in the
            // wrong order do not match.
            Assert.False("Bến Thành".ContainsUnsign("hanh ben"));
            // The dot is read as a thousands separator and the currency sign is ignored, which
            // gives 50000.
            Assert.Equal(50000d, "50.000 ₫".ParseMoney());
        }

        [Fact]
        public void CountDownTicksThenFinishesAndCancelStopsIt()
        {
            var ticks = new List<long>();
            var finished = new ManualResetEventSlim();
            // A 1000 ms countdown ticking every 100 ms. The test only asserts that ticks come and
            // that each value stays between 0 and 1000.
            new CountDownTimer(1000, 100) { OnTick = ticks.Add, OnFinish = finished.Set }.Start();
            Assert.True(finished.Wait(5000));
            Assert.NotEmpty(ticks);
            Assert.All(ticks, t => Assert.InRange(t, 0, 1000));

            var cancelled = new ManualResetEventSlim();
            var timer = new CountDownTimer(200, 50) { OnFinish = cancelled.Set }.Start();
            // The 600 ms wait is three times the 200 ms length, so a finish that Cancel failed to
            // stop would be seen.
            timer.Cancel();
            Assert.False(cancelled.Wait(600));
        }

        /// <summary>The home page starts the updates when they do not run with a fix (IsGpsEventStarted reads ClientStatus), and
        /// follows the fix from what each start and update hands on.</summary>
        [Fact]
        public void LocationUpdatesRunWithAFixOnlyOnceStartedAndEachStartHandsItsStatusAndPositionOn()
        {
            // The true argument lets Activator use a non-public parameterless constructor.
            var updates = (IFuseLocation)Activator.CreateInstance(typeof(IFuseLocation).Assembly.GetType("Shared.Core.JLocation.FuseLocation"), true);
            var statuses = new List<FuseLocationStatus>();
            var positions = new List<Location>();
            updates.GpsStatusChanged = statuses.Add;
            updates.LocationChanged = (_, position) => positions.Add(position);
            Assert.Equal(FuseLocationStatus.Disconnect, updates.ClientStatus);

            // ??= keeps any position already set and only gives one when there is none, so the
            // starts have a position to hand on.
            DeviceState.Location ??= new Location(21.0285, 105.8542);
            updates.StartLocationUpdates(60000);
            MainThread.RunFor(200);
            updates.StartLocationUpdates(60000);
            MainThread.RunFor(200);

            Assert.Equal(FuseLocationStatus.Connect, updates.ClientStatus);
            Assert.Equal(new[] { FuseLocationStatus.Disconnect, FuseLocationStatus.Connect, FuseLocationStatus.Connect, FuseLocationStatus.Connect }, statuses);
            Assert.Equal(2, positions.Count);
        }

        [Fact]
        public void ConvertersMapFlagsTextsListsAndCounts()
        {
            var culture = CultureInfo.InvariantCulture;
            var active = new ActiveColorConverter { Active = Color.Red, InActive = Color.Gray };
            Assert.Equal(Color.Red, active.Convert(true, null, null, culture));
            Assert.Equal(Color.Gray, active.Convert(null, null, null, culture));
            Assert.Equal(false, new InvertBooleanConverter().Convert(true, null, null, culture));
            Assert.Equal(false, new StringNotEmptyConverter().Convert("  ", null, null, culture));
            Assert.Equal(true, new ListNotEmptyConverter().Convert(new[] { 1 }, null, null, culture));
            Assert.Equal(false, new VisiblePositiveNumberConverter().Convert(0d, null, null, culture));
            var height = new ListHeightRequestConverter { ItemSpan = 3, RowHeight = 35 };
            // Four items at ItemSpan 3 take two rows, and 2 × 35 = 70. Zero items give 0.
            Assert.Equal(70d, height.Convert(4, null, null, culture));
            Assert.Equal(0d, height.Convert(0, null, null, culture));
        }

        [Fact]
        public void CommandRunsOnlyWhenAllowedAndNotTwiceWithinItsInterval()
        {
            var runs = new List<int>();
            // The 10000 ms interval: 0 is refused by the predicate, 1 runs, and 2 comes within the
            // interval after 1 and is dropped.
            var command = new DelegateCommand<int>(runs.Add, n => n > 0, 10000);
            Assert.False(command.CanExecute(0));
            command.Execute(0);
            command.Execute(1);
            command.Execute(2);
            Assert.Equal(new[] { 1 }, runs);

            var count = 0;
            // With no interval given, two quick calls both run.
            var free = new DelegateCommand(() => count++);
            free.Execute(null);
            free.Execute(null);
            Assert.Equal(2, count);
        }

        [Fact]
        public void UnixSecondsRoundTripAndServerClockIsShiftedByDelta()
        {
            Assert.Equal(0, new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.Zero).CurrentSeconds());
            var now = new DateTime(2024, 2, 29, 23, 59, 59, DateTimeKind.Local);
            // The date has no milliseconds, so converting to seconds and back loses nothing.
            Assert.Equal(now, now.CurrentSeconds().Second2DateTime());
            Assert.Equal(now.CurrentSeconds() * 1000, now.CurrentMillis());
            // Server seconds are client seconds plus DeltaTime, and ClientCurrentSeconds subtracts
            // it again.
            Assert.Equal(100 + CoreStore.Current.DeltaTime, 100L.ServerCurrentSeconds());
            Assert.Equal(100, 100L.ServerCurrentSeconds().ClientCurrentSeconds());
            Assert.True(default(DateTime).IsDefault());
        }

        [Fact]
        public void NumberAndCollectionHelpers()
        {
            // 1.25 rounds up to "1.3", and a whole number shows no decimals.
            Assert.Equal("1.3", 1.25.FormatDistanceV2());
            Assert.Equal("2", 2f.FormatDistanceV2());
            // Empty is true for a null list rather than throwing.
            Assert.True(((List<int>)null).Empty());
            var map = new Dictionary<string, string> { ["a"] = "1" };
            // TryGet gives null for a missing key, and Set overwrites an existing one.
            Assert.Null(map.TryGet("b"));
            map.Set("a", "2");
            Assert.Equal("2", map.TryGet("a"));
        }

        [Fact]
        public void EnumHelpersFindLastMemberAndDescriptionOfAnyName()
        {
            Assert.Equal(LocaleLanguage.Chinese, EnumExtender.Last<LocaleLanguage>());
            Assert.Equal("en", LocaleLanguage.EN.GetDescription());
            // A member with no description gives back its own name.
            Assert.Equal("NotFound", LocaleLanguage.NotFound.GetDescription());
        }

        private class PagedList : WaitListViewViewModel<int>
        {
            /// <summary>
            /// A page size of 2 means a page of two items counts as full.
            /// </summary>
            protected override int GetPageSize() => 2;
        }

        [Fact]
        public void ListLoadsMoreOnlyAfterAFullPageAndAppendsIt()
        {
            var page = new PagedList();
            page.SetSuccess(new ObservableCollection<int> { 1, 2 });
            // The first page's 2 items equal the page size, so more may load. The next page brings
            // only 1 item, which ends loading.
            page.SetAvailableItem(2);
            Assert.True(page.LoadMoreItemsCommand.CanExecute(null));
            page.LoadMoreSuccess(new ObservableCollection<int> { 3 });
            page.SetAvailableItem(1);
            Assert.False(page.LoadMoreItemsCommand.CanExecute(null));
            Assert.Equal(new[] { 1, 2, 3 }, page.DataSet);
        }

        private class Item : ITextSearched
        {
            public string TextSearched { get; set; }
        }

        [Fact]
        public void SearchListShowsItemsMatchingTheTypedText()
        {
            var list = new SearchWaitListViewViewModel<Item>();
            list.SetSuccess(new ObservableCollection<Item> { new Item { TextSearched = "29A-123 Lê Văn" }, new Item { TextSearched = "30B" } });
            // The match ignores accents, so "le van" finds "Lê Văn". ClearCommand brings back both
            // items.
            list.Search.TextChangeCommand.Execute("le van");
            Assert.Equal("29A-123 Lê Văn", Assert.Single(list.DataSet).TextSearched);
            list.Search.ClearCommand.Execute(null);
            Assert.Equal(2, list.DataSet.Count);
        }
    }
}
