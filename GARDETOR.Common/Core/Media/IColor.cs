/*
 * Mutable colour with one byte, 0 to 255, each for alpha, red, green and blue.
 */
namespace GARDETOR.Common.Core.Media
{
    public interface IColor
    {
        byte Alpha { get; set; }
        byte Blue { get; set; }
        byte Green { get; set; }
        byte Red { get; set; }
    }
}
