// Stand-in for the IXVIVIO licence server client, whose licence logic is not part of this code base.
// It always refuses: every checkout throws a LicenceCheckOutException (NoLicenceAvailable), the local
// licence container holds no licence, and licence files are neither read, written, exported nor imported.
using System;

using GARDETOR.Common.Core;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.Licensing.IXVIVIO
{
    /// <summary>
    /// Client of the IXVIVIO licence server (stand-in that always refuses).
    /// </summary>
    class LicenceServerGI : IDisposable
    {
        private IBasicFrame _basicFrame;
        private ILicenceContainer _localLicenceContainer;

        public LicenceServerGI(IBasicFrame bf)
        {
            this._basicFrame = bf;
        }

        #region IDisposable

        public void Dispose()
        {
            // Holds no resources.
        }

        #endregion

        /// <summary>
        /// Always throws a <see cref="LicenceCheckOutException"/> with the reason NoLicenceAvailable.
        /// </summary>
        public ILicenceCheckout CheckOutLicence(ProductID productID, Version productVersion)
        {
            throw new LicenceCheckOutException(ProductInfoFactory.Create(productID), productVersion, LicenceCheckOutExceptionReason.NoLicenceAvailable);
        }

        /// <summary>
        /// The licences of this device: always an empty container.
        /// </summary>
        public ILicenceContainer LocalLicenceContainer
        {
            get
            {
                if (this._localLicenceContainer == null)
                {
                    IEnvironmentInformation information = Global.Core.Information;
                    this._localLicenceContainer = new LicenceContainerGI(information.DeviceID, information.DeviceName, information.OSVersion);
                }
                return this._localLicenceContainer;
            }
        }

        /// <summary>
        /// Always throws a <see cref="LicensingException"/>: licence files are not read.
        /// </summary>
        public ILicenceContainer Deserialize(IFilePath licenceFilePath)
        {
            throw new LicensingException(0, "No licence server: licence files cannot be read.");
        }

        /// <summary>
        /// Always throws a <see cref="LicensingException"/>: licence files are not written.
        /// </summary>
        public void Serialize(ILicenceContainer licenceContainer, IFilePath licenceFilePath)
        {
            throw new LicensingException(0, "No licence server: licence files cannot be written.");
        }

        /// <summary>
        /// Always throws a <see cref="LicensingException"/>: licences are not exported.
        /// </summary>
        public IFilePath Export(IPath licencePath)
        {
            throw new LicensingException(0, "No licence server: licences cannot be exported.");
        }

        /// <summary>
        /// Always throws a <see cref="LicensingException"/>: licences are not imported.
        /// </summary>
        public void Import(ILicenceContainer licenceContainer)
        {
            throw new LicensingException(0, "No licence server: licences cannot be imported.");
        }
    }
}
