/*
 * xUnit tests for the byte serializer. They check that fields are written in PropertyIndex order
 * and that every supported value type survives a round trip. They also check that null and empty
 * are kept apart, that nested lists and inherited fields come through, and that an older response
 * class can read data written by a newer one. Most tests go through the string form, so each one
 * covers both the byte encoding and its conversion to and from text.
 */
using System;
using System.Collections.Generic;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Shared.Connect.Http.ApiHistory;
using Shared.Connect.Http.ApiSchedule;
using Shared.Connect.Http.Sync;
using Shared.Connect.Http.Sync.Model;
using Shared.Connect.Model;
using Shared.Connect.SerializeByte;
using Shared.Core.Model;
using Xunit;

namespace BelroZo.Tests.Connect
{
    public class SerializerTests
    {
        /// <summary>
        /// Long is declared first but has index 1, while Int has index 0. This lets the ordering
        /// test show that the serializer follows the index, not the declaration order. The class
        /// has one property for each primitive kind, plus DateTime, TimeSpan, Guid, string and an
        /// enum.
        /// </summary>
        public class AllTypes
        {
            [PropertyIndex(Index = 1)] public long Long { get; set; }
            [PropertyIndex(Index = 0)] public int Int { get; set; }
            [PropertyIndex(Index = 2)] public short Short { get; set; }
            [PropertyIndex(Index = 3)] public byte Byte { get; set; }
            [PropertyIndex(Index = 4)] public bool Bool { get; set; }
            [PropertyIndex(Index = 5)] public float Float { get; set; }
            [PropertyIndex(Index = 6)] public double Double { get; set; }
            [PropertyIndex(Index = 7)] public decimal Decimal { get; set; }
            [PropertyIndex(Index = 8)] public DateTime Date { get; set; }
            [PropertyIndex(Index = 9)] public TimeSpan Span { get; set; }
            [PropertyIndex(Index = 10)] public Guid Guid { get; set; }
            [PropertyIndex(Index = 11)] public string Text { get; set; }
            [PropertyIndex(Index = 12)] public CustSyncState State { get; set; }
        }

        private static T RoundTrip<T>(T value) => value.SerializeToString().Deserialize<T>();

        [Fact]
        public void FieldsAreWrittenInIndexOrderAndEveryTypeRoundTrips()
        {
            // The values sit at edges of their ranges: long.MinValue, a byte of 255, and a
            // negative int and double. The text has non-ASCII characters and the date is a UTC
            // DateTime. A random Guid is fine because the check compares against the same
            // instance.
            var value = new AllTypes
            {
                Long = long.MinValue, Int = -7, Short = 300, Byte = 255, Bool = true, Float = 1.5f, Double = -2.25,
                Decimal = 12.345m, Date = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc), Span = TimeSpan.FromMinutes(90),
                Guid = Guid.NewGuid(), Text = "Số 5, Lê Lợi", State = CustSyncState.Updating
            };
            var bytes = ByteSerializer.SerializeToBytes(value);
            Assert.Equal(0, BitConverter.ToInt32(bytes, 5)); // first field: index 0 (Int), though Long is declared first
            // The second field written carries index 1, which is Long.
            Assert.Equal(1, BitConverter.ToInt32(bytes, 14));

            var back = RoundTrip(value);
            // With strict set, every public property must match in both directions, so a field
            // that is dropped or left at its default makes the test fail.
            Assert.Equivalent(value, back, strict: true);
        }

        [Fact]
        public void TheScheduleRequestKeepsItsSecondDestinationAndPassword()
        {
            // Every field not set here stays at its default, so the request also carries null
            // strings, lists and addresses.
            var request = new BookingScheduleRequest
            {
                ToAddress2 = new Address { Lat = 10.5f, Lng = 106.25f, FormattedAddress = "B", Name = "n" },
                Password = "secret",
                CurrentLatLng = new LatLng(21.03, 105.85) // Shared.Core class: no PropertyIndex, written by position
            };
            var back = RoundTrip(request);
            Assert.Equal("secret", back.Password);
            Assert.Equivalent(request.ToAddress2, back.ToAddress2, strict: true);
            Assert.Equivalent(request.CurrentLatLng, back.CurrentLatLng, strict: true);
        }

        [Fact]
        public void NullStringsAndListsStayNullAndEmptyListsStayEmpty()
        {
            // PhoneNumber is null and Password is empty, so the test can see that the serializer
            // tells a null string from an empty one. UpdateIDs and DeleteIDs show the same for
            // lists.
            var back = RoundTrip(new HistoryRequest { PhoneNumber = null, Password = "", UpdateIDs = null, DeleteIDs = new List<string>() });
            Assert.Null(back.PhoneNumber);
            Assert.Equal("", back.Password);
            Assert.Null(back.UpdateIDs);
            Assert.Empty(back.DeleteIDs);
        }

        [Fact]
        public void NestedListsAndInheritedFieldsRoundTripAndAnOlderClassSkipsNewFields()
        {
            // PriceSync nests a list inside a list element, and HighlightAddressSyncV2 nests an
            // object. Both paths through the serializer are covered.
            var response = new SyncDataV6Response
            {
                CustSyncState = CustSyncState.IsUpdate,
                Prices = new List<PriceSync> { new PriceSync { PriceId = 3, ListVehicleTypes = new List<int> { 1, 4 } } },
                HighLightVersion = 9,
                HighLights = new List<HighlightAddressSyncV2> { new HighlightAddressSyncV2 { Id = 2, Group = new HighlightGroup { GroupName = "g" } } }
            };
            var text = response.SerializeToString();

            var back = text.Deserialize<SyncDataV6Response>();
            Assert.Equivalent(response, back, strict: true);

            // The same text is read as the older V4 type, which has to skip fields it does not
            // declare, such as HighLights. It must still decode the sync state and the nested
            // price list correctly.
            var older = text.Deserialize<SyncDataV4Response>();
            Assert.Equal(CustSyncState.IsUpdate, older.CustSyncState);
            Assert.Equal(new List<int> { 1, 4 }, older.Prices[0].ListVehicleTypes);
        }
    }
}
