/*
 * Holds a company and key pair, both starting as empty strings. It also loads the native
 * IsolatorCore.dll from a folder beside this assembly: bin for 32-bit processes and bin\x64 for
 * 64-bit ones, chosen by pointer size.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace IsolatorPP.Configuration
{
    public class LicenseData
    {
        public LicenseData()
        {
            Company = string.Empty;
            Key = string.Empty;
        }
         public string Company { get; set; }
         public string Key { get; set; }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool SetDllDirectory(string lpPathName);

        [DllImport("IsolatorCore.dll", EntryPoint = "GetLicenseString")]
        public static extern string CoreGetLicenseString();  


        public static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a file URI, so its path is unescaped (for example %20 back to a
                // space) before the directory part is taken.
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }

        public string GetLicenseString()
        {
            SetDllImportPath();
            return CoreGetLicenseString();
        }

        /// <summary>
        /// Must run before the first call into the native DLL; SetDllDirectory adds the folder to
        /// the process's DLL search path.
        /// </summary>
        public static void SetDllImportPath()
        {
            var dllPath = AssemblyDirectory;
            var is64BitProcess = (IntPtr.Size == 8);

            if (is64BitProcess)
                dllPath = Path.Combine(dllPath, @"bin\x64");
            else
                dllPath = Path.Combine(dllPath, @"bin");

            SetDllDirectory(dllPath);
        }
    }
}
