/*
 * Handler signature taking a warning message.
 */
namespace GARDETOR.Common.Core
{
    public delegate void HandleWarning(string warning);
}
