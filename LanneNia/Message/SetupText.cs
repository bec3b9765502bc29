/*
 * Requests the panel's setup text and reads the panel name from the reply. PrepareToSend addresses
 * a DOWNLOAD frame to address 1, with MessageId as the sub-command and one zero data byte.
 * Receive, also run by the stream constructor, skips the first data byte and collects characters
 * up to a NULL or the end of the data.
 */
using System;
using System.IO;

namespace LanneNia.Message
{
    public class SetupText
    {
        public const byte MessageId = 11; // 0xb
        public const byte ResponseId = 12; // 0xc
        private string panel_name;

        public string PanelName
        {
            get { return panel_name; }
        }

        public SetupText()
        {
            panel_name = "";
        }

        public SetupText(MemoryStream data)
        {
            Receive(data);
        }

        public void PrepareToSend(ref AdvancedPcMessage message)
        {
            message.Id = Convert.ToByte(PacketType.DOWNLOAD);
            message.ToAddress = 1;
            message.SubCommand = MessageId;
            message.Data.WriteByte(0);
        }
    
        public void Receive(MemoryStream data)
        {
            byte[] data_bytes = data.ToArray();
            // Data : 
            //    PanelName

            panel_name = "";

            bool term_found = false;
            // Starts at 1, so byte 0 is never part of the name; data 07 41 42 00 43 gives "AB",
            // and data of one byte or none gives an empty name.
            for (int x = 1; (x < data_bytes.Length) && (term_found == false); x++)
            {
                if (data_bytes[x] != 0x00) // null
                {
                    panel_name = panel_name + Convert.ToChar(data_bytes[x]);
                }
                else
                {
                    term_found = true;
                }
            }
        }
    }
}
