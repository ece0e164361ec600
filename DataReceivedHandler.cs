/// <summary>
/// Callback taking a byte array, an integer and a source string; the type of IMessageChannel's
/// DataReceived event.
/// </summary>
public delegate void DataReceivedHandler(byte[] data, int count, string source);
