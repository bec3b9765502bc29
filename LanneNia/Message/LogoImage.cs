using System;
using System.IO;

namespace LanneNia.Message
{
    /// <summary>
    /// Sends one block of the logo and parses the panel's acknowledgement. The logo is 128 x 32
    /// pixels, 1 bit a pixel, rows top to bottom, 16 bytes a row, the leftmost pixel in the top
    /// bit, 1 = pixel on: 512 bytes, sent as 8 blocks of 64.
    /// </summary>
    public class LogoImage
    {
        public const byte MessageId = 21; // 0x15
        public const byte ResponseId = 22; // 0x16
        public const int BlockSize = 64;
        public const int BlockCount = 8;
        private byte block_number;

        public byte BlockNumber
        {
            get { return block_number; }
        }

        public LogoImage()
        {
            block_number = 0;
        }

        public LogoImage(MemoryStream data)
        {
            Receive(data);
        }

        /// <summary>
        /// Sent as an UPLOAD packet with the logo id in SubCommand, followed by the block number and
        /// the block's 64 bytes of the logo. Pass a message with empty Data; a block number past
        /// the logo throws.
        /// </summary>
        public void PrepareToSend(ref AdvancedPcMessage message, byte block_number, byte[] logo)
        {
            message.Id = Convert.ToByte(PacketType.UPLOAD);
            message.ToAddress = 1;
            message.SubCommand = MessageId;
            message.Data.WriteByte(block_number);
            message.Data.Write(logo, block_number * BlockSize, BlockSize);
        }

        public void Receive(MemoryStream data)
        {
            byte[] data_bytes = data.ToArray();
            // Data :
            //    BlockNumber            (1 byte)

            block_number = data_bytes[0];
        }
    }
}
