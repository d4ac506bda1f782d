/*
 * Builds BaMessage frames with ToBytes and feeds the bytes to a BaMessageReader subclass that
 * collects the decoded messages and counts checksum errors. The tests pin the frame layout and
 * which key ciphers each message type. They also cover two frames joined in one read, one frame
 * split over two reads, and a corrupted checksum, after which the reader must go on with the next
 * frame.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Reader;
using Shared.Connect.Tcp.Writer;
using Xunit;

namespace BelroZo.Tests.Connect
{
    public class TcpFramingTests
    {
        /// <summary>
        /// The session key. A reader built without it still reads frames ciphered with the app key,
        /// but not frames ciphered with this key.
        /// </summary>
        private static readonly byte[] Key = Encoding.UTF8.GetBytes("session-key-0001");

        /// <summary>
        /// Each decoded message goes to the base through messages.Add, and each OnChecksumError
        /// call only bumps a counter that the tests can assert.
        /// </summary>
        private class Reader : BaMessageReader
        {
            public readonly List<BaMessage> Messages;
            public int ChecksumErrors;

            /// <summary>
            /// The same list is both the base's sink and the field the tests read, so what the
            /// reader emits is what they see.
            /// </summary>
            public Reader(byte[] key, List<BaMessage> messages) : base(() => key, messages.Add)
            {
                Messages = messages;
            }

            public override void OnChecksumError(byte[] bs) => ChecksumErrors++;
        }

        private static Reader NewReader(byte[] key = null) => new Reader(key, new List<BaMessage>());

        /// <summary>
        /// Time is fixed at 1234 so the decoded message's Time can be compared exactly.
        /// </summary>
        private static byte[] Frame(object content, byte[] key = null) => new BaMessage(content) { Time = 1234 }.ToBytes(key);

        private static CarsInfoMessage2105 Cars() => new CarsInfoMessage2105
        {
            HasCar = true,
            InfoMessages = new List<CarInfoModel> { new CarInfoModel { VehiclePlate = "29A-123", Lat = 21.5f } }
        };

        [Fact]
        public void MessagesRoundTripThroughFrameAndCipher()
        {
            var frame = Frame(new AckLoginMessage2101 { LoginStatus = 2, SessionKey = Key, LiftBanTime = 5 }, Key);
            // Layout checked here: a 6-byte header, a key flag at byte 6 (0 app key, 1 session
            // key), and at offset 19 an Int32 body length equal to total minus 24. The 24 is 23
            // bytes before the body plus 1 checksum byte, so a 100-byte frame carries 76 body
            // bytes.
            Assert.Equal(BaMessage.MessageHeader, frame.Take(6));
            Assert.Equal(0, frame[6]); // AckLogin is NotSessionKey: the app key even when a session key is held
            Assert.Equal(frame.Length - 24, System.BitConverter.ToInt32(frame, 19));
            // The checksum is the low byte of the sum of every earlier byte; earlier bytes summing
            // to 0x1F3 give 0xF3.
            Assert.Equal(frame.Take(frame.Length - 1).Sum(b => (int)b) & 0xFF, frame[^1]);
            var reader = NewReader();
            reader.Received(frame);
            var message = Assert.Single(reader.Messages);
            Assert.Equal(BaMessageType.BOOK_LOGIN_ACK, message.Type);
            Assert.Equal(1234, message.Time);
            var ack = message.GetContentData<AckLoginMessage2101>();
            Assert.Equal((2, 5L), (ack.LoginStatus, ack.LiftBanTime));
            Assert.Equal(Key, ack.SessionKey);

            // CarsInfo is SessionKey: readable only with the session key, and ciphered differently from the app key
            frame = Frame(Cars(), Key);
            Assert.Equal(1, frame[6]);
            // Skip(23) compares only the bodies. They differ because this one is ciphered with the
            // session key and the other with the app key.
            Assert.NotEqual(Frame(Cars()).Skip(23), frame.Skip(23));
            reader = NewReader();
            reader.Received(frame);
            Assert.Empty(reader.Messages);
            reader = NewReader(Key);
            reader.Received(frame);
            var cars = Assert.Single(reader.Messages).GetContentData<CarsInfoMessage2105>();
            Assert.Equal(("29A-123", 21.5f), (cars.InfoMessages[0].VehiclePlate, cars.InfoMessages[0].Lat));

            // a writer (12xx) is read back by the server side through GetContentData<T>
            reader.Received(Frame(new LoginMessage1201 { Phone = "0901", OsType = 1 }, Key));
            Assert.Equal(BaMessageType.Login, reader.Messages[1].Type);
            Assert.Equal("0901", reader.Messages[1].GetContentData<LoginMessage1201>().Phone);
        }

        [Fact]
        public void TwoFramesInOneReadArriveInOrder()
        {
            var reader = NewReader(Key);
            // Both frames arrive in a single Received call and must come out as two messages in
            // the order sent.
            reader.Received(Frame(new AckInitBookMessage2102 { BookId = "B1" }, Key).Concat(Frame(Cars(), Key)).ToArray());
            Assert.Equal(new[] { BaMessageType.AckInitBook, BaMessageType.CarsInfo }, reader.Messages.Select(m => m.Type));
        }

        [Fact]
        public void FrameSplitOverTwoReadsArrivesWhenComplete()
        {
            var frame = Frame(Cars(), Key);
            var reader = NewReader(Key);
            // Ten bytes do not even cover the 23-byte header, so nothing is emitted until the rest
            // arrives.
            reader.Received(frame.Take(10).ToArray());
            Assert.Empty(reader.Messages);
            reader.Received(frame.Skip(10).ToArray());
            Assert.True(Assert.Single(reader.Messages).GetContentData<CarsInfoMessage2105>().HasCar);
        }

        [Fact]
        public void BadChecksumReachesOnChecksumError()
        {
            var frame = Frame(Cars());
            // Bumping the last byte always makes the checksum wrong, even when 255 wraps to 0.
            frame[^1]++;
            var reader = NewReader();
            reader.Received(frame);
            Assert.Equal(1, reader.ChecksumErrors);
            Assert.Empty(reader.Messages);

            // the bad frame is dropped: the next one arrives and the bad one is not reported again
            reader.Received(Frame(Cars()));
            Assert.Single(reader.Messages);
            Assert.Equal(1, reader.ChecksumErrors);
        }
    }
}
