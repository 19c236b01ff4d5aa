namespace GARDETOR.Common.Core.Conversion
{
  /// <summary>
  /// Base of the converters that write integers into byte buffers and read them back in a fixed
  /// byte order.
  /// </summary>
  public abstract class ABitConverter
  {
    /// <summary>
    /// Returns true if the converter writes the least significant byte first.
    /// </summary>
    public abstract bool IsLittleEndian();

    /// <summary>
    /// Writes the lowest <paramref name="bytes"/> bytes of <paramref name="value"/> into
    /// <paramref name="buffer"/>, starting at <paramref name="index"/>.
    /// </summary>
    protected abstract void CopyBytesImpl(long value, int bytes, byte[] buffer, int index);

    /// <summary>
    /// Reads <paramref name="bytesToConvert"/> bytes from <paramref name="buffer"/>, starting at
    /// <paramref name="startIndex"/>, as an unsigned integer.
    /// </summary>
    protected abstract long FromBytes(byte[] buffer, int startIndex, int bytesToConvert);
  }
}
