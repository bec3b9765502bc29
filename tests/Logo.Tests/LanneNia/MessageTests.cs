/*
 * Checks the wire layout of the two message frames and of the PanelDetails and SetupText payloads,
 * comparing hand-built bytes with serialised and parsed messages. Figures flattens a PanelDetails
 * into one array so that a whole reply can be compared at once, and PanelLinkTests reuses it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using LanneNia.Message;
using Xunit;

namespace Logo.Tests.LanneNia
{
    public class MessageTests
    {
        internal static int[] Figures(PanelDetails d)
        {
            return new int[] { d.ProductCode, d.MaxLineDrivers, d.Protocol, d.MaxResidentZones, d.MaxSystemZones, d.MaxPoints, d.PointsInUse,
                d.MaxTimeClocks, d.MaxRingingStyles, d.MaxOutputRules, d.OutputRulesInUse, d.MaxUsers, (int)d.ConfigChecksum };
        }

        [Fact]
        public void PcMessageSerialisesAndParsesWithTheAddressLowByteFirst()
        {
            AdvancedPcMessage message = new AdvancedPcMessage { Id = 0x2a, ToAddress = 0x1234, SubCommand = 5 };
            message.Data.Write(new byte[] { 9, 8 }, 0, 2);
            // The layout is id, address low byte then high byte, sub-command, then data, so 0x1234
            // becomes 0x34, 0x12.
            Assert.Equal(new byte[] { 0x2a, 0x34, 0x12, 5, 9, 8 }, message.ToArray());

            AdvancedPcMessage parsed = new AdvancedPcMessage(message.ToMemoryStream());
            Assert.Equal(new[] { 0x2a, 0x1234, 5 }, new int[] { parsed.Id, parsed.ToAddress, parsed.SubCommand });
            Assert.Equal(new byte[] { 9, 8 }, parsed.Data.ToArray());
        }

        [Fact]
        public void BmsMessageSerialisesParsesAndRefusesOtherFrames()
        {
            AdvancedBmsMessage message = new AdvancedBmsMessage { ToAddress = 1, FromAddress = 2, SequenceNumber = 3, SubCommand = 7 };
            message.Data.WriteByte(9);
            Assert.Equal(new byte[] { 0x80, 1, 2, 3, 7, 9 }, message.ToArray());

            AdvancedBmsMessage parsed = new AdvancedBmsMessage(message.ToMemoryStream());
            Assert.Equal(new[] { 1, 2, 3, 7 }, new int[] { parsed.ToAddress, parsed.FromAddress, parsed.SequenceNumber, parsed.SubCommand });
            // Parsed BMS data starts at the sub-command byte, so it holds 7 as well as 9.
            Assert.Equal(new byte[] { 7, 9 }, parsed.Data.ToArray());
            // A first byte other than 0x80 is rejected with a plain Exception.
            Assert.Throws<Exception>(() => new AdvancedBmsMessage(new MemoryStream(new byte[] { 0x2a, 1, 2, 3, 7 })));
        }

        [Fact]
        public void PanelDetailsRequestsWithThePasscodeAndParsesTheReply()
        {
            AdvancedPcMessage message = new AdvancedPcMessage();
            new PanelDetails().PrepareToSend(ref message, 0x12345678, 1, 2);
            // The request is id 0x2c, address 1 low byte first, sub-command 0, the passcode low
            // byte first (0x12345678 as 0x78, 0x56, 0x34, 0x12), then the two further arguments.
            Assert.Equal(new byte[] { 0x2c, 1, 0, 0, 0x78, 0x56, 0x34, 0x12, 1, 2 }, message.ToArray());

            // The 22 figure bytes mix one-, two- and four-byte little-endian fields. For example,
            // 44, 1 reads as 44 + 256 = 300 and 4, 3, 2, 1 reads as 0x01020304. The padded,
            // terminated version text follows them.
            byte[] reply = new byte[] { 4, 2, 1, 44, 1, 244, 1, 232, 3, 16, 0, 16, 8, 200, 0, 12, 0, 20, 4, 3, 2, 1 }
                .Concat(Encoding.ASCII.GetBytes("V2.31          \0")).ToArray();
            PanelDetails details = new PanelDetails(new MemoryStream(reply));
            Assert.Equal(new[] { 4, 2, 1, 300, 500, 1000, 16, 16, 8, 200, 12, 20, 0x01020304 }, Figures(details));
            Assert.Equal("V2.31", details.PanelSoftwareVersion);
        }

        [Fact]
        public void SetupTextRequestsTheNameAndParsesTheReply()
        {
            AdvancedPcMessage message = new AdvancedPcMessage();
            new SetupText().PrepareToSend(ref message);
            Assert.Equal(new byte[] { 0x2a, 1, 0, 11, 0 }, message.ToArray());
            // The first reply byte is skipped and the name ends at the zero byte, so the trailing
            // 120 is ignored.
            Assert.Equal("P1", new SetupText(new MemoryStream(new byte[] { 0, 80, 49, 0, 120 })).PanelName);
        }
    }
}
