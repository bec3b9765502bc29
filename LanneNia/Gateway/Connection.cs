using System;
using System.IO;
using System.Collections.Generic;
using LanneNia.Buffer;
using LanneNia.Comms;
using LanneNia.Message;

namespace LanneNia.Gateway
{
    /// <summary>
    /// Joins a Communication to messages. On the wire each message is its length N, low byte
    /// first, then the N bytes of the message. Raw receives are gathered in a ring buffer, and
    /// every whole frame held is parsed and raised through OnMessageReceived.
    /// </summary>
    public class Connection
    {
        private const UInt16 BUFFER_SIZE = 4096;
        private const UInt16 LENGTH_SIZE = 2;
        private const byte BMS_PACKET_ID = (byte)PacketType.BMS;

        private Communication communication;
        private CircularBuffer receive_buffer;
        private object receive_lock = new object();

        public event OnMessageReceivedHandler OnMessageReceived;

        public Connection(Communication communication)
        {
            this.communication = communication;
            receive_buffer = new CircularBuffer(BUFFER_SIZE);

            communication.OnReceive += new OnReceiveEventHandler(DataReceived);
        }

        /// <summary>
        /// Frames the message and transmits it on the selected channel. It returns false when
        /// nothing could be sent, for instance when no channel is selected or the port is closed.
        /// </summary>
        public bool Send(IAdvancedMessage message)
        {
            try
            {
                byte[] message_bytes = message.ToArray();
                MemoryStream frame = new MemoryStream();

                frame.WriteByte((byte)(message_bytes.Length & 0xff));
                frame.WriteByte((byte)((message_bytes.Length >> 8) & 0xff));
                frame.Write(message_bytes, 0, message_bytes.Length);

                return communication.Transmit(frame);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Receives may arrive on any thread and need not be whole frames. Every whole frame held
        /// is taken out; messages are raised after the lock is released, so a handler may send.
        /// </summary>
        private void DataReceived(object sender, MemoryStream buffer)
        {
            List<IAdvancedMessage> messages = new List<IAdvancedMessage>();

            lock (receive_lock)
            {
                receive_buffer.Add(buffer);

                IAdvancedMessage message;
                while (TakeFrame(out message))
                {
                    if (message != null)
                    {
                        messages.Add(message);
                    }
                }
            }

            foreach (IAdvancedMessage message in messages)
            {
                if (OnMessageReceived != null)
                {
                    OnMessageReceived(this, message);
                }
            }
        }

        private int Held()
        {
            return (receive_buffer.Head.Value - receive_buffer.Tail.Value + receive_buffer.Length) % receive_buffer.Length;
        }

        /// <summary>
        /// Takes the oldest whole frame out of the buffer. It returns false when no whole frame is
        /// held; message is null when the frame taken could not be parsed.
        /// </summary>
        private bool TakeFrame(out IAdvancedMessage message)
        {
            UInt16 size = receive_buffer.Length;
            UInt16 tail = receive_buffer.Tail.Value;
            int held = Held();

            message = null;
            if (held < LENGTH_SIZE)
            {
                return false;
            }

            int frame_length = LENGTH_SIZE + (receive_buffer.Buffer[tail] | (receive_buffer.Buffer[(tail + 1) % size] << 8));
            if (held < frame_length)
            {
                return false;
            }

            MemoryStream frame = new MemoryStream();
            bool copied = receive_buffer.Copy(ref frame, (UInt16)((tail + frame_length - 1) % size));
            receive_buffer.Remove((UInt16)frame_length);

            if (copied && (frame_length > LENGTH_SIZE))
            {
                byte[] frame_bytes = frame.ToArray();
                MemoryStream message_bytes = new MemoryStream(frame_bytes, LENGTH_SIZE, frame_bytes.Length - LENGTH_SIZE);
                try
                {
                    if (frame_bytes[LENGTH_SIZE] == BMS_PACKET_ID)
                    {
                        message = new AdvancedBmsMessage(message_bytes);
                    }
                    else
                    {
                        message = new AdvancedPcMessage(message_bytes);
                    }
                }
                catch
                {
                    // Too short for its header: the frame is dropped.
                    message = null;
                }
            }

            return true;
        }
    }
}
