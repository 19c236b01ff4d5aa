/*
 * Concrete message object that adds nothing to the paragraph and Messages collection it inherits
 * from AMessageObject.
 */
using GARDETOR.Common.Core.Print;

namespace GARDETOR.Common.Core.Communication
{
    class MessageObject : AMessageObject
    {
        public MessageObject()
        {
        }
    }
}
