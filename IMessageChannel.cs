/*
 * Contract for a connection that exposes four events and offers methods to check the connection,
 * send a named call with optional string parameters, join a group and disconnect.
 */
using System.Collections.Generic;

public interface IMessageChannel
{
  event StartupCallback StateChanged;

  event ClosedHandler Closed;

  event DataReceivedHandler DataReceived;

  event MessageHandler MessageReceived;

  bool IsConnected();

  void Send(string method, Dictionary<string, string> parameters = null);

  void JoinGroup(string group);

  void Disconnect(bool force = false);
}
