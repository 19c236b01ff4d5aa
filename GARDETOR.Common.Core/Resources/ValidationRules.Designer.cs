namespace GARDETOR.Common.Core.Resources {
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der Option /str erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ValidationRules {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ValidationRules() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GARDETOR.Common.Core.Resources.ValidationRules", typeof(ValidationRules).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die mit dieser stark typisierten Ressourcenklasse durchgeführt werden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The collection {0} must not be empty. ähnelt.
        /// </summary>
        public static string EnumerableEmptyValue {
            get {
                return ResourceManager.GetString("EnumerableEmptyValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The value {0} must not be a list or collection. ähnelt.
        /// </summary>
        public static string EnumerableNoList {
            get {
                return ResourceManager.GetString("EnumerableNoList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The value must not be empty. ähnelt.
        /// </summary>
        public static string Mandatory {
            get {
                return ResourceManager.GetString("Mandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The value {0} has an invalid format, the desired format is: {1} ähnelt.
        /// </summary>
        public static string NumericInvalidFormat {
            get {
                return ResourceManager.GetString("NumericInvalidFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The value {0} has more then {1} number of decimal places. ähnelt.
        /// </summary>
        public static string NumericMaxNumberOfDecimalPlaces {
            get {
                return ResourceManager.GetString("NumericMaxNumberOfDecimalPlaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Value must be equal to or greater than zero. ähnelt.
        /// </summary>
        public static string NumericPositive {
            get {
                return ResourceManager.GetString("NumericPositive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Path must be absolute. ähnelt.
        /// </summary>
        public static string PathAbsolute {
            get {
                return ResourceManager.GetString("PathAbsolute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Directory does not exists: {0} ähnelt.
        /// </summary>
        public static string PathExists {
            get {
                return ResourceManager.GetString("PathExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Path must be valid. ähnelt.
        /// </summary>
        public static string PathIsValid {
            get {
                return ResourceManager.GetString("PathIsValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Directory exists: {0} ähnelt.
        /// </summary>
        public static string PathNotExists {
            get {
                return ResourceManager.GetString("PathNotExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Path must be relative. ähnelt.
        /// </summary>
        public static string PathRelative {
            get {
                return ResourceManager.GetString("PathRelative", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The length must be equal to {0} not {1}. ähnelt.
        /// </summary>
        public static string StringExactLength {
            get {
                return ResourceManager.GetString("StringExactLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The text must not be empty. ähnelt.
        /// </summary>
        public static string StringMandatory {
            get {
                return ResourceManager.GetString("StringMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The length must be less than or equal to {0} not {1}. ähnelt.
        /// </summary>
        public static string StringMaxLength {
            get {
                return ResourceManager.GetString("StringMaxLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The text must not contain special characters. ähnelt.
        /// </summary>
        public static string StringNoSpecialCharacters {
            get {
                return ResourceManager.GetString("StringNoSpecialCharacters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Only following special character are allowed: {0} ähnelt.
        /// </summary>
        public static string StringNoSpecialCharactersAllowedList {
            get {
                return ResourceManager.GetString("StringNoSpecialCharactersAllowedList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The type {0} is not the same like the required type {1} ähnelt.
        /// </summary>
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The list must contain one of these values: {0} ähnelt.
        /// </summary>
        public static string ValueList {
            get {
                return ResourceManager.GetString("ValueList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The value must be between {0} and {1} ähnelt.
        /// </summary>
        public static string ValueRange {
            get {
                return ResourceManager.GetString("ValueRange", resourceCulture);
            }
        }
    }
}
