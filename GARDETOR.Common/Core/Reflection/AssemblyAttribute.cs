/*
 * Names the assembly metadata items that IReflectionManager.GetAssemblyAttribute returns as a
 * string.
 */
namespace GARDETOR.Common.Core.Reflection
{
    public enum AssemblyAttribute
    {
        Title,
        Description,
        Company,
        Product,
        Copyright,
        Trademark,
        Version,
        FileVersion,
        Guid
    }
}
