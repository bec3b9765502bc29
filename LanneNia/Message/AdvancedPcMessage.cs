/*
 * Represents a PC-side frame made of an id byte, a 16-bit to-address stored low byte first, a
 * sub-command byte, then free-form data. The stream constructor splits an incoming frame at those
 * offsets without checking the id, and ToArray or ToMemoryStream rebuild the same layout. Request
 * classes such as PanelDetails and SetupText fill an empty instance through Id, ToAddress,
 * SubCommand and writes to Data.
 */
using System;
using System.IO;

namespace LanneNia.Message
{
    public class AdvancedPcMessage : IAdvancedMessage
    {
        private byte id;
        private byte to_address_low;
        private byte to_address_high;
        private byte sub_command;

        private enum MessageIndex
        {
            ID = 0,
            TO_ADDRESS_LOW = 1,
            TO_ADDRESS_HIGH = 2,
            SUB_COMMAND = 3,
            DATA = 4
        }

        public byte Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public UInt16 ToAddress
        {
            get
            {
                return GetToAddress();   
            }
            set
            {
                SetToAddress(value);
            }
        }

        public byte SubCommand
        {
            get
            {
                return sub_command;
            }
            set
            {
                sub_command = value;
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

        private UInt16 GetToAddress()
        {
            // Joins the two bytes; low 0x34 and high 0x12 give 0x1234.
            return Convert.ToUInt16(to_address_low + (to_address_high * 0x100));
        }

        private void SetToAddress(UInt16 value)
        {
            // Splits the value back; 0x1234 gives low 0x34 and high 0x12, so get and set
            // round-trip.
            to_address_low = Convert.ToByte(value % 0x100);
            to_address_high = Convert.ToByte(value / 0x100);
        }

        MemoryStream data = new MemoryStream();

        public AdvancedPcMessage()
        {
        }

        /// <summary>
        /// The local array hides the data field, which this.data names. A frame under four bytes
        /// throws IndexOutOfRangeException.
        /// </summary>
        public AdvancedPcMessage(MemoryStream buffer)
        {
            byte[] data = buffer.ToArray();

            id = data[Convert.ToUInt16(MessageIndex.ID)];
            to_address_low = data[Convert.ToUInt16(MessageIndex.TO_ADDRESS_LOW)];
            to_address_high = data[Convert.ToUInt16(MessageIndex.TO_ADDRESS_HIGH)];
            sub_command = data[Convert.ToUInt16(MessageIndex.SUB_COMMAND)];
            this.data.Write(data, Convert.ToUInt16(MessageIndex.DATA), (data.Length - Convert.ToUInt16(MessageIndex.DATA)));
        }

        public byte[] ToArray()
        {
            MemoryStream buffer = new MemoryStream();

            buffer.WriteByte(id);
            buffer.WriteByte(to_address_low);
            buffer.WriteByte(to_address_high);
            buffer.WriteByte(sub_command);
            // Convert.ToUInt16 throws OverflowException when data holds more than 65535 bytes.
            buffer.Write(data.ToArray(), 0, Convert.ToUInt16(data.Length));

            return buffer.ToArray();
        }

        public MemoryStream ToMemoryStream()
        {
            MemoryStream buffer = new MemoryStream();

            buffer.WriteByte(id);
            buffer.WriteByte(to_address_low);
            buffer.WriteByte(to_address_high);
            buffer.WriteByte(sub_command);
            buffer.Write(data.ToArray(), 0, Convert.ToUInt16(data.Length));

            // Position is left at the end, so readers must rewind it or use ToArray.
            return buffer;
        }
    }
}
