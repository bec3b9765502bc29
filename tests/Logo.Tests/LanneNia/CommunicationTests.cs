/*
 * Checks that Communication keeps named channels, sends Open and Transmit only to the channel
 * selected by Id, and forwards receives from every registered channel. FakeChannel records each
 * transmitted buffer and lets the test raise OnReceive directly.
 */
using System.Collections.Generic;
using System.IO;
using LanneNia.Comms;
using Xunit;

namespace Logo.Tests.LanneNia
{
    internal class FakeChannel : ICommunication
    {
        public readonly List<byte[]> Sent = new List<byte[]>();

        public bool Open { get; set; }

        public event OnReceiveEventHandler OnReceive;

        public bool Transmit(MemoryStream buffer)
        {
            Sent.Add(buffer.ToArray());
            return true;
        }

        /// <summary>
        /// Raises OnReceive the way a real channel would when bytes arrive.
        /// </summary>
        public void Receive(params byte[] bytes)
        {
            OnReceive?.Invoke(this, new MemoryStream(bytes));
        }
    }

    public class CommunicationTests
    {
        [Fact]
        public void RegistersSelectsOpensTransmitsAndForwardsReceives()
        {
            Communication comms = new Communication();
            FakeChannel a = new FakeChannel(), b = new FakeChannel();
            List<byte[]> received = new List<byte[]>();
            comms.OnReceive += (sender, buffer) => received.Add(buffer.ToArray());

            Assert.True(comms.Add(a, "A"));
            Assert.True(comms.Add(b, "B"));
            Assert.Equal(2, comms.Count);
            Assert.True(comms.ContainsChannel("B"));

            comms.Id = "B";
            Assert.Same(b, comms.Channel);
            comms.Open = true;
            // Open reaches only the selected channel.
            Assert.True(b.Open && comms.Open && !a.Open);
            Assert.True(comms.Transmit(new MemoryStream(new byte[] { 7 })));
            Assert.Equal(new byte[] { 7 }, Assert.Single(b.Sent));
            Assert.Empty(a.Sent);

            // Channel a is not selected, yet its receive is still forwarded, in arrival order.
            a.Receive(1);
            b.Receive(2);
            Assert.Equal(new[] { new byte[] { 1 }, new byte[] { 2 } }, received);

            // An unknown id clears the selection to an empty id and a null channel instead of
            // keeping B.
            comms.Id = "C";
            Assert.Equal("", comms.Id);
            Assert.Null(comms.Channel);
        }
    }
}
