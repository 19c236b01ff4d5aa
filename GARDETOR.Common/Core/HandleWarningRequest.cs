/*
 * Handler signature for warning requests; it takes the text and returns nothing.
 */
namespace GARDETOR.Common.Core
{
    public delegate void HandleWarningRequest(string warning);
}
