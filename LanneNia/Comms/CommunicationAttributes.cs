using System;

namespace LanneNia.Comms
{
    /// <summary>
    /// Names the id a channel class is registered under in Communication, for example
    /// [CommunicationAttributes("USB")] on USBChannel.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class CommunicationAttributes : Attribute
    {
        private string id;

        public string Id
        {
            get { return id; }
        }

        public CommunicationAttributes(string id)
        {
            this.id = id;
        }
    }
}
