/*
 * Builds an IColor from red, green, blue and alpha bytes, in that argument order.
 */
namespace GARDETOR.Common.Core.Media
{
    public interface IColorFactory
    {
        //---------------------------------------

        IColor Create(byte red, byte green, byte blue, byte alpha);

    }
}
