/*
 * Factory interface whose single method produces a communication server.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Communication;

namespace GARDETOR.Common.Core.Communication
{
    public interface ICommunicationServerFactory
    {
        ICommunicationServer Create();
    }
}
