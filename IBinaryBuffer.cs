/// <summary>
/// Contract for types that convert themselves to and from a byte array.
/// </summary>
public interface IBinaryBuffer
{
  byte[] ToBytes();

  void FromBytes(byte[] data);
}
