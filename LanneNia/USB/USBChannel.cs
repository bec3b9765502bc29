/*
 * Exposes one USB serial device as an ICommunication transport. The USB_FTDI port is static: the
 * static constructor creates it once and every instance shares it. Settings, open state and the
 * Close in each constructor therefore act on the same device for all instances. Opening through an
 * instance moves the port's DataReceived subscription to it; that instance then reads pending
 * bytes, prints them as hex to the console and raises its OnReceive. Transmit writes the stream
 * and prints it the same way.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace LanneNia.USB
{
    [LanneNia.Comms.CommunicationAttributes("USB")]
    public class USBChannel : Comms.ICommunication
    {
        static private USB_FTDI serial_port;
        /// <summary>
        /// The instance whose SerialDataReceived is attached to the shared port; null when none is
        /// attached.
        /// </summary>
        static private USBChannel receiving_channel;

        public event Comms.OnReceiveEventHandler OnReceive;

        /// <summary>
        /// Closing the shared port here affects any instance that had it open, while
        /// receiving_channel stays attached.
        /// </summary>
        public USBChannel()
        {
            serial_port.Close();
            serial_port.Parity = System.IO.Ports.Parity.None;
            serial_port.StopBits = System.IO.Ports.StopBits.One;
        }

        public USBChannel(int baud)
        {
            serial_port.Close();
            serial_port.Parity = System.IO.Ports.Parity.None;
            serial_port.StopBits = System.IO.Ports.StopBits.One;
            // Goes through SetBaudRate, so a rejected rate keeps the previous one.
            this.Baud = baud;
        }

        static USBChannel()
        {
            serial_port = new USB_FTDI();
        }
        
        static public bool IsPresent
        {
            get
            {
                return serial_port.Connected;
            }
        }

        static public bool DriverInstalled
        {
            get
            {
                return USB_FTDI.DriverInstalled();
            }
        }

        //
		// Summary:
		//     Gets or sets the serial port's connection state.
		//
		// Returns:
		//     true if the specified port is open; otherwise, false.
		public bool Open
        {
            get { return serial_port.IsOpen; }
            set
            {
                SetOpen(value);
            }
        }
        
        //
        // Summary:
        //     Gets the baud rate.
        //
        // Returns:
        //     The baud rate.
        public int Baud
        {
            get { return serial_port.BaudRate; }
            set
            {
                SetBaudRate(value);
            }
        }

        //
        // Summary:
        //     Gets the port for communications.
        //
        // Returns:
        //     The communications port.
        public string Port
        {
            get { return serial_port.PortName; }
            set
            {
                SetPortName(value);
            }
        }

        /// <summary>
        /// Any exception on opening or subscribing is caught and the port closed, so the caller
        /// sees no error. Closing through any instance detaches whichever instance was receiving.
        /// </summary>
        private void SetOpen(bool open)
        {
            try
            {
                if (open)
                {
                    serial_port.Open();
                    // Only the channel that opened the shared port last has its handler
                    // attached, and only once.
                    if (receiving_channel != this)
                    {
                        DetachReceivingChannel();
                        serial_port.DataReceived += new USB_FTDI.USBDataReceivedEventHandler(this.SerialDataReceived);
                        receiving_channel = this;
                    }
                }
                else
                {
                    serial_port.Close();
                    DetachReceivingChannel();
                }
            }
            catch
            {
                serial_port.Close();
            }
        }

        /// <summary>
        /// The new delegate equals the attached one because it has the same target and method, so
        /// the removal takes effect.
        /// </summary>
        static private void DetachReceivingChannel()
        {
            if (receiving_channel != null)
            {
                serial_port.DataReceived -= new USB_FTDI.USBDataReceivedEventHandler(receiving_channel.SerialDataReceived);
                receiving_channel = null;
            }
        }

        private void SetBaudRate(int baud)
        {
            int orig_baud = serial_port.BaudRate;

            try
            {
                serial_port.BaudRate = baud;
            }
            catch
            {
                serial_port.BaudRate = orig_baud;
            }
        }

        /// <summary>
        /// A rejected name leaves the port name empty rather than at its previous value.
        /// </summary>
        private void SetPortName(string port_name)
        {
            try
            {
                serial_port.PortName = port_name;
            }
            catch
            {
                serial_port.PortName = "";
            }
        }

        /// <summary>
        /// The echo is built from buffer.ToArray; bytes 0A FF print as "TX: 0A FF  [2 Bytes]".
        /// Returns true whenever it returns.
        /// </summary>
        public bool Transmit(MemoryStream buffer)
        {
            byte[] data = buffer.ToArray();

            serial_port.Write(buffer);

            if (data.Length > 0)
            {
                string output = "TX: ";
                foreach (byte value in data)
                {
                    output += value.ToString("x").PadLeft(2, '0').ToUpper() + " ";
                }
                output += " [" + data.Length.ToString() + " Bytes]";
                Console.WriteLine(output);
            }

            return true;
        }

        public void SerialDataReceived(Object sender)
        {
            MemoryStream buffer = new MemoryStream();
            // Sized from BytesToRead at the moment the event is handled.
            byte[] temp_buffer = new byte[serial_port.BytesToRead];

            serial_port.Read(temp_buffer, (UInt32)temp_buffer.Length);
            buffer.Write(temp_buffer, 0, temp_buffer.Length);

            if (temp_buffer.Length > 0)
            {
                string output = "RX: ";
                foreach (byte value in temp_buffer)
                {
                    output += value.ToString("x").PadLeft(2, '0').ToUpper() + " ";
                }
                output += " [" + temp_buffer.Length.ToString() + " Bytes]";
                Console.WriteLine(output);
            }

            // Raised even when no bytes were read, with an empty stream. The stream's Position is
            // at its end, and the sender is this channel, not the port.
            if (OnReceive != null)
            {
                OnReceive(this, buffer);
            }
        }
    }
}	
