/*
 * Declares the callback shapes for a parsed incoming message, a connection made and a connection
 * lost.
 */
using LanneNia.Message;

namespace LanneNia.Gateway
{
    public delegate void OnMessageReceivedHandler(object sender, IAdvancedMessage msg);
    public delegate void OnConnectedEventHandler(object sender);
    public delegate void OnConnectionLostEventHandler(object sender);
}
