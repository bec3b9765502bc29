/*
 * Pins down edge cases in the buffer, the channel registry and the USB channel. These are index
 * comparisons against itself and against null, Copy with an end past the tail after wrapping, and
 * receives from a channel refused for a duplicate id. The rest check which of two USB channels
 * gets a reply, and that a receive reads exactly the count it sized its buffer for.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using LanneNia.Buffer;
using LanneNia.Comms;
using LanneNia.USB;
using Xunit;

namespace Logo.Tests.LanneNia
{
    public class FaultTests
    {
        [Fact]
        public void AnIndexIsAtLeastAndAtMostItself()
        {
            CircularIndex index = new CircularIndex(8), same = index;
            Assert.True(index >= same && index <= same);
        }

        [Fact]
        public void AnIndexDiffersFromNull()
        {
            CircularIndex index = new CircularIndex(8), none = null;
            // Both operand orders are checked, so the operator has to handle null on either side.
            Assert.True(index != none && none != index);
        }

        [Fact]
        public void CopyTakesAnEndBetweenTailAndTheArrayEndOnceWrapped()
        {
            CircularBuffer buffer = new CircularBuffer(8);
            buffer.Add(new MemoryStream(new byte[6]));
            // Adding and then removing six bytes leaves the buffer empty with its head at position
            // 6.
            buffer.Remove(6);
            buffer.Add(new MemoryStream(new byte[] { 1, 2, 3, 4 })); // at 6, 7, 0, 1
            MemoryStream data = new MemoryStream();
            // End 7 lies between the head and the array end, so only the bytes at 6 and 7 come
            // out.
            Assert.True(buffer.Copy(ref data, 7));
            Assert.Equal(new byte[] { 1, 2 }, data.ToArray());
        }

        [Fact]
        public void AChannelRefusedForADuplicateIdIsNotForwarded()
        {
            Communication comms = new Communication();
            FakeChannel refused = new FakeChannel();
            int forwarded = 0;
            comms.OnReceive += (sender, buffer) => forwarded++;
            comms.Add(new FakeChannel(), "A");
            Assert.False(comms.Add(refused, "A"));
            refused.Receive(1);
            Assert.Equal(0, forwarded);
        }

        [Fact]
        public void OnlyTheLastOpenedChannelReceivesAndOnlyOnce()
        {
            // Two channels are opened, the first on port USB0. The reply to the second channel's
            // transmit must reach only the second, and arrive as one 44-byte buffer.
            USBChannel stale = new USBChannel { Port = "USB0", Open = true };
            USBChannel channel = new USBChannel { Open = true };
            channel.Open = true;
            List<long> stale_sizes = new List<long>(), sizes = new List<long>();
            stale.OnReceive += (sender, buffer) => stale_sizes.Add(buffer.Length);
            channel.OnReceive += (sender, buffer) => sizes.Add(buffer.Length);
            channel.Transmit(new MemoryStream(new byte[] { 10, 0, 0x2c, 1, 0, 0, 0xd2, 4, 0, 0, 1, 0 })); // log in, 1234
            // Gives the reply time to arrive before the channel closes.
            Thread.Sleep(500);
            channel.Open = false;

            Assert.Empty(stale_sizes);
            Assert.Equal(new long[] { 2 + 4 + 38 }, sizes);
        }

        private class GrowingPort : USB_FTDI
        {
            /// <summary>
            /// Queued starts at 4, and BytesToRead returns it and then increments it, so each read
            /// of the property sees one byte more than the last.
            /// </summary>
            public uint Queued = 4, Requested;

            public override int BytesToRead => (int)Queued++; // one more byte at each look

            public override uint Read(byte[] buffer, uint count) => Requested = count;
        }

        [Fact]
        public void AReceiveReadsTheCountItMadeRoomFor()
        {
            // serial_port is a static field shared by every USBChannel, so the test swaps in
            // GrowingPort and puts the previous port back in finally, even if the receive throws.
            FieldInfo field = typeof(USBChannel).GetField("serial_port", BindingFlags.NonPublic | BindingFlags.Static);
            USBChannel channel = new USBChannel();
            object port = field.GetValue(null);
            GrowingPort growing = new GrowingPort();
            long received = -1;
            channel.OnReceive += (sender, buffer) => received = buffer.Length;
            field.SetValue(null, growing);
            try
            {
                channel.SerialDataReceived(growing);
            }
            finally
            {
                field.SetValue(null, port);
            }
            // If the receive looked at BytesToRead again after sizing its buffer, the count passed
            // to Read would differ from the delivered length.
            Assert.Equal(received, growing.Requested);
        }
    }
}
