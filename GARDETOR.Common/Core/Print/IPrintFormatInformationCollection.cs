/*
 * Named set of IPrintFormatInformation entries, one per kind of value, covering square-metre
 * areas, metre or degree coordinates, one- or two-decimal floats, integers, metre lengths and a
 * general case; each entry can be replaced.
 */
namespace GARDETOR.Common.Core.Print
{
    public interface IPrintFormatInformationCollection
    {
        IPrintFormatInformation AreaSquareMeter { get; set; }
        IPrintFormatInformation CoordinateMeter { get; set; }
        IPrintFormatInformation CoordinateDegree { get; set; }
        IPrintFormatInformation Float1DecimalPlace { get; set; }
        IPrintFormatInformation Float2DecimalPlaces { get; set; }
        IPrintFormatInformation General { get; set; }
        IPrintFormatInformation Integer { get; set; }
        IPrintFormatInformation LengthMeter { get; set; }
    }
}
