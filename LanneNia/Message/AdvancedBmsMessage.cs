/*
 * Represents a BMS frame: a fixed first byte from PacketType.BMS, then to-address, from-address
 * and sequence bytes, then a data block whose first byte doubles as the sub-command. The stream
 * constructor parses such a frame and throws when the first byte differs. ToArray and
 * ToMemoryStream rebuild the same layout from the fields, so a parsed frame serialises back to the
 * same bytes.
 */
using System;
using System.IO;

namespace LanneNia.Message
{
    public class AdvancedBmsMessage : IAdvancedMessage
    {
        const byte BMS_PACKET_ID = (byte)PacketType.BMS;
        public const byte NO_MORE_MESSAGES = 0xf0;
        private byte to_address;
        private byte from_address;
        private byte sequence_number;
        private byte sub_command;

        /// <summary>
        /// Byte offsets of each header field in a frame; DATA is where the data block, and so the
        /// sub-command, starts.
        /// </summary>
        private enum BmsMessageIndex
        {
            ID = 0,
            TO_ADDRESS = 1,
            FROM_ADDRESS = 2,
            SEQUENCE_NUMBER = 3,
            DATA = 4
        }

        public byte Id
        {
            get
            {
                return BMS_PACKET_ID;
            }
        }

        public byte ToAddress 
        { 
            get
            {
                return to_address;
            }
            set
            {
                to_address = value;
            }
        }
        
        public byte FromAddress
        { 
            get
            {
                return from_address;
            }
            set
            {
                from_address = value;
            }
        }
        
        public byte SequenceNumber
        { 
            get
            {
                return sequence_number;
            }
            set
            {
                sequence_number = value;
            }
        }
        
        /// <summary>
        /// Reads and writes data byte 0, not a separate field. It reads -1 when data is empty, and
        /// setting it on empty data appends the byte. A value outside 0 to 255 throws
        /// OverflowException from Convert.ToByte.
        /// </summary>
        public int SubCommand
        { 
            get
            {
                return GetSubCommand();
            }
            set
            {
                SetSubCommand(value);
            }
        }
        
        public MemoryStream Data
        { 
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }
        
        /// <summary>
        /// The stream constructor writes into this initial stream; the parameterless constructor
        /// replaces it with another empty one.
        /// </summary>
        private MemoryStream data = new MemoryStream();

        public AdvancedBmsMessage()
        {
            this.to_address = 0;
            this.from_address = 0;

            data = new MemoryStream();
        }

        public AdvancedBmsMessage(MemoryStream buffer)
        {
            byte[] buffer_array = buffer.ToArray();
            // An empty frame throws here. A frame shorter than four bytes that passes this check
            // throws IndexOutOfRangeException at the header reads.
            if (buffer_array[Convert.ToUInt16(BmsMessageIndex.ID)] == BMS_PACKET_ID)
            {
                this.to_address = buffer_array[Convert.ToUInt16(BmsMessageIndex.TO_ADDRESS)];
                this.from_address = buffer_array[Convert.ToUInt16(BmsMessageIndex.FROM_ADDRESS)];
                this.sequence_number = buffer_array[Convert.ToUInt16(BmsMessageIndex.SEQUENCE_NUMBER)];
                // Copies everything after the four header bytes; a header-only frame gives empty
                // data.
                data.Write(buffer_array, Convert.ToUInt16(BmsMessageIndex.DATA), (buffer_array.Length - Convert.ToUInt16(BmsMessageIndex.DATA)));
                // Written after the data copy, so it rewrites data byte 0 with the same value. A
                // frame of the header alone has no sub-command.
                if (buffer_array.Length > Convert.ToUInt16(BmsMessageIndex.DATA))
                {
                    this.SubCommand = buffer_array[Convert.ToUInt16(BmsMessageIndex.DATA)];
                }
            }
            else
            {
                throw new Exception("AdvancedBmsMessage: Buffer does not contains a BMS message");
            }
        }

        private int GetSubCommand()
        {
            int sub_command = -1;
            if (data.Length > 0)
            {
                // Leaves Position at 1, so later writes made straight to Data overwrite from
                // offset 1 instead of appending.
                data.Position = 0;
                sub_command = data.ReadByte();
            }

            return sub_command;
        }

        private void SetSubCommand(int value)
        {
            // Overwrites byte 0 in place, or appends it when data is empty; Position is left at 1.
            data.Position = 0;
            data.WriteByte(Convert.ToByte(value));
            sub_command = Convert.ToByte(value);
        }

        public byte[] ToArray()
        {
            MemoryStream buffer = new MemoryStream();

            buffer.WriteByte(this.Id);
            buffer.WriteByte(this.to_address);
            buffer.WriteByte(this.from_address);
            buffer.WriteByte(this.sequence_number);
            // data.ToArray takes all the bytes, whatever data's Position is.
            buffer.Write(data.ToArray(), 0, Convert.ToInt32(data.Length));

            return buffer.ToArray();
        }

        public MemoryStream ToMemoryStream()
        {
            MemoryStream buffer = new MemoryStream();

            buffer.WriteByte(this.Id);
            buffer.WriteByte(this.to_address);
            buffer.WriteByte(this.from_address);
            buffer.WriteByte(this.sequence_number);
            buffer.Write(data.ToArray(), 0, Convert.ToInt32(data.Length));

            // Returned with Position at its end, so a reader must rewind it or use ToArray.
            return buffer;
        }
    }
}
