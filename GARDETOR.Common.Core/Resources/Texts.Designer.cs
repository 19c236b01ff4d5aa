namespace GARDETOR.Common.Core.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Texts
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Texts()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GARDETOR.Common.Core.Resources.Texts", typeof(Texts).Assembly);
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

        public static string GI_Common_Units_CentimeterName
        {
            get
            {
                return ResourceManager.GetString("GI_Common_Units_CentimeterName", resourceCulture);
            }
        }

        public static string GI_Common_Units_CentimeterSIUnitSymbol
        {
            get
            {
                return ResourceManager.GetString("GI_Common_Units_CentimeterSIUnitSymbol", resourceCulture);
            }
        }

        public static string GI_Common_Units_KilometerName
        {
            get
            {
                return ResourceManager.GetString("GI_Common_Units_KilometerName", resourceCulture);
            }
        }

        public static string GI_Common_Units_KilometerSIUnitSymbol
        {
            get
            {
                return ResourceManager.GetString("GI_Common_Units_KilometerSIUnitSymbol", resourceCulture);
            }
        }

        public static string GI_Common_Units_MeterName
        {
            get
            {
                return ResourceManager.GetString("GI_Common_Units_MeterName", resourceCulture);
            }
        }

        public static string GI_Common_Units_MeterSIUnitSymbol
        {
            get
            {
                return ResourceManager.GetString("GI_Common_Units_MeterSIUnitSymbol", resourceCulture);
            }
        }

        public static string GI_Common_Units_MillimeterName
        {
            get
            {
                return ResourceManager.GetString("GI_Common_Units_MillimeterName", resourceCulture);
            }
        }

        public static string GI_Common_Units_MillimeterSIUnitSymbol
        {
            get
            {
                return ResourceManager.GetString("GI_Common_Units_MillimeterSIUnitSymbol", resourceCulture);
            }
        }

        public static string Int_1
        {
            get
            {
                return ResourceManager.GetString("Int_1", resourceCulture);
            }
        }

        public static string Int_10
        {
            get
            {
                return ResourceManager.GetString("Int_10", resourceCulture);
            }
        }

        public static string Int_11
        {
            get
            {
                return ResourceManager.GetString("Int_11", resourceCulture);
            }
        }

        public static string Int_12
        {
            get
            {
                return ResourceManager.GetString("Int_12", resourceCulture);
            }
        }

        public static string Int_2
        {
            get
            {
                return ResourceManager.GetString("Int_2", resourceCulture);
            }
        }

        public static string Int_3
        {
            get
            {
                return ResourceManager.GetString("Int_3", resourceCulture);
            }
        }

        public static string Int_4
        {
            get
            {
                return ResourceManager.GetString("Int_4", resourceCulture);
            }
        }

        public static string Int_5
        {
            get
            {
                return ResourceManager.GetString("Int_5", resourceCulture);
            }
        }

        public static string Int_6
        {
            get
            {
                return ResourceManager.GetString("Int_6", resourceCulture);
            }
        }

        public static string Int_7
        {
            get
            {
                return ResourceManager.GetString("Int_7", resourceCulture);
            }
        }

        public static string Int_8
        {
            get
            {
                return ResourceManager.GetString("Int_8", resourceCulture);
            }
        }

        public static string Int_9
        {
            get
            {
                return ResourceManager.GetString("Int_9", resourceCulture);
            }
        }

        public static string PrintHelper_False
        {
            get
            {
                return ResourceManager.GetString("PrintHelper_False", resourceCulture);
            }
        }

        public static string PrintHelper_No
        {
            get
            {
                return ResourceManager.GetString("PrintHelper_No", resourceCulture);
            }
        }

        public static string PrintHelper_True
        {
            get
            {
                return ResourceManager.GetString("PrintHelper_True", resourceCulture);
            }
        }

        public static string PrintHelper_Yes
        {
            get
            {
                return ResourceManager.GetString("PrintHelper_Yes", resourceCulture);
            }
        }

        public static string TaskManagement_AAsyncTask_MessageFinishedCanceled
        {
            get
            {
                return ResourceManager.GetString("TaskManagement_AAsyncTask_MessageFinishedCanceled", resourceCulture);
            }
        }

        public static string TaskManagement_AAsyncTask_MessageFinishedSuccessful
        {
            get
            {
                return ResourceManager.GetString("TaskManagement_AAsyncTask_MessageFinishedSuccessful", resourceCulture);
            }
        }

        public static string TaskManagement_AAsyncTask_MessageFinishedUnsuccessful
        {
            get
            {
                return ResourceManager.GetString("TaskManagement_AAsyncTask_MessageFinishedUnsuccessful", resourceCulture);
            }
        }

        public static string TaskManagement_AAsyncTask_MessageStarted
        {
            get
            {
                return ResourceManager.GetString("TaskManagement_AAsyncTask_MessageStarted", resourceCulture);
            }
        }
    }
}
