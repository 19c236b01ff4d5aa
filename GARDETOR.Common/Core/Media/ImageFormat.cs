/*
 * Image file formats PNG, JPEG and bitmap; PNG is 0, the default.
 */
namespace GARDETOR.Common.Core.Media
{
   public enum ImageFormat
   {
      PNG,
      JPEG,
      Bitmap
   }
}
