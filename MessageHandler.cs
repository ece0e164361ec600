/// <summary>
/// Callback that receives one string; the type of IMessageChannel's MessageReceived event.
/// </summary>
public delegate void MessageHandler(string message);
