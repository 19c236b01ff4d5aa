/*
 * Disposable handle naming the ISecurityAccessControllable whose access is overridden.
 */
using System;

namespace GARDETOR.Common.Core.Security
{
    public interface ISecurityAccessOverride : IDisposable
    {
        ISecurityAccessControllable OverridenSecurityAccessControllable { get; }
    }
}
