/// <summary>
/// Parameterless void callback, the type of IMessageChannel's Closed event.
/// </summary>
public delegate void ClosedHandler();
