// Stand-in for the FTDI USB device and the fire panel behind it. Neither is present here, so this
// class emulates both with the members USBChannel uses: frames written to it are read by an
// emulated panel, which answers the log-in and each logo block as the panel does, and the answers
// come back queued, with DataReceived raised from another thread as a device would raise it.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace LanneNia.USB
{
    /// <summary>
    /// The FTDI USB port, with an emulated panel (passcode 1234) on the far side.
    /// </summary>
    public class USB_FTDI
    {
        public delegate void USBDataReceivedEventHandler(object sender);

        private const UInt32 PANEL_PASSCODE = 1234;
        private const byte PANEL_DETAILS_REQUEST = 0x2c;
        private const byte PANEL_DETAILS_RESPONSE = 0x2d;
        private const byte UPLOAD = 0x28;
        private const byte LOGO_BLOCK = 21;
        private const byte LOGO_BLOCK_ACK = 22;
        private const int LOGO_BLOCK_SIZE = 64;
        private const int LOGO_BLOCK_COUNT = 8;
        private const int LOGO_WIDTH = 128;
        private const int LOGO_HEIGHT = 32;
        private const string PANEL_VERSION = "V1.00";

        private readonly object port_lock = new object();
        private readonly object event_lock = new object();
        private readonly Queue<byte> receive_queue = new Queue<byte>();
        private readonly List<byte> transmit_bytes = new List<byte>();
        private readonly byte[] logo = new byte[LOGO_BLOCK_SIZE * LOGO_BLOCK_COUNT];
        private bool is_open;

        public event USBDataReceivedEventHandler DataReceived;

        public Parity Parity { get; set; } = Parity.None;
        public StopBits StopBits { get; set; } = StopBits.One;
        public int BaudRate { get; set; } = 115200;
        public string PortName { get; set; } = "";

        public bool IsOpen
        {
            get { lock (port_lock) { return is_open; } }
        }

        // The emulated device is always plugged in, its driver always installed.
        public bool Connected
        {
            get { return true; }
        }

        public static bool DriverInstalled()
        {
            return true;
        }

        public virtual int BytesToRead
        {
            get { lock (port_lock) { return receive_queue.Count; } }
        }

        // Opening an open port does nothing. No port name is a missing port.
        public void Open()
        {
            if (string.IsNullOrEmpty(PortName))
            {
                throw new IOException("The port '" + PortName + "' does not exist.");
            }
            lock (port_lock)
            {
                is_open = true;
            }
        }

        // Closing drops whatever is queued either way.
        public void Close()
        {
            lock (port_lock)
            {
                is_open = false;
                receive_queue.Clear();
                transmit_bytes.Clear();
            }
        }

        // Moves up to count queued bytes into buffer and returns how many were moved.
        public virtual UInt32 Read(byte[] buffer, UInt32 count)
        {
            UInt32 read = 0;

            lock (port_lock)
            {
                while ((read < count) && (receive_queue.Count > 0))
                {
                    buffer[read++] = receive_queue.Dequeue();
                }
            }

            return read;
        }

        // Hands the bytes to the panel, which answers every whole frame it holds.
        public void Write(MemoryStream buffer)
        {
            bool answered = false;

            lock (port_lock)
            {
                if (!is_open)
                {
                    throw new InvalidOperationException("The port is closed.");
                }
                transmit_bytes.AddRange(buffer.ToArray());
                while (transmit_bytes.Count >= 2)
                {
                    int length = transmit_bytes[0] | (transmit_bytes[1] << 8);
                    if (transmit_bytes.Count < 2 + length)
                    {
                        break;
                    }
                    byte[] message = transmit_bytes.GetRange(2, length).ToArray();
                    transmit_bytes.RemoveRange(0, 2 + length);

                    byte[] answer = Answer(message);
                    if (answer != null)
                    {
                        receive_queue.Enqueue((byte)(answer.Length & 0xff));
                        receive_queue.Enqueue((byte)((answer.Length >> 8) & 0xff));
                        foreach (byte value in answer)
                        {
                            receive_queue.Enqueue(value);
                        }
                        answered = true;
                    }
                }
            }

            if (answered)
            {
                ThreadPool.QueueUserWorkItem(delegate { RaiseDataReceived(); });
            }
        }

        // One event at a time, so each handler reads and passes on its bytes in order.
        private void RaiseDataReceived()
        {
            lock (event_lock)
            {
                USBDataReceivedEventHandler handler = DataReceived;
                if ((handler != null) && (BytesToRead > 0))
                {
                    handler(this);
                }
            }
        }

        // The panel's answer to one message (id, to-address low, high, sub-command, data), or
        // null when it gives none.
        private byte[] Answer(byte[] message)
        {
            if (message.Length < 4)
            {
                return null;
            }
            byte id = message[0];
            byte sub_command = message[3];
            byte[] data = new byte[message.Length - 4];
            Array.Copy(message, 4, data, 0, data.Length);

            if ((id == PANEL_DETAILS_REQUEST) && (data.Length >= 6))
            {
                UInt32 passcode = (UInt32)(data[0] | data[1] << 8 | data[2] << 16 | data[3] << 24);
                return (passcode == PANEL_PASSCODE) ? Reply(PANEL_DETAILS_RESPONSE, 0, PanelDetails()) : null;
            }
            if ((id == UPLOAD) && (sub_command == LOGO_BLOCK) && (data.Length == 1 + LOGO_BLOCK_SIZE)
                && (data[0] < LOGO_BLOCK_COUNT))
            {
                Array.Copy(data, 1, logo, data[0] * LOGO_BLOCK_SIZE, LOGO_BLOCK_SIZE);
                if (data[0] == LOGO_BLOCK_COUNT - 1)
                {
                    PrintLogo();
                }
                return Reply(UPLOAD, LOGO_BLOCK_ACK, new byte[] { data[0] });
            }

            return null;
        }

        private static byte[] Reply(byte id, byte sub_command, byte[] data)
        {
            // Addressed to the PC, address 0.
            byte[] reply = new byte[4 + data.Length];
            reply[0] = id;
            reply[3] = sub_command;
            Array.Copy(data, 0, reply, 4, data.Length);
            return reply;
        }

        // The emulated panel's 38 details bytes, as PanelDetails.Receive reads them:
        // little-endian, the version text space-padded over 22-36, NULL at 37.
        private static byte[] PanelDetails()
        {
            byte[] details = new byte[38];
            details[0] = 3;                 // product code
            details[1] = 2;                 // line drivers
            details[2] = 1;                 // protocol
            PutUInt16(details, 3, 250);     // resident zones
            PutUInt16(details, 5, 500);     // system zones
            PutUInt16(details, 7, 1000);    // points
            PutUInt16(details, 9, 127);     // points in use
            details[11] = 16;               // time clocks
            details[12] = 8;                // ringing styles
            PutUInt16(details, 13, 200);    // output rules
            PutUInt16(details, 15, 12);     // output rules in use
            details[17] = 20;               // users
            PutUInt16(details, 18, 0xbeef); // config checksum, low word
            PutUInt16(details, 20, 0x0012); // config checksum, high word
            for (int x = 0; x < 15; x++)
            {
                details[22 + x] = (x < PANEL_VERSION.Length) ? (byte)PANEL_VERSION[x] : (byte)0x20;
            }
            details[37] = 0x00;
            return details;
        }

        private static void PutUInt16(byte[] bytes, int offset, int value)
        {
            bytes[offset] = (byte)(value & 0xff);
            bytes[offset + 1] = (byte)((value >> 8) & 0xff);
        }

        private void PrintLogo()
        {
            Console.WriteLine("PANEL: logo received");
            for (int y = 0; y < LOGO_HEIGHT; y++)
            {
                StringBuilder row = new StringBuilder(LOGO_WIDTH);
                for (int x = 0; x < LOGO_WIDTH; x++)
                {
                    bool on = (logo[y * (LOGO_WIDTH / 8) + x / 8] & (0x80 >> (x % 8))) != 0;
                    row.Append(on ? '#' : '.');
                }
                Console.WriteLine(row.ToString());
            }
        }
    }
}
