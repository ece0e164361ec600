/*
 * Plain data holder of public mutable fields with a string map.
 */
using System.Collections.Generic;

public class DynamicPayload
{
    public string Title;

    public string Description;

    public string Url;

    public string Owner;

    public bool IsEnabled;

    public object Payload;

    public int Priority;

    public object Context;

    /// <summary>
    /// Readonly fixes only the reference; callers can still add and remove entries.
    /// </summary>
    public readonly Dictionary<string, string> Extras = new Dictionary<string, string>();
}
