/*
 * Void callback signature with no parameters, named for cancelling.
 */
namespace GARDETOR.Common.Core.TaskManagement
{
    public delegate void CancelDelegate();
}
