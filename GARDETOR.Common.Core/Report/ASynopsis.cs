/*
 * Empty abstract base for synopsis types; the protected constructor lets only subclasses create
 * instances.
 */
namespace GARDETOR.Common.Core.Report
{
    public abstract class ASynopsis : ISynopsis
    {
        protected ASynopsis() 
        { }
    }
}
