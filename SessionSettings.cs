/// <summary>
/// Static fields shared across the whole process; any caller can overwrite them, with no
/// synchronization.
/// </summary>
public static class SessionSettings
{
  public static string StoragePath;
  public static string AuthToken;
  public static object CachedValue;
}
