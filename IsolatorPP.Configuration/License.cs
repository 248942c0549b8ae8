/*
 * Stores and reads the company name and license key, preferring the per-user registry key and
 * falling back to a license file in the user's application data folder. SetLicense always ends by
 * writing both values to the registry. When no complete license was there before, it also clears
 * the user-level IPP_LICENSE_FILE environment variable. Validation and license-kind queries call
 * into the native IsolatorCore.dll after LicenseData.SetDllImportPath points the DLL search at the
 * bin folder matching the process bitness. Cid and Fingerprint also use GetIsolatorKey and
 * CreateIsolatorKey.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace IsolatorPP.Configuration
{
    public class License
    {
        const string COMPANY_KEY = "Company";
        const string LICENSE_KEY = "License";
        const string IPP_LICENSE_FILE_ENV = "IPP_LICENSE_FILE";
        const string TYPEMOCK_KEY = @"SOFTWARE\TypeMock\Ipp";

        [DllImport("IsolatorCore.dll", EntryPoint = "Ctl")]
        public static extern CoreEnum Ctl(string licenseKey, string companyName);

        [DllImport("IsolatorCore.dll")]
        public static extern LicenseType GetLicenseKind();  


        /// <summary>
        /// Both branches write the values; only the not-in-registry branch also removes the
        /// environment variable. The returned message does not depend on the outcome.
        /// </summary>
        public static string SetLicense(string company, string licenseKey)
        {
            if (!IsLicenseInRegistry())
            {
                Log.WriteLog("SetLicense: License is not in registry");
                MigrateLicense(company, licenseKey);
            }
            else
            {
                Log.WriteLog("SetLicense: License in registry");
                WriteLicenseToRegistry(company, licenseKey);
            }
            return "Isolator++ license has been set successfully";
        }

        /// <summary>
        /// The file is read only when the registry key itself is missing. An existing key whose
        /// values are absent yields a LicenseData whose Company or Key may be null.
        /// </summary>
        public static LicenseData GetLicenseData()
        {
            LicenseData licenseData = GetLicenseFromRegistry();

            if (licenseData == null)
            {
                var ippLicenseFilePath = UserSettings.GetIppLicenseFilePath();
                licenseData = GetLicenseFromFile(ippLicenseFilePath);
            }

            return licenseData;
        }

        /// <summary>
        /// Null or empty inputs return false without loading the native DLL; otherwise only
        /// CoreEnum.Fine from Ctl counts as valid.
        /// </summary>
        public static bool IsLicenseDetailsValid(string company, string key)
        {
            if (string.IsNullOrEmpty(company) || (string.IsNullOrEmpty(key))) return false;
            // The native DLL is resolved on the first P/Invoke call, so the search directory must
            // be set before Ctl runs.
            LicenseData.SetDllImportPath();
            CoreEnum retVal = Ctl(key, company);
            return (retVal == CoreEnum.Fine);
        }

        public static LicenseType GetLicenseType()
        {
            LicenseData.SetDllImportPath();
            return GetLicenseKind();
        }

        static LicenseData GetLicenseFromRegistry()
        {
            var typemockKey = GetIsolatorKey();

            if (typemockKey == null) return null;

            var licenseData = new LicenseData();

            using (typemockKey)
            {
                licenseData.Company = typemockKey.GetValue(COMPANY_KEY) as string;
                licenseData.Key = typemockKey.GetValue(LICENSE_KEY) as string;
            }

            return licenseData;
        }


        /// <summary>
        /// Expects two lines of the form name=value, company first and key second, and keeps only
        /// the text between the first and second '='. Any failure, such as a missing file, a
        /// missing line or a line without '=', keeps the fields set so far and leaves the rest as
        /// empty strings.
        /// </summary>
        static LicenseData GetLicenseFromFile(string ippLicenseFilePath)
        {
            var licenseData = new LicenseData();
            try
            {
                FileStream fileStream = File.OpenRead(ippLicenseFilePath);
                string[] keyvalue;
                string licenseLine;

                // Disposing the reader also closes fileStream; the key line is split after the
                // reader closes because only the string is needed.
                using (var sr = new StreamReader(fileStream, true))
                {
                    // read company line
                    licenseLine = sr.ReadLine();
                    keyvalue = licenseLine.Split(new char[] { '=' });
                    licenseData.Company = keyvalue[1];
                    // read license line
                    licenseLine = sr.ReadLine();
                }

                keyvalue = licenseLine.Split(new char[] { '=' });
                licenseData.Key = keyvalue[1];
            }
            catch { }

            return licenseData;
        }

        internal static RegistryKey GetIsolatorKey()
        {
            // Opens the key read-only and returns null when it does not exist; callers own the
            // returned key and dispose it.
            var key = Registry.CurrentUser.OpenSubKey(TYPEMOCK_KEY);

            var message = key == null ? "GetIsolatorKey: key = null" : "GetIsolatorKey: key = " + key;
            Log.WriteLog(message);

            return key;
        }

        internal static RegistryKey CreateIsolatorKey()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(TYPEMOCK_KEY);

            var message = key == null ? "key = null" : "key = " + key;

            Log.WriteLog("CreateIsolatorKey: {0}", message);

            return key;
        }

        /// <summary>
        /// Both values must exist; an empty string still counts as present.
        /// </summary>
        private static bool IsLicenseInRegistry()
        {
            var typemockKey = GetIsolatorKey();
            if (typemockKey == null) return false;

            using (typemockKey)
            {
                if (null == typemockKey.GetValue(COMPANY_KEY) ||
                    null == typemockKey.GetValue(LICENSE_KEY)) return false;
            }

            return true;
        }

        static void MigrateLicense(string company, string licenseKey)
        {
            var user = EnvironmentVariableTarget.User;
            Log.WriteLog("Environment varialbe IPP_LICENSE_FILE = ", Environment.GetEnvironmentVariable(IPP_LICENSE_FILE_ENV, user));

            Log.WriteLog("MigrateLicense calling WriteLicenseToRegistry");
            WriteLicenseToRegistry(company, licenseKey);

            RemoveIppLicenseEnvironmentVariable(user);
        }

        static void WriteLicenseToRegistry(string company, string licenseKey)
        {
            Log.WriteLog("WriteLicenseToRegistry");
            using (var typemockKey = CreateIsolatorKey())
            {
                // The license key itself is logged only as ***.
                Log.WriteLog("WriteLicenseToRegistry: writing values Company: {0} Key: {1} to key {2}", company, licenseKey == null ? "null" : "***", typemockKey == null ? "null" : typemockKey.ToString());
                typemockKey.SetValue(COMPANY_KEY, company);
                if (licenseKey != null) typemockKey.SetValue(LICENSE_KEY, licenseKey);
            }
        }

        /// <summary>
        /// Setting a user variable to an empty string makes .NET delete it rather than store an
        /// empty value.
        /// </summary>
        static void RemoveIppLicenseEnvironmentVariable(EnvironmentVariableTarget user)
        {
            Environment.SetEnvironmentVariable(IPP_LICENSE_FILE_ENV, string.Empty, user);
        }
    }
}
