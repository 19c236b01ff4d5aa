namespace GARDETOR.Common.Core.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Exceptions
    {

        private static global::System.Resources.ResourceManager resourceMan;


        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Exceptions()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GARDETOR.Common.Core.Resources.Exceptions", typeof(Exceptions).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string DeserializeMementoLookUpTableException
        {
            get
            {
                return ResourceManager.GetString("DeserializeMementoLookUpTableException", resourceCulture);
            }
        }

        public static string FileSystemImageFileOpenError
        {
            get
            {
                return ResourceManager.GetString("FileSystemImageFileOpenError", resourceCulture);
            }
        }

        public static string FileSystemWrongFormatExceptionMessage
        {
            get
            {
                return ResourceManager.GetString("FileSystemWrongFormatExceptionMessage", resourceCulture);
            }
        }

        public static string LicenceCenter_Error0
        {
            get
            {
                return ResourceManager.GetString("LicenceCenter_Error0", resourceCulture);
            }
        }

        public static string LicenceCenter_Error1
        {
            get
            {
                return ResourceManager.GetString("LicenceCenter_Error1", resourceCulture);
            }
        }

        public static string LicenceCenter_LicenceManagerNotInstalled
        {
            get
            {
                return ResourceManager.GetString("LicenceCenter_LicenceManagerNotInstalled", resourceCulture);
            }
        }

        public static string LicenceCheckOutExceptionAllConcurrentLicencesInUse
        {
            get
            {
                return ResourceManager.GetString("LicenceCheckOutExceptionAllConcurrentLicencesInUse", resourceCulture);
            }
        }

        public static string LicenceCheckOutExceptionLicenceServerVendorDaemonIsDown
        {
            get
            {
                return ResourceManager.GetString("LicenceCheckOutExceptionLicenceServerVendorDaemonIsDown", resourceCulture);
            }
        }

        public static string LicenceCheckOutExceptionNoConcurrentLicenceAvailableOnServer
        {
            get
            {
                return ResourceManager.GetString("LicenceCheckOutExceptionNoConcurrentLicenceAvailableOnServer", resourceCulture);
            }
        }

        public static string LicenceCheckOutExceptionNoConnectionToLicenceServer
        {
            get
            {
                return ResourceManager.GetString("LicenceCheckOutExceptionNoConnectionToLicenceServer", resourceCulture);
            }
        }

        public static string LicenceCheckOutExceptionNoLicenceAvailable
        {
            get
            {
                return ResourceManager.GetString("LicenceCheckOutExceptionNoLicenceAvailable", resourceCulture);
            }
        }

        public static string LicenceCheckOutExceptionOnlyOneRemoteCheckOutAllowed
        {
            get
            {
                return ResourceManager.GetString("LicenceCheckOutExceptionOnlyOneRemoteCheckOutAllowed", resourceCulture);
            }
        }

        public static string LicenceCheckOutExceptionUndefinedError
        {
            get
            {
                return ResourceManager.GetString("LicenceCheckOutExceptionUndefinedError", resourceCulture);
            }
        }

        public static string LicenceCheckOutTrialInsteadOfConcurrentLicenceWarning
        {
            get
            {
                return ResourceManager.GetString("LicenceCheckOutTrialInsteadOfConcurrentLicenceWarning", resourceCulture);
            }
        }

        public static string LicenceRevokedExceptionConnectionLost
        {
            get
            {
                return ResourceManager.GetString("LicenceRevokedExceptionConnectionLost", resourceCulture);
            }
        }

        public static string LicenceRevokedExceptionExpired
        {
            get
            {
                return ResourceManager.GetString("LicenceRevokedExceptionExpired", resourceCulture);
            }
        }

        public static string LicenceRevokedExceptionTrial
        {
            get
            {
                return ResourceManager.GetString("LicenceRevokedExceptionTrial", resourceCulture);
            }
        }

        public static string MementoNoMementoConstructedFromPropertySetRepresentationException
        {
            get
            {
                return ResourceManager.GetString("MementoNoMementoConstructedFromPropertySetRepresentationException", resourceCulture);
            }
        }

        public static string MementoSerializerIniConverterIniDocumentExeededMaxDepth
        {
            get
            {
                return ResourceManager.GetString("MementoSerializerIniConverterIniDocumentExeededMaxDepth", resourceCulture);
            }
        }

        public static string PropertySetConverterCultureSpecificButNotInterpretable
        {
            get
            {
                return ResourceManager.GetString("PropertySetConverterCultureSpecificButNotInterpretable", resourceCulture);
            }
        }

        public static string PropertySetConverterCultureSpecificDiffering
        {
            get
            {
                return ResourceManager.GetString("PropertySetConverterCultureSpecificDiffering", resourceCulture);
            }
        }

        public static string PropertySetConverterIniDocumentExeededMaxDepth
        {
            get
            {
                return ResourceManager.GetString("PropertySetConverterIniDocumentExeededMaxDepth", resourceCulture);
            }
        }

        public static string RegistryKeyAlreadyExistsExceptionMessage
        {
            get
            {
                return ResourceManager.GetString("RegistryKeyAlreadyExistsExceptionMessage", resourceCulture);
            }
        }

        public static string RegistryKeyNotFoundExceptionMessage
        {
            get
            {
                return ResourceManager.GetString("RegistryKeyNotFoundExceptionMessage", resourceCulture);
            }
        }

        public static string SecurityManagerLogonIncorrectPassword
        {
            get
            {
                return ResourceManager.GetString("SecurityManagerLogonIncorrectPassword", resourceCulture);
            }
        }

        public static string SecurityManagerLogonInvalidCredentials
        {
            get
            {
                return ResourceManager.GetString("SecurityManagerLogonInvalidCredentials", resourceCulture);
            }
        }

        public static string SecurityManagerLogonUnknownUser
        {
            get
            {
                return ResourceManager.GetString("SecurityManagerLogonUnknownUser", resourceCulture);
            }
        }

        public static string SerializerFactoryCultureSpecificAmbigous
        {
            get
            {
                return ResourceManager.GetString("SerializerFactoryCultureSpecificAmbigous", resourceCulture);
            }
        }
    }
}
