/*
 * Creates new little-endian or big-endian converters, returning a fresh object on each call.
 */
namespace GARDETOR.Common.Core.Conversion
{
  public static class BitConverterFactory
  {
    public static BitConverterLittleEndian CreateBitConverterLittleEndian()
    {
      return new BitConverterLittleEndian();
    }

    public static BitConverterBigEndian CreateBitConverterBigEndian()
    {
      return new BitConverterBigEndian();
    }
  }
}
