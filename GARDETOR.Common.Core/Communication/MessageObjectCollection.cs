/*
 * Collection type that AMessageObject creates for its Messages property, typed over IMessageObject
 * items. Every member, including the two property getters and both enumerators, throws
 * NotImplementedException. Any read, enumeration or change of a message's Messages collection
 * therefore ends in that exception; only constructing the collection succeeds.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Communication
{
    class MessageObjectCollection : IMessageObjectCollection
    {
        public int Count { get => throw new NotImplementedException(); }
        public bool IsReadOnly { get => throw new NotImplementedException(); }

        public void Add(IMessageObject item)
        {
            throw new NotImplementedException();
        }

        public void Clear()
        {
            throw new NotImplementedException();
        }

        public bool Contains(IMessageObject item)
        {
            throw new NotImplementedException();
        }

        public void CopyTo(IMessageObject[] array, int arrayIndex)
        {
            throw new NotImplementedException();
        }

        public IEnumerator<IMessageObject> GetEnumerator()
        {
            throw new NotImplementedException();
        }

        public bool Remove(IMessageObject item)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The non-generic enumerator is implemented explicitly, so it is reached only through a
        /// non-generic IEnumerable reference.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            throw new NotImplementedException();
        }
    }
}
