/*
 * Writes the low bytes of a long into a buffer with the most significant byte first, and reads
 * them back the same way, as the big-endian variant of ABitConverter.
 */
namespace GARDETOR.Common.Core.Conversion
{
  public sealed class BitConverterBigEndian
    : ABitConverter
  {
    public sealed override bool IsLittleEndian()
    {
      return false;
    }

    #region Overrides of ABitConverter

    protected override void CopyBytesImpl(
      long value,
      int bytes,
      byte[] buffer,
      int index
      )
    {
      // The buffer is filled from the end backwards: value 0x0102 with bytes 2 and index 0 gives
      // buffer[1]=0x02, then buffer[0]=0x01.
      int bufferPos = index + bytes - 1;
      for (int nextByte = 0; nextByte < bytes; nextByte++)
      {
        buffer[
          bufferPos - nextByte
          ] = ((byte)(value & 0xffL));
        value >>= 8;
      }
    }

    protected override long FromBytes(
      byte[] buffer,
      int startIndex,
      int bytesToConvert
      )
    {
      long ret = 0L;
      for (int i = 0; i < bytesToConvert; i++)
      {
        ret = (ret << 8) | buffer[startIndex + i];
      }

      return ret;
    }

    #endregion Overrides of ABitConverter
  }
}
