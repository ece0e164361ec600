/// <summary>
/// Mutable value type holding one pair of name and value strings.
/// </summary>
public struct HeaderPair
{
  public string Name;
  public string Value;
}
