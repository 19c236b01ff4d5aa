/*
 * Little-endian counterpart of the big-endian converter: bytes are written lowest first and read
 * back from the last byte towards the first.
 */
namespace GARDETOR.Common.Core.Conversion
{
  public sealed class BitConverterLittleEndian
    : ABitConverter
  {
    public sealed override bool IsLittleEndian()
    {
      return true;
    }

    #region Overrides of ABitConverter

    protected override void CopyBytesImpl(long value, int bytes, byte[] buffer, int index)
    {
      for (int i = 0; i < bytes; i++)
      {
        buffer[i + index] = (byte)(((ulong)value) & 0xffL);
        value >>= 8;
      }
    }

    protected override long FromBytes(byte[] buffer, int startIndex, int bytesToConvert)
    {
      long ret = 0L;
      for (int i = 0; i < bytesToConvert; i++)
      {
        // Walking backwards makes the last byte the most significant one: {0x02, 0x01} gives
        // 0x0102, which is 258.
        ret = (ret << 8) | buffer[startIndex + bytesToConvert - 1 - i];
      }

      return ret;
    }

    #endregion Overrides of ABitConverter
  }
}
