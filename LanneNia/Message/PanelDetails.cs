/*
 * Builds the request for a panel details summary and decodes its reply. PrepareToSend fills a PC
 * frame with id PANEL_DETAILS_SUMMARY, address 1, sub-command 0 and six data bytes: a four-byte
 * passcode, low byte first, then two PC version bytes. Receive reads the reply's data at fixed
 * offsets into read-only properties; the stream constructor also runs it. The parameterless
 * constructor leaves every property at its default.
 */
using System;
using System.IO;

namespace LanneNia.Message
{
    public class PanelDetails
    {
        public const byte MessageId = (byte)PacketType.PANEL_DETAILS_SUMMARY;
        public const byte ResponseId = 45; // 0x2d
        private byte product_code;
        private byte max_line_drivers;
        private byte protocol;
        private UInt16 max_resident_zones;
        private UInt16 max_system_zones;
        private UInt16 max_points;
        private UInt16 points_in_use;
        private byte max_time_clocks;
        private byte max_ringing_styles;
        private UInt16 max_output_rules;
        private UInt16 output_rules_in_use;
        private byte max_users;
        private UInt32 config_checksum;
        private string panel_software_version;

        public byte ProductCode
        {
            get { return product_code; }
        }

        public byte MaxLineDrivers
        {
            get { return max_line_drivers; }
        }

        public byte Protocol
        {
            get { return protocol; }
        }

        public UInt16 MaxResidentZones
        {
            get { return max_resident_zones; }
        }

        public UInt16 MaxSystemZones
        {
            get { return max_system_zones; }
        }

        public UInt16 MaxPoints
        {
            get { return max_points; }
        }

        public UInt16 PointsInUse
        {
            get { return points_in_use; }
        }

        public byte MaxTimeClocks
        {
            get { return max_time_clocks; }
        }

        public byte MaxRingingStyles
        {
            get { return max_ringing_styles; }
        }

        public UInt16 MaxOutputRules
        {
            get { return max_output_rules; }
        }

        public UInt16 OutputRulesInUse
        {
            get { return output_rules_in_use; }
        }

        public byte MaxUsers
        {
            get { return max_users; }
        }

        public UInt32 ConfigChecksum
        {
            get { return config_checksum; }
        }

        public string PanelSoftwareVersion
        {
            get { return panel_software_version; }
        }

        /// <summary>
        /// Appends at Data's current Position, so it expects a fresh message; calling it twice on
        /// one new message leaves twelve data bytes. A passcode of 0x00012345 is written as 45 23
        /// 01 00.
        /// </summary>
        public void PrepareToSend(ref AdvancedPcMessage message, UInt32 passcode, byte pc_version1, byte pc_version2)
        {
            message.Id = MessageId;
            message.ToAddress = 1;
            message.SubCommand = 0;
            // write passcode
            message.Data.WriteByte((byte)(passcode & 0xff));
            message.Data.WriteByte((byte)((passcode >> 8) & 0xff));
            message.Data.WriteByte((byte)((passcode >> 16) & 0xff));
            message.Data.WriteByte((byte)((passcode >> 24) & 0xff));

            // write pc version numbers
            message.Data.WriteByte(pc_version1);
            message.Data.WriteByte(pc_version2);
        }

        /// <summary>
        /// Multi-byte fields are little-endian. Data must hold at least 37 bytes or the indexing
        /// throws.
        /// </summary>
        public void Receive(MemoryStream data)
        {
            byte[] data_bytes = data.ToArray();
            // Data : 
            //    ProductCode            (1 byte)
            //    MaxLineDrivers         (1 byte)
            //    Protocol               (1 byte)
            //    MaxResidentZones		   (2 bytes)
            //    MaxSystemZones         (2 bytes)
            //    MaxPoints              (2 bytes)
            //    PointsInUse            (2 bytes)
            //    MaxTimeClocks          (1 byte)
            //    MaxRingingStyles       (1 byte)
            //    MaxOutputRules         (2 bytes)
            //    OutputRulesInUse       (2 bytes)
            //    MaxUsers               (1 byte)
            //    ConfigChecksum         (4 bytes)
            //    PanelSoftwareVersion   (15 bytes + NULL)

            product_code = data_bytes[0];
            max_line_drivers = data_bytes[1];
            protocol = data_bytes[2];
            // Each 16-bit field is the high byte shifted over the low byte; bytes 3 and 4 holding
            // 0x10 and 0x02 give 0x0210, or 528.
            max_resident_zones = Convert.ToUInt16(data_bytes[4] << 8 | data_bytes[3]);
            max_system_zones = Convert.ToUInt16(data_bytes[6] << 8 | data_bytes[5]);
            max_points = Convert.ToUInt16(data_bytes[8] << 8 | data_bytes[7]);
            points_in_use = Convert.ToUInt16(data_bytes[10] << 8 | data_bytes[9]);
            
            max_time_clocks = data_bytes[11];
            max_ringing_styles = data_bytes[12];

            max_output_rules = Convert.ToUInt16(data_bytes[14] << 8 | data_bytes[13]);
            output_rules_in_use = Convert.ToUInt16(data_bytes[16] << 8 | data_bytes[15]);

            max_users = data_bytes[17];

            // Assembled from four bytes, low byte first. Bytes 21,20,19,18 = 01 02 03 04 give
            // 0x01020304.
            config_checksum = (UInt32)(data_bytes[21] << 24 | data_bytes[20] << 16 | data_bytes[19] << 8 | data_bytes[18]);

            // Reset first so that a repeated Receive does not append to an earlier version string.
            panel_software_version = "";

            bool term_found = false;
            // Reads at most 15 characters, from offset 22 to 36, and stops at the NULL. Padding
            // spaces after the text are trimmed.
            for (int x = 22; (x < 37) && (term_found == false); x++)
            {
                if (data_bytes[x] != 0x00) // NULL character
                {
                    // Each byte becomes the char with the same code value; no text encoding is
                    // applied.
                    panel_software_version = panel_software_version + Convert.ToChar(data_bytes[x]);
                }
                else
                {
                    term_found = true;
                }
            }
            panel_software_version = panel_software_version.TrimEnd(' ');
        }

        /// <summary>
        /// Shows only the first three fields.
        /// </summary>
        override public string ToString()
        {
            return string.Format("Product Code: {0}, MaxLineDrivers: {1}, Protocol: {2}",
                product_code, max_line_drivers, protocol);
        }

        public PanelDetails()
        {
        }

        /// <summary>
        /// Parses at once, so data under 37 bytes makes construction throw.
        /// </summary>
        public PanelDetails(MemoryStream data)
        {
            Receive(data);
        }
    }
}
