/// <summary>
/// Takes no arguments: nothing raises the event, so nothing tells of any.
/// </summary>
public delegate void StartupCallback();
