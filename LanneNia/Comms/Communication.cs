/*
 * Keeps a table of channels keyed by string id and routes sending and open state through the one
 * selected by Id. Every channel added has DataReceived attached to its OnReceive, so bytes from
 * any registered channel, selected or not, are raised again through this object's OnReceive with
 * this object as sender. Id must be set to a registered key before Open or Transmit act; an
 * unknown key leaves nothing selected.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.CompilerServices;

namespace LanneNia.Comms
{
    public class Communication
    {
        /// <summary>
        /// Keys are unique because Hashtable.Add rejects duplicates.
        /// </summary>
        private Hashtable comms_channels;

        /// <summary>
        /// Cached result of the last SetId lookup; while it is null, Open reads false and setting
        /// it does nothing.
        /// </summary>
        private ICommunication current_channel;
        private string current_id;

        public event OnReceiveEventHandler OnReceive;
        
        public string Id
        {
            get
            {
                return current_id;
            }
            set
            {
                SetId(value);                
            }
        }
        public ICommunication Channel
        {
            get
            {
                return GetChannel();
            }
        }
        public bool Open
        {
            get
            {
                return GetOpen();
            }
            set
            {
                SetOpen(value);
            }
        }
        public int Count
        {
            get
            {
                return comms_channels.Count;
            }
        }

        /// <summary>
        /// Looks the id up again instead of returning current_channel, and gives null when the key
        /// is not registered.
        /// </summary>
        private ICommunication GetChannel()
        {
            try
            {
                return (ICommunication)comms_channels[current_id];
            }
            catch
            {
                return null;
            }
        }

        public bool ContainsChannel(string channel_id)
        {
            return comms_channels.Contains(channel_id);
        }

        public void ClearChannels()
        {
            // Every registered channel is closed and detached, and the selection is cleared.
            Open = false;
            foreach (ICommunication channel in comms_channels.Values)
            {
                channel.Open = false;
                // The removal matches the delegate added in Add because delegates compare equal by
                // target and method, not by instance.
                channel.OnReceive -= new OnReceiveEventHandler(DataReceived);
            }
            comms_channels.Clear();
            current_channel = null;
            current_id = "";
        }

        private bool GetOpen()
        {
            bool open = false;

            if (current_channel != null)
            {
                open = current_channel.Open;
            }

            return open;
        }

        private void SetOpen(bool value)
        {
            if (current_channel != null)
            {
                current_channel.Open = value;
            }
        }

        /// <summary>
        /// An unregistered key makes the Hashtable indexer return null, and a null id makes it
        /// throw; both paths leave nothing selected and current_id empty.
        /// </summary>
        private void SetId(string id)
        {
            try
            {
                current_channel = (ICommunication)comms_channels[id];
                if (current_channel != null)
                {
                    current_id = id;
                }
                else
                {
                    current_id = "";
                }
            }
            catch
            {
                current_channel = null;
                current_id = "";
            }
        }

        /// <summary>
        /// Returns false, leaving the table unchanged, for a duplicate or null id. Adding a channel
        /// does not select it.
        /// </summary>
        public bool Add(ICommunication channel, string id)
        {
            try
            {
                // The handler is attached after the insert, so a channel refused for a duplicate
                // id (Add throws) is not subscribed.
                comms_channels.Add(id, channel);
                channel.OnReceive += new OnReceiveEventHandler(DataReceived);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Public so it can be attached as a handler; calling it directly raises OnReceive as if a
        /// channel had delivered the buffer.
        /// </summary>
        public void DataReceived(Object sender, MemoryStream buffer)
        {
            if (OnReceive != null)
            {
                OnReceive(this, buffer);
            }
        }

        /// <summary>
        /// Needs a selected channel, and returns whatever that channel's Transmit reports.
        /// </summary>
        public bool Transmit(System.IO.MemoryStream buffer)
        {
            return current_channel.Transmit(buffer);
        }

        public Communication()
        {
            current_channel = null;
            current_id = "";

            comms_channels = new Hashtable();
            comms_channels.Clear();
        }
    }
}
