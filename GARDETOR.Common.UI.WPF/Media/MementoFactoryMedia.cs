/*
 * Adds capture-size support to the global memento system. Creating an instance registers two
 * handlers: one builds a CaptureSizeDump from stored properties, and the other builds a live
 * CaptureSize from a memento. Each handler acts only when the requested type implements
 * ICaptureSize. Both creation paths return null until the default authorization manager reports it
 * is initialized.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Licensing;
using GARDETOR.Common.UI.Media.Camera;

namespace GARDETOR.Common.UI.Media
{
    using Core = GARDETOR.Global.Core;

    /// <summary>
    /// Defines a factory for <see cref="IMemento"/>s and <see cref="IMementoOriginator"/>s.
    /// </summary>
    public class MementoFactoryMedia
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MementoFactoryMedia"/> class.
        /// </summary>
        public MementoFactoryMedia()
        {
            Core.Memento.AddCreateMementoRequestHandler(Memento_OnCreateMementoRequest, DelegateOrder.Default + 20);
            Core.Memento.AddCreateOriginatorRequestHandler(Memento_OnCreateOriginatorRequest, DelegateOrder.Default + 20);
        }

        void Memento_OnCreateOriginatorRequest(ICreateOriginatorRequestEventArgs args)
        {
            IMementoOriginator result = null;

            if (Core.Reflection.ReflectionManager.ImplementsInterface(args.OriginatorType, typeof(ICaptureSize)))
            {
                // The cast holds because CaptureSize implements IMementoOriginator, and a null
                // result passes through it unchanged.
                result = (IMementoOriginator)CreateCaptureSizeOriginator(args.Memento);
            }
            // A null result, from an unmatched type or an uninitialized authorization manager,
            // leaves args.Result as it was, so other handlers can answer.
            if (result != null)
            {
                args.Result = result;

                return;
            }
        }

        void Memento_OnCreateMementoRequest(ICreateMementoRequestEventArgs args)
        {
            object result = null;

            if (Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(ICaptureSize)))
            {
                result = CreateCaptureSize(args);
            }
            if (result != null)
            {
                args.Result = result;

                return;
            }
        }

        /// <summary>
        /// This is read once when the type initializes, so a later replacement of the default
        /// authorization manager is not seen here.
        /// </summary>
        static IAuthorizationManager _authorizationManager = Core.AuthorizationManagerDefault;

        /// <summary>
        /// Creates the capture size originator.
        /// </summary>
        /// <param name="memento">The memento.</param>
        /// <returns></returns>
        public static ICaptureSize CreateCaptureSizeOriginator(IMemento memento)
        {
            if (!_authorizationManager.Initialized)
                return null;

            return new CaptureSize(memento);
        }

        static ICaptureSize CreateCaptureSize(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
                return null;

            return new CaptureSizeDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }
    }
}
