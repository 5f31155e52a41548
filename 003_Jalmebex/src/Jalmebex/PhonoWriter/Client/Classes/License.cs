using Microsoft.Win32;
using Jalmebex.PhonoWriter.Client.Enumerations;
using Jalmebex.PhonoWriter.Client.Managers;
using Jalmebex.PhonoWriter.Client.Resources;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows;
using Jalmebex.PhonoWriter.Client.Values;

namespace Jalmebex.PhonoWriter.Client.Classes
{
    /// <summary>
    /// Gère les licences
    /// </summary>
    public class License
    {
        #region Fields and Properties

        /// <summary>
        /// Codes de licence refusés
        /// </summary>
        private List<string> _bannedCodes = new List<string> { "phon16919" };
        private LicenseState _state;
        private string _lastName;
        private string _firstName;
        private long _setupCode;
        private string _licenseCode;
        private long _key;
        public string FirstName
        {
            get
            {
                return _firstName;
            }
        }
        public string LastName
        {
            get
            {
                return _lastName;
            }
        }
        public string LicenseCode
        {
            get
            {
                return _licenseCode;
            }
        }
        public long SetupCode
        {
            get
            {
                return _setupCode;
            }
        }
        public LicenseState State
        {
            get
            {
                return _state;
            }
        }
        #endregion Fields and Properties

        #region Public Constructors

        public License()
        {
            this._lastName = "";
            this._firstName = "";
            this._licenseCode = "";
            this._setupCode = ComputeSetupCode();
            this._state = LicenseState.Wrong;
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// active une licence de démonstration
        /// </summary>
        public void ActivateDemo()
        {
            this._state = LicenseState.Demo;
        }

        /// <summary>
        /// Active une licence manuelement
        /// </summary>
        /// <param name="firstName"></param>
        /// <param name="lastName"></param>
        /// <param name="licenseCode"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public LicenseResults ActivateManual(string firstName, string lastName, string licenseCode, long key)
        {
            _firstName = firstName;
            _lastName = lastName;
            _licenseCode = licenseCode;
            _key = key;

            LicenseResults result = CheckIdentifiers();
            if (result != LicenseResults.OK)
            {
                return result;
            }

            result = CheckKey();
            if (result != LicenseResults.OK)
            {
                return result;
            }

            // Tentative d'écriture
            if (!Save())
            {
                return LicenseResults.CannotWrite;
            }

            this._state = LicenseState.Activated;
            return LicenseResults.OK;
        }

        /// <summary>
        /// Active la licence en ligne
        /// </summary>
        /// <param name="firstName"></param>
        /// <param name="lastName"></param>
        /// <param name="licenseCode"></param>
        /// <returns></returns>
        public LicenseResults ActivateOnline(string firstName, string lastName, string licenseCode)
        {
            _firstName = firstName;
            _lastName = lastName;
            _licenseCode = licenseCode;

            LicenseResults result = CheckIdentifiers();
            if (result != LicenseResults.OK)
            {
                return result;
            }

            // Requête d'activation HTTPS
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://www.activation-server.example/licences/web/activation.php");

                request.Method = "POST";
                request.UserAgent = "Mozilla / 5.0(Windows NT 6.2; WOW64; rv: 19.0) Gecko / 20100101 Firefox / 19.0";

                StringBuilder sb = new StringBuilder();
                sb.Append("code_licence=").Append(Uri.EscapeDataString(_licenseCode));
                sb.Append("&code_installation=").Append(_setupCode);
                sb.Append("&nom=").Append(Uri.EscapeDataString(_lastName));
                sb.Append("&prenom=").Append(Uri.EscapeDataString(_firstName));
                string body = sb.ToString();

                var bytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = bytes.Length;
                var os = request.GetRequestStream();
                os.Write(bytes, 0, bytes.Length);
                os.Close();
                var response = request.GetResponse();
                Debug.WriteLine("License::StatusDescription : " + ((HttpWebResponse)response).StatusDescription);

                var stream = response.GetResponseStream();
                var sr = new StreamReader(stream);
                var content = sr.ReadToEnd();
                Debug.WriteLine("License::responseFromServer : " + content);

                sr.Close();
                stream.Close();
                response.Close();

                switch (content.Trim())
                {
                    case "Error 101":
                        {
                            return LicenseResults.Error101;
                        }

                    case "Error 102":
                        {
                            return LicenseResults.Error102;
                        }

                    case "Error 103":
                        {
                            return LicenseResults.Error103;
                        }

                    case "Error 104":
                        {
                            return LicenseResults.Error104;
                        }

                    case "Error 105":
                        {
                            return LicenseResults.Error105;
                        }

                    default:
                        {
                            try
                            {
                                _key = Convert.ToInt64(content);
                            }
                            catch
                            {
                                return LicenseResults.WrongKey;
                            }
                            break;
                        }
                }
            }
            catch (Exception)
            {
                return LicenseResults.NetworkError;
            }

            // Tentative d'écriture
            if (!this.Save())
            {
                return LicenseResults.CannotWrite;
            }

            this._state = LicenseState.Activated;
            return LicenseResults.OK;
        }
        private bool Banned(string code)
        {
            bool result = _bannedCodes.Contains(code.ToLowerInvariant());

            if (result)
            {
                if (MessageBox.Show(
                    ResourcesManager.GetString(Constants.LICENSE_RESOURCES, "Banned"),
                    Resources.License.LicenseTitle, MessageBoxButton.YesNo, MessageBoxImage.Information)
                    == MessageBoxResult.Yes)
                {
                    Process.Start(Constants.PAYPAL_GRE10_URL);
                }
            }

            return result;
        }
        /// <summary>
        /// Check the used installed license
        /// </summary>
        /// <returns></returns>
        public LicenseState Check()
        {
            if (Open() == LicenseResults.OK && !Banned(_licenseCode) && CheckKey() == LicenseResults.OK)
            {
                _state = LicenseState.Activated;
            }

            return _state;
        }

        #endregion Public Methods

        #region Private Methods

        private LicenseResults CheckIdentifiers()
        {
            LicenseResults result = LicenseResults.OK;

            if (Banned(_licenseCode))
            {
                result |= LicenseResults.WrongLicenseCode;
            }

            if (string.IsNullOrWhiteSpace(_firstName))
            {
                result |= LicenseResults.WrongFirstName;
            }

            if (string.IsNullOrWhiteSpace(_lastName))
            {
                result |= LicenseResults.WrongLastName;
            }

            if (string.IsNullOrWhiteSpace(_licenseCode) || _licenseCode.Length < 5)
            {
                result |= LicenseResults.WrongLicenseCode;
            }

            if (_setupCode < 0)
            {
                result |= LicenseResults.WrongSetupCode;
            }
            
            return result;
        }

        private LicenseResults CheckKey()
        {
            if (_licenseCode.Length < 4)
            {
                return LicenseResults.WrongLicenseCode;
            }
            long.TryParse(_licenseCode.Substring(4), out long codeFromLicenseCode);
            long computedKey = Math.Abs((codeFromLicenseCode + _setupCode) / 3L - 5544332211L);
            if (computedKey == _key)
            {
                return LicenseResults.OK;
            }

            return LicenseResults.WrongKey;
        }

        /// <summary>
        /// Computes the local installation setup code
        /// </summary>
        /// <returns>the local setup code</returns>
        private long ComputeSetupCode()
        {
            string machineName = Environment.MachineName;
            string preKey = "";
            int size = 0;

            // Makes new temp setupcode
            for (int i = 0; i < machineName.Length && i < 9; i++)
            {
                preKey += ((Int16)machineName[i]).ToString();
            }
            if (preKey.Length > 18)
            {
                preKey = preKey.Substring(0, 18);
            }

            if (!File.Exists(Constants.LICENSE_FILE))
            {
                this.Save();
            }

            string creationTime = File.GetCreationTimeUtc(Constants.LICENSE_FILE).ToString();
            for (int i = 0; i < creationTime.Length; i++)
            {
                size += (Int16)creationTime[i];
            }

            if (size != 0)
            {
                return Convert.ToInt64(preKey) / size + size;
            }
            return Convert.ToInt64(preKey);
        }

        /// <summary>
        /// Open an activated license file and check all content
        /// </summary>
        /// <returns></returns>
        private LicenseResults Open()
        {
            if (!File.Exists(Constants.LICENSE_FILE))
            {
                return LicenseResults.CannotOpen;
            }
            StreamReader stream;
            try
            {
                stream = new StreamReader(Constants.LICENSE_FILE);
            }
            catch
            {
                return LicenseResults.CannotOpen;
            }

            if (stream.ReadLine() != "[Licence Key]")
            {
                stream.Close();
                return LicenseResults.FileCorrupted;
            }
            string line;
            do
            {
                line = stream.ReadLine();
                if (line == null)
                {
                    stream.Close();
                    return LicenseResults.FileCorrupted;
                }
            } while (!line.Contains("Key"));

            string stmp = stream.ReadLine();
            if (stmp != null)
            {
                _licenseCode = ParseLine(stmp);
            }

            if (Banned(_licenseCode))
            {
                stream.Close();
                stream.Dispose();
                stream = null;
               
                return LicenseResults.WrongLicenseCode;
            }

            stmp = stream.ReadLine();
            if (stmp != null)
            {
                _firstName = ParseLine(stmp);
            }
            stmp = stream.ReadLine();
            if (stmp != null)
            {
                _lastName = ParseLine(stmp);
            }

            line = ParseLine(line);
            try
            {
                _key = Convert.ToInt64(line);
            }
            catch
            {
                stream.Close();
                return LicenseResults.WrongKey;
            }
            stream.Close();

            return this.CheckKey();
        }

        /// <summary>
        /// Supprime le "Text = " au début de la ligne
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        private static string ParseLine(string line)
        {
            string[] values = line.Split(new char[] { '=' });
            if (values.Length < 2)
            {
                return "";
            }

            return values[1].Trim();
        }

        private bool Save()
        {
            var rights = FileSystemRights.FullControl;
            if(!Directory.Exists(Constants.LOCAL_APP_PATH))
            {
                Directory.CreateDirectory(Constants.LOCAL_APP_PATH);
                DirectoryInfo sourceDirInfo = new DirectoryInfo(Constants.LOCAL_APP_PATH);
                DirectorySecurity sec = sourceDirInfo.GetAccessControl();
                SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null);
                FileSystemAccessRule fsar = new FileSystemAccessRule(everyone, rights, InheritanceFlags.ObjectInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow);
                sec.AddAccessRule(fsar);
                sourceDirInfo.SetAccessControl(sec);
            }
            StreamWriter stream;
            try
            {
                stream = new StreamWriter(Constants.LICENSE_FILE);

                stream.WriteLine("[Licence Key]");
                stream.WriteLine("Key = " + _key);
                stream.WriteLine("LicenseCode = " + _licenseCode.ToLower());
                stream.WriteLine("FirstName = " + _firstName);
                stream.WriteLine("LastName = " + _lastName);

                stream.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion Private Methods
    }
}
