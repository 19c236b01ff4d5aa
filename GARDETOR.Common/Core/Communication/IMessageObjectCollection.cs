using System.Collections.Generic;

namespace GARDETOR.Common.Core.Communication
{
    /// <summary>
    /// The message objects of a message.
    /// </summary>
    public interface IMessageObjectCollection : ICollection<IMessageObject>
    {
    }
}
