/*
 * Kinds of licence: trial, single use, or concurrent use.
 */
namespace GARDETOR.Common.Core.Licensing
{
    public enum LicenceType
    {
        Trial,
        SingleUse,
        ConcurrentUse        
    }
}
