/*
 * Obtains a FlexNet licence for a product. CheckOutLicence first tries the full feature named by
 * the product's short name and major version. On success it builds a single-use or concurrent
 * checkout according to the feature's config type. If that fails, it logs the FlexNet error text
 * and tries the same name with "_Trial", and a trial success returns a trial checkout, with a user
 * warning when a licence server is configured on the machine. If both attempts fail, it throws
 * with the full licence's error mapped to a reason. All checkouts share this object's FlexNetAPI,
 * which Dispose releases.
 */
using System;
using System.Windows;
using Core = GARDETOR.Common.Core;
using Flex = GARDETOR.Common.Core.Licensing.FlexNet;

namespace GARDETOR.Common.Core.Licensing.FlexNet
{
    using Global = GARDETOR.Global.Core;

    public class LicenceServerFN : Core.Licensing.ILicenceServer, System.IDisposable, Core.IBasic
    {
        #region Constructors

        public LicenceServerFN(GARDETOR.Common.Core.IBasicFrame bf)
        {
            this.BasicFrame = bf;
            // Construction fails unless the global authorization manager is already initialized,
            // and the FlexNetAPI is created only after this check passes.
            if(!Global.AuthorizationManagerDefault.Initialized)
            {
                throw new Exception(GARDETOR.Common.Core.Resources.Exceptions.LicenceCenter_Error1);
            }

            // Der Konstruktor der FlexNetAPI-Klasse läd die DLL nicht, der flag :
            // `_this._unmanagedLibraryLoaded` ist 'false' 
            this._flexNetAPI = new Flex.FlexNetAPI (bf);
        }

        #endregion

        #region Properties

        private Core.IBasicFrame _basicFrame = null;

        public Core.IBasicFrame BasicFrame
        {
            get
            {
                if (this._basicFrame == null)
                {
                    this._basicFrame = Global.BasicFrameFactory.Create();
                }
                return this._basicFrame;
            }
            set
            {
                this.BasicFrame.UpdateClass(value);
            }
        }

        private Flex.FlexNetAPI _flexNetAPI;

        #endregion

        #region Implementation
        /// <summary>
        /// The variable is read at machine level on every access, so a value set only for the
        /// current user or process counts as unset.
        /// </summary>
        private static class EnvironmentVariables
        {
            public const string CYLALIXLICENCESERVERPATH = "CYLALIX_LICENSE_FILE";

            /// <summary>
            /// This Property is used by FlexNetLicensingMethods to indicate that the license server machine is set globally by EnvironmentVariables. 
            /// Possible errors that occur when sending a FlexNetCommand can depend on this property. 
            /// </summary>
            public static bool LicenceServerPathSet
            {
                get
                {
                    return !string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable(CYLALIXLICENCESERVERPATH, EnvironmentVariableTarget.Machine));
                }
            }
        }

        public void Dispose()
        {
            this._flexNetAPI.Dispose();
        }

        /// <summary>
        /// Maps a FlexNet check-out code to a reason. Both heartbeat codes share one reason, and -1
        /// depends on whether the machine-level server variable is set. Any unlisted code,
        /// including the wrapper's 1, gives undefined.
        /// </summary>
        private Core.Licensing.LicenceCheckOutExceptionReason AnalyseFlexNetError(int flexNetRetval)
        {
            switch(flexNetRetval)
            {
                case -15:// LM_E_CANTCONNECT
                    {
                        return Core.Licensing.LicenceCheckOutExceptionReason.NoConnectionToLicenceServer;
                    }
                case -97:// LM_E_NOS_CORRUPT
                    {
                        return Core.Licensing.LicenceCheckOutExceptionReason.CorruptedLicenceInfoCheck;
                    }
                case -178: // LM_E_HRTBT_EXPIRED
                    {
                        return Core.Licensing.LicenceCheckOutExceptionReason.LicenceCheckOutBecauseOfExpiredHrtbt;
                    }
                case -179: // LM_E_HRTBT_NOT_YET_ACTIVE
                    {
                        return Core.Licensing.LicenceCheckOutExceptionReason.LicenceCheckOutBecauseOfExpiredHrtbt;
                    }
                case -18:// LM_E_FEATURE_EXPIRED
                    {
                        return Core.Licensing.LicenceCheckOutExceptionReason.LicenceExpired;
                    }
                case -1:// LM_E_NO_SERVER_FOUND
                    {
                        if(EnvironmentVariables.LicenceServerPathSet)
                        {// A licence server is configured, but it could not be reached.
                            return Core.Licensing.LicenceCheckOutExceptionReason.NoConnectionToLicenceServer;
                        }
                        else
                        {// We dont know any license file/license server and thus the license trial file named in the environment variables is missing.
                            return Core.Licensing.LicenceCheckOutExceptionReason.NoLicenceAvailable;
                        }
                    }
                case -4:// LM_E_BADFILE
                    {
                        return Core.Licensing.LicenceCheckOutExceptionReason.CouldNotReadLicenceInformationCorrectly;
                    }
                case -5:// LM_E_NOFEATURE
                    {
                        return Core.Licensing.LicenceCheckOutExceptionReason.NoLicenceAvailable;
                    }
                default:
                    {
                        return Core.Licensing.LicenceCheckOutExceptionReason.undefined;
                    }
            }
        }

        public Core.Licensing.ILicenceCheckout CheckOutLicence(Core.Licensing.ProductID productID, System.Version productVersion)
        {
            // Checkout erstmal nach der eigentlichen Lizenz
            Core.Licensing.IProductInfo productInfo = Core.Licensing.ProductInfoFactory.Create(productID);
            string productName = productInfo.ProductNameShort;
            // Only the major version is sent. For example, version 5.3 is checked out as "5", and
            // the checkout objects receive Version(5, 0).
            string productVersionStr = productVersion.Major.ToString();

            Core.Licensing.ILicenceCheckout result = null;
            // Requests one licence. A repeat request for the same product within this process is
            // answered from FlexNetAPI's reference count without contacting FlexNet.
            int retVal = this._flexNetAPI.CheckOut(productName, productVersionStr, 1);
            string lastFlexNetErrorString = "";
            if (retVal == Flex.FlexNetAPI.Success)
            {
                // FlexNet ist auf die Anforderungen eingegangen und hat eine Lizenz check-out'ed
                Flex.FeatureConfig config = this._flexNetAPI.GetFeatureConfig(productName);

                // Client and unserved configs become single-use checkouts, and served configs
                // become concurrent ones. Unknown and any other type throw NotSupportedException.
                switch (config.ConfigType)
                {
                    case Flex.ConfigType.ClientTS:
                    case Flex.ConfigType.UnservedCert:
                        {
                            // Each checkout gets a dummy product key built from the product info.
                            result = new Core.Licensing.FlexNet.LicenceCheckoutSingleUseFN(this.BasicFrame, productName, productInfo, GARDETOR.Common.Core.Licensing.ProductKeyFactory.GetDummyKey(productInfo), new System.Version(productVersion.Major, 0), config.ExpirationDate, this._flexNetAPI);
                            // When the server variable is set, this only logs the mismatch and
                            // still returns the single-use checkout.
                            if(LicenceServerFN.EnvironmentVariables.LicenceServerPathSet)
                            {// We were expecting to get a NetworkLicense and get a TS-License.
                                this.BasicFrame.EH.LogException(new Exception("FlexNet LicenceServerPath set, but just a SingleUse license received."));
                            }
                        }
                        break;
                    case Flex.ConfigType.ServedTS:
                    case Flex.ConfigType.ServedCert:
                        {
                            result = new Core.Licensing.FlexNet.LicenceCheckoutConcurrentUseFN(this.BasicFrame, productName, productInfo, GARDETOR.Common.Core.Licensing.ProductKeyFactory.GetDummyKey(productInfo), new System.Version(productVersion.Major, 0), config.ExpirationDate, this._flexNetAPI);
                        }
                        break;
                    default:
                        {
                            // also handles Flex.ConfigType.Unknown
                            throw new NotSupportedException(string.Format("Unsupported FlexNet config type '{0}'.", config.ConfigType));
                        }
                }
                return result;
            }
            else
            {
                // The error text is fetched straight after the failure so it describes the
                // full-licence attempt. It is kept for the trial warning and for the final
                // exception.
                lastFlexNetErrorString = this._flexNetAPI.GetLastErrorString();
                this.BasicFrame.EH.LogException(new Exception(string.Format("FlexNet Full-Licence CheckOut Error (featureName '{0}', Version {1}):{2}{3}", productName, productVersionStr, System.Environment.NewLine, lastFlexNetErrorString)));
            }

            // For example, a short name "ABC" becomes "ABC_Trial". The trial checkout carries this
            // suffixed name, so its revocation handling and check-in target the trial feature.
            productName += "_Trial";
            // Wenn auch der Check-out der Full-Lizenz nicht funktioniert, versuchen wir eine Trial-Lizenz auzuchecken
            if (this._flexNetAPI.CheckOut(productName, productVersionStr, 1) == Flex.FlexNetAPI.Success)
            {
                // Trial-Lizenz wird von FlexNet gefunden
                Flex.FeatureConfig config = this._flexNetAPI.GetFeatureConfig(productName);
                // The trial checkout is created without looking at the config type.
                result = new Core.Licensing.FlexNet.LicenceCheckoutTrialFN(this.BasicFrame, productName, productInfo, GARDETOR.Common.Core.Licensing.ProductKeyFactory.GetDummyKey(productInfo), new System.Version(productVersion.Major, 0), config.ExpirationDate, this._flexNetAPI);

                // We want to know why this trial licence instead of the wanted licence has been checked-out.
                // Maybe it is a timeout or the network could not be reached.
                // We will use this information to give the user more information about why the trial licencse usage could occur.
                if (LicenceServerFN.EnvironmentVariables.LicenceServerPathSet)
                {
                    // The exception is built only for its message text. retVal and
                    // lastFlexNetErrorString still hold the results of the full-licence attempt.
                    string messageUser = new Core.Licensing.LicenceCheckOutExceptionFN(productInfo, productVersion, this.AnalyseFlexNetError(retVal), retVal, lastFlexNetErrorString).Message;
                    string message = string.Format(Core.Resources.Exceptions.LicenceCheckOutTrialInsteadOfConcurrentLicenceWarning, productInfo.ProductName, System.Environment.NewLine, messageUser);
                    this.BasicFrame.EH.HandleWarning(message);
                }
                return result;
            }
            else
            {
                // The trial failure text goes only to the debug log. The thrown exception reports
                // the full licence's code and text instead.
                string lastTrialErrorString = this._flexNetAPI.GetLastErrorString();
                this.BasicFrame.DebugLogger.LogLine(string.Format("FlexNet Trial-Licence CheckOut Error (featureName '{0}', Version {1}):{2}{3}", productName, productVersionStr, System.Environment.NewLine, lastTrialErrorString));
                // Course of primary full licence check out action -> Both, the concurrent use and the trial license, failed.
                // We need to throw an exception now that contains the error information of the  main licence.
                throw new Core.Licensing.LicenceCheckOutExceptionFN(productInfo, productVersion, this.AnalyseFlexNetError(retVal), retVal, lastFlexNetErrorString);
            }
        }

        #endregion
    }
}
