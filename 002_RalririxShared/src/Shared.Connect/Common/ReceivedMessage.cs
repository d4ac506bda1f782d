/*
 * Reassembles framed packets from bytes that arrive in arbitrary chunks. Received appends each
 * chunk to TmpBuffer, and Split cuts the buffer at every occurrence of the header bytes passed to
 * the constructor. Each piece whose checksum matches goes to the subclass through OnUnpacketize.
 * Subclasses supply the minimum message length and read the payload length from a packet; a piece
 * still too short is kept for the next chunk.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace Shared.Connect.Common
{
    public abstract class ReceivedMessage
    {
        /// <summary>
        /// Bytes carried over between Received calls; null when nothing is pending.
        /// </summary>
        protected byte[] TmpBuffer;

        private readonly byte[] _prefixMessageHeader;
        private readonly int _prefixHeaderLength;

        protected ReceivedMessage(byte[] messageHeader)
        {
            _prefixMessageHeader = messageHeader;
            _prefixHeaderLength = _prefixMessageHeader.Length;
        }

        public abstract object OnUnpacketize(byte[] bs);

        public abstract void OnChecksumError(byte[] bs);

        public abstract int GetMinMessageLength();

        public abstract int GetDataLength(byte[] pk);

        /// <summary>
        /// Synchronized on the instance, like Split and IndexHeader. If the buffer holds no header,
        /// Split returns null and the whole buffer is kept for the next call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Received(byte[] bs)
        {
            if (bs == null || bs.Length == 0)
            {
                return;
            }

            AppendByte(bs);

            var packets = Split(TmpBuffer);
            if (packets == null)
            {
                return;
            }

            byte[] remindBytes = null;

            foreach (var bytes in packets)
            {
                if (IsChecksum(bytes))
                {
                    OnUnpacketize(bytes);
                }
                else if (bytes.Length < GetMinMessageLength() || bytes.Length < GetDataLength(bytes) + GetMinMessageLength())
                {
                    // A piece shorter than the minimum, or than its declared payload plus the
                    // minimum, is still arriving. Only the last such piece is kept.
                    remindBytes = bytes;
                }
            }

            // Assigning null here clears the buffer, and bytes before the first header are
            // dropped. Full-length pieces that fail the checksum are also dropped, after
            // OnChecksumError has been called.
            TmpBuffer = remindBytes;
        }


        /// <summary>
        /// The last byte must equal the low 8 bits of the sum of all earlier bytes. For 0x05 0x0A
        /// 0xFF the sum is 270, and 270 &amp; 0xFF is 14, so the packet must end in 0x0E. Short
        /// packets return false without calling OnChecksumError.
        /// </summary>
        public bool IsChecksum(byte[] bs)
        {
            if (bs == null)
            {
                return false;
            }

            var headerAndChecksum = GetMinMessageLength();
            var size = bs.Length;
            if (size < headerAndChecksum)
            {
                return false;
            }

            if (size < GetDataLength(bs) + headerAndChecksum)
            {
                return false;
            }

            var cal = 0;

            var actual = bs[size - 1] & 0xFF;

            for (var i = 0; i < size - 1; i++)
            {
                cal += bs[i] & 0xFF;
            }

            cal &= 0xFF;

            bool isCheckSum = actual == cal;

            if (actual != cal)
            {
                OnChecksumError(bs);
            }

            return isCheckSum;
        }

        protected void AppendByte(byte[] bs)
        {
            if (TmpBuffer == null || TmpBuffer.Length == 0)
            {
                // The first chunk is kept by reference, not copied; later chunks produce a new
                // concatenated array.
                TmpBuffer = bs;

                return;
            }

            var newBytes = new byte[TmpBuffer.Length + bs.Length];

            Array.Copy(TmpBuffer, 0, newBytes, 0, TmpBuffer.Length);
            Array.Copy(bs, 0, newBytes, TmpBuffer.Length, bs.Length);

            TmpBuffer = newBytes;
        }

        /// <summary>
        /// Cuts data into pieces that each start at a header and run to the next header or to the
        /// end; for example, H a b H c gives H a b and H c. Boundaries come only from header
        /// matches. Null is returned when no header is present.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public ConcurrentQueue<byte[]> Split(byte[] data)
        {
            ConcurrentQueue<byte[]> arrayPackets = null;

            var startIndex = 0;

            while (true)
            {
                var index = IndexHeader(data, startIndex);
                if (index < 0)
                {
                    break;
                }

                if (arrayPackets == null)
                {
                    arrayPackets = new ConcurrentQueue<byte[]>();
                }

                var nexIndex = IndexHeader(data, index + _prefixHeaderLength);
                if (nexIndex == -1)
                {
                    var uMessage = data.Length - index;
                    var packet = new byte[uMessage];
                    Array.Copy(data, index, packet, 0, uMessage);

                    arrayPackets.Enqueue(packet);
                    break;
                }

                if (nexIndex > 0)
                {
                    var uMessage = nexIndex - index;
                    var packet = new byte[uMessage];
                    Array.Copy(data, index, packet, 0, uMessage);
                    arrayPackets.Enqueue(packet);
                }

                if (nexIndex < index)
                {
                    break;
                }

                startIndex = nexIndex;
            }

            return arrayPackets;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public int IndexHeader(byte[] bytes, int startIndex)
        {
            // The buffer must be at least one byte longer than the header, so a buffer holding
            // only a header returns -1.
            if (_prefixHeaderLength > bytes.Length - 1)
            {
                return -1;
            }

            for (var i = startIndex; i < bytes.Length; i++)
            {
                if (_prefixMessageHeader[0] == (bytes[i] & 0xFF))
                {
                    if (bytes.Length - i >= _prefixHeaderLength)
                    {
                        var next = true;

                        for (var k = 1; k < _prefixHeaderLength; k++)
                        {
                            if ((bytes[i + k] & 0xFF) != _prefixMessageHeader[k])
                            {
                                next = false;
                                break;
                            }
                        }

                        if (next)
                        {
                            return i;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Discards any partial packet waiting in TmpBuffer.
        /// </summary>
        public void ClearBuffer()
        {
            TmpBuffer = null;
        }
    }
}
