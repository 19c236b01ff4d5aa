/*
 * Gives license checkout, container access, serialization and import/export by forwarding each of
 * these members to one LicenceServerGI built in the constructor. Construction first requires the
 * global authorization manager to be initialized, and throws before that server object exists if
 * it is not. The server object receives this instance's basic frame, and Dispose passes disposal
 * on to it.
 */
using System;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Licensing.IXVIVIO;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.Licensing {
	/// <summary>
	/// Basisklasse für die Nutzung von Lizenzen.
	/// </summary>
	public abstract class ALicenceCenter : ILicenceServer, IDisposable, IBasic {
		
		#region Felder

		private IBasicFrame _basicFrame;
		private bool initialized;

        private GARDETOR.Common.Core.Licensing.IXVIVIO.LicenceServerGI _licenceServerGI;
		
		#endregion

		#region Konstruktoren & Destruktoren

		/// <summary>
		/// Initialisert eine Instanz des <see cref="ALicenceCenter"/> Klasse.
		/// </summary>
		/// <param name="bf">Das zugrunde liegende Grundgerüst.</param>
		public ALicenceCenter(IBasicFrame bf) {
			// Goes through the setter, so a default frame is created by the factory first and then
			// updated from bf rather than replaced by it.
			BasicFrame = bf;

			// The check runs before LicenceServerGI is created, so a failed check leaves no server
			// object behind.
			initialized = Global.Core.AuthorizationManagerDefault.Initialized;
			if(!initialized) {
				// Initialisierung fehlt -> Nutzung nicht möglich, bzw unsicher
				throw new Exception(GARDETOR.Common.Core.Resources.Exceptions.LicenceCenter_Error1);
			}			

            // Built after BasicFrame is set so it receives the updated frame; the license members
            // below all use this field.
            _licenceServerGI = new GARDETOR.Common.Core.Licensing.IXVIVIO.LicenceServerGI(BasicFrame);
		}
		#endregion

		#region Properties

		/// <summary>
		/// Ruft das Grundgerüst ab oder legt dieses fest.
		/// </summary>
		public IBasicFrame BasicFrame {
			get {
				// Created on first access, so the setter always has an object to update.
				if(_basicFrame == null) {
					_basicFrame = Global.Core.BasicFrameFactory.Create();
				}
				return _basicFrame;
			}
			set {
				// The value is merged into the existing frame via UpdateClass; the field itself is
				// only assigned by the getter.
				BasicFrame.UpdateClass(value);
			}
		}
		#endregion

		#region IDisposable Member
		public virtual void Dispose() {
            _licenceServerGI.Dispose();
		}
		#endregion

		#region ILicenceServer Member
		/// <inheritdoc/>
		public virtual ILicenceCheckout CheckOutLicence(ProductID productID, Version productVersion) {
            // Pure delegation; subclasses may override to add work before or after the checkout.
            return _licenceServerGI.CheckOutLicence(productID, productVersion);
        }

		/// <inheritdoc/>
		public ILicenceContainer LocalLicenceContainer {
			get {
				return _licenceServerGI.LocalLicenceContainer;
			}
		}

		/// <inheritdoc/>
		public ILicenceContainer Deserialize(IFilePath licenceFilePath) {
			return _licenceServerGI.Deserialize(licenceFilePath);
		}

		/// <inheritdoc/>
		public void Serialize(ILicenceContainer licenceContainer, IFilePath licenceFilePath) {
			_licenceServerGI.Serialize(licenceContainer, licenceFilePath);
		}

		/// <inheritdoc/>
		public IFilePath Export(IPath licencePath) {
			return _licenceServerGI.Export(licencePath);
		}

		/// <inheritdoc/>
		public void Import(ILicenceContainer licenceContainer) {
			_licenceServerGI.Import(licenceContainer);
		}

        #endregion
    }
}
