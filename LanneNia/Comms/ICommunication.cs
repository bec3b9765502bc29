/*
 * Defines what each transport offers: a settable open state, a send call that reports success, and
 * an event that delivers received bytes.
 */
using System.IO;

namespace LanneNia.Comms
{
    public delegate void OnReceiveEventHandler(object sender, MemoryStream buffer);

    public interface ICommunication
    {
        bool Open
        {
            get;
            set;
        }

        event OnReceiveEventHandler OnReceive;

        bool Transmit(System.IO.MemoryStream buffer);
    }
}
