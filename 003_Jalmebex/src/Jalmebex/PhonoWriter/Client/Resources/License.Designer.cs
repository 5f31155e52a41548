namespace Jalmebex.PhonoWriter.Client.Resources {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class License {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal License() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Jalmebex.PhonoWriter.Client.Resources.License", typeof(License).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        ///   Recherche une chaîne localisée semblable à Activation Failed.
        /// </summary>
        public static string ActivationFailed {
            get {
                return ResourceManager.GetString("ActivationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à If you need assistance to activate the software, please contact the help desk.
        /// </summary>
        public static string ActivationHasFailed {
            get {
                return ResourceManager.GetString("ActivationHasFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activation of the software was successful..
        /// </summary>
        public static string ActivationIsSuccessful {
            get {
                return ResourceManager.GetString("ActivationIsSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activation Key .
        /// </summary>
        public static string ActivationKey {
            get {
                return ResourceManager.GetString("ActivationKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée indiquant que le code de licence a été refusé et proposant l'achat d'une licence.
        /// </summary>
        public static string Banned {
            get {
                return ResourceManager.GetString("Banned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cannot open license file.
        /// </summary>
        public static string CannotOpen {
            get {
                return ResourceManager.GetString("CannotOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cannot write license File.
        /// </summary>
        public static string CannotWrite {
            get {
                return ResourceManager.GetString("CannotWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The demonstration period of 30 days has expired. To order a license, please visit our website.
        /// </summary>
        public static string DemoHasExpired {
            get {
                return ResourceManager.GetString("DemoHasExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This software is in demo mode. No data entry is available and for each export will be inserted a copy of the Test.fst file, this is the our drawing project..
        /// </summary>
        public static string DemoText1 {
            get {
                return ResourceManager.GetString("DemoText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 
        ///To buy a full version, go to our website.
        ///The trial product is valid for 30 days. The export is reactivated after restarting the application.
        /// </summary>
        public static string DemoText2 {
            get {
                return ResourceManager.GetString("DemoText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Demo Version.
        /// </summary>
        public static string DemoVersion {
            get {
                return ResourceManager.GetString("DemoVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The user / installation name does not exist. Please contact technical support.
        /// </summary>
        public static string Error101 {
            get {
                return ResourceManager.GetString("Error101", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The name and user key entered do not correspond. Please contact technical support.
        /// </summary>
        public static string Error102 {
            get {
                return ResourceManager.GetString("Error102", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à License code does not exist. Please check the license code or contact technical support.
        /// </summary>
        public static string Error103 {
            get {
                return ResourceManager.GetString("Error103", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The trial period has expired. Please order a license or contact technical support.
        /// </summary>
        public static string Error104 {
            get {
                return ResourceManager.GetString("Error104", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The installation name does not correspond to the code license. Please contact technical support.
        /// </summary>
        public static string Error105 {
            get {
                return ResourceManager.GetString("Error105", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à All form fields are required..
        /// </summary>
        public static string FieldsRequired {
            get {
                return ResourceManager.GetString("FieldsRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The license file is corrupted..
        /// </summary>
        public static string FileCorrupted {
            get {
                return ResourceManager.GetString("FileCorrupted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à First Name.
        /// </summary>
        public static string FirstName {
            get {
                return ResourceManager.GetString("FirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Internet Activation.
        /// </summary>
        public static string InternetActivation {
            get {
                return ResourceManager.GetString("InternetActivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last Name .
        /// </summary>
        public static string LastName {
            get {
                return ResourceManager.GetString("LastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à License Code.
        /// </summary>
        public static string LicenseCode {
            get {
                return ResourceManager.GetString("LicenseCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à License Activation.
        /// </summary>
        public static string LicenseTitle {
            get {
                return ResourceManager.GetString("LicenseTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Manual Activation.
        /// </summary>
        public static string ManualActivation {
            get {
                return ResourceManager.GetString("ManualActivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cannot connect to the activation server. Please, check your internet connection.
        /// </summary>
        public static string NetworkError {
            get {
                return ResourceManager.GetString("NetworkError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You must install this program as administrator.
        /// </summary>
        public static string NotAdmin {
            get {
                return ResourceManager.GetString("NotAdmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The key is not convertible..
        /// </summary>
        public static string NotConvertibleKey {
            get {
                return ResourceManager.GetString("NotConvertibleKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The key does not exist..
        /// </summary>
        public static string NotExistingKey {
            get {
                return ResourceManager.GetString("NotExistingKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à activation key must contain only numbers..
        /// </summary>
        public static string OnlyNumbersKey {
            get {
                return ResourceManager.GetString("OnlyNumbersKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Setup Code.
        /// </summary>
        public static string SetupCode {
            get {
                return ResourceManager.GetString("SetupCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This software is successfully activated..
        /// </summary>
        public static string SuccessfulActivation {
            get {
                return ResourceManager.GetString("SuccessfulActivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trial version.
        /// </summary>
        public static string TrialVersion {
            get {
                return ResourceManager.GetString("TrialVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Windows Vista no longer supports this installation method..
        /// </summary>
        public static string WindowsVista {
            get {
                return ResourceManager.GetString("WindowsVista", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The given first name is not valid..
        /// </summary>
        public static string WrongFirstName {
            get {
                return ResourceManager.GetString("WrongFirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à activation key is wrong..
        /// </summary>
        public static string WrongKey {
            get {
                return ResourceManager.GetString("WrongKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The given last name is not valid..
        /// </summary>
        public static string WrongLastName {
            get {
                return ResourceManager.GetString("WrongLastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The given license code is not valid..
        /// </summary>
        public static string WrongLicenseCode {
            get {
                return ResourceManager.GetString("WrongLicenseCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The given Installation name is not valid..
        /// </summary>
        public static string WrongSetupCode {
            get {
                return ResourceManager.GetString("WrongSetupCode", resourceCulture);
            }
        }
    }
}
