/*
 * Talks to the panel over a real USBChannel on port USB0. The channel is selected through
 * Communication under the id from its CommunicationAttributes, with a Connection on top. Each test
 * instance opens the link in its constructor and closes it in Dispose. Replies raised by
 * Connection are queued in a BlockingCollection so that a test can wait for them with a timeout.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using LanneNia.Comms;
using LanneNia.Gateway;
using LanneNia.Message;
using LanneNia.USB;
using Xunit;

namespace Logo.Tests.LanneNia
{
    public class PanelLinkTests : IDisposable
    {
        private readonly Communication comms = new Communication();
        private readonly Connection connection;
        private readonly BlockingCollection<IAdvancedMessage> received = new BlockingCollection<IAdvancedMessage>();

        public PanelLinkTests()
        {
            USBChannel channel = new USBChannel { Port = "USB0" };
            // The channel has to be registered under the id its attribute declares.
            string id = ((CommunicationAttributes)Attribute.GetCustomAttribute(typeof(USBChannel), typeof(CommunicationAttributes))).Id;
            comms.Add(channel, id);
            comms.Id = id;
            comms.Open = true;
            connection = new Connection(comms);
            connection.OnMessageReceived += (sender, message) => received.Add(message);
        }

        public void Dispose()
        {
            comms.Open = false;
        }

        private IAdvancedMessage SendAndWait(AdvancedPcMessage message)
        {
            IAdvancedMessage reply;
            Assert.True(connection.Send(message));
            // TryTake gives up after two seconds and leaves reply null, which is how a missing
            // answer shows.
            received.TryTake(out reply, 2000);
            return reply;
        }

        [Fact]
        public void TheRightPasscodeGetsThePanelDetailsAndAWrongOneNoAnswer()
        {
            AdvancedPcMessage right = new AdvancedPcMessage(), wrong = new AdvancedPcMessage();
            new PanelDetails().PrepareToSend(ref right, 1234, 1, 0);
            new PanelDetails().PrepareToSend(ref wrong, 4321, 1, 0);

            IAdvancedMessage reply = SendAndWait(right);
            Assert.Equal(PanelDetails.ResponseId, reply.Id);
            PanelDetails details = new PanelDetails(reply.Data);
            Assert.Equal(new[] { 3, 2, 1, 250, 500, 1000, 127, 16, 8, 200, 12, 20, 0x0012beef }, MessageTests.Figures(details));
            Assert.Equal("V1.00", details.PanelSoftwareVersion);
            // A wrong passcode produces no reply at all, not an error message.
            Assert.Null(SendAndWait(wrong));
        }

        [Fact]
        public void EachLogoBlockIsAcknowledgedAndThePanelPrintsTheLogo()
        {
            // The 128×32 logo packs eight pixels per byte, 16 bytes per row, with the most
            // significant bit leftmost. So 0x80 in byte 0 sets pixel (0, 0) and 0x01 in byte 511
            // sets (127, 31).
            byte[] logo = new byte[512];
            logo[0] = 0x80;
            logo[511] = 0x01;
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Console output is captured so the test can read the logo the panel prints, and
            // finally restores it even if an assert fails.
            Console.SetOut(output);
            try
            {
                for (byte block = 0; block < LogoImage.BlockCount; block++)
                {
                    AdvancedPcMessage message = new AdvancedPcMessage();
                    new LogoImage().PrepareToSend(ref message, block, logo);
                    AdvancedPcMessage ack = (AdvancedPcMessage)SendAndWait(message);
                    // Each block's acknowledgement has id 0x28 and sub-command 22, and echoes the
                    // block number just sent.
                    Assert.Equal(new int[] { 0x28, 22, block }, new int[] { ack.Id, ack.SubCommand, new LogoImage(ack.Data).BlockNumber });
                }
            }
            finally
            {
                Console.SetOut(console);
            }

            string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            int first = Array.IndexOf(lines, "PANEL: logo received");
            // The printed logo starts on the line after the marker, one row per line with # for on
            // and . for off, so row 31 is 32 lines below the marker.
            Assert.Equal("#" + new string('.', 127), lines[first + 1]);
            Assert.Equal(new string('.', 128), lines[first + 2]);
            Assert.Equal(new string('.', 127) + "#", lines[first + 32]);
        }
    }
}
