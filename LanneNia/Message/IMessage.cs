/*
 * Lists the packet type codes used as frame ids, the connection callbacks, and two contracts:
 * IAdvancedMessage for frames that serialise themselves with an id and data, and IMessage for
 * request classes that fill an outgoing PC frame and parse a reply.
 */
using System.IO;

namespace LanneNia.Message
{
    public enum PacketType : int
    {
        UPLOAD = 0x28,
        DOWNLOAD = 0x2a,
        PANEL_DETAILS_SUMMARY = 0x2c,
        BMS = 0x80
    }

    public delegate void OnConnectedEventHandler(object sender);
    public delegate void OnConnectionLostEventHandler(object sender);
    
    public interface IAdvancedMessage
    {
        byte Id { get; }
        MemoryStream Data { get; }
        byte[] ToArray();
        MemoryStream ToMemoryStream();
    }

    public interface IMessage
    {
        void Receive(MemoryStream data);
        void PrepareToSend(ref AdvancedPcMessage message);
    }
}
