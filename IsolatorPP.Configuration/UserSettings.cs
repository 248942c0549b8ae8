/*
 * Builds paths to two data files in a subfolder of the roaming application data folder, creating
 * that folder on each lookup, and writes today's date into the evaluation file.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace IsolatorPP.Configuration
{
    public static class UserSettings
    {
        private const string TYPEMOCK_ISOLATOR_SUB_FOLDER = @"Typemock\IsolatorPP";
        private const string dateFormat = "ddMMyyyy";
        private const string evaluationFileName = "IppSet.dat";
        private const string licenseFileName = "IppLicense.dat";


        public static void WriteTimestamp()
        {
            try
            {
                string path = GetEvaluationFilePath();
                // Writes only the date, as a two-digit day, two-digit month and four-digit year
                // with no separators; any I/O error is ignored.
                File.WriteAllText(path, DateTime.Now.Date.ToString(dateFormat));
            }
            catch { }
        }

        public static string GetIppLicenseFilePath()
        {
            return Path.Combine(GetIppFolder(), licenseFileName);
        }

        private static string GetEvaluationFilePath()
        {
            return Path.Combine(GetIppFolder(), evaluationFileName);
        }

        private static string GetIppFolder()
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            string ipp = Path.Combine(folder, TYPEMOCK_ISOLATOR_SUB_FOLDER);

            // CreateDirectory does nothing when the folder already exists, so calling it on every
            // lookup is fine.
            Directory.CreateDirectory(ipp);

            return ipp;
        }
    }
}
