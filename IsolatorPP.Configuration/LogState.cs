/*
 * Turns logging on or off and reports its state through values in the per-user registry, passing
 * every public call to the nested LogRegistry. The subkey path matches License's key apart from
 * letter case, and registry names ignore case, so both use one key.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace IsolatorPP.Configuration
{
    public class LogState
    {
        public static bool GetEnabledState()
        {
            return LogRegistry.GetEnabledState();
        }

        public static string GetLogPath()
        {
            return LogRegistry.GetLogPath();
        }

        public static void EnableLog(string logPath)
        {
            LogRegistry.EnableLog(logPath);
        }

        public static void DisableLog()
        {
            LogRegistry.DisableLog();
        }

        class LogRegistry
        {
           const string LOG_PATH_VAL_NAME = "LogPath";
           const string IPP_REG_KEY = @"Software\Typemock\ipp";
            const string LOG_ENABLED = "LogEnabled";

            /// <summary>
            /// Writes LogEnabled as the integer 1 together with the path; DisableLog writes 0 and
            /// leaves the stored path in place.
            /// </summary>
            public static void EnableLog(string path)
            {
                using (var ippKey = Registry.CurrentUser.CreateSubKey(IPP_REG_KEY))
                {
                    ippKey.SetValue(LOG_ENABLED, 1);
                    ippKey.SetValue(LOG_PATH_VAL_NAME, path);
                }
            }
        
            public static void DisableLog()
            {
                using (var ippKey = Registry.CurrentUser.CreateSubKey(IPP_REG_KEY))
                {
                    ippKey.SetValue(LOG_ENABLED, 0);
                }
            }

            /// <summary>
            /// A missing key or value means disabled; any non-zero integer means enabled.
            /// </summary>
            public static bool GetEnabledState()
            {
                var ippRegistry = Registry.CurrentUser.OpenSubKey(IPP_REG_KEY);
                if (ippRegistry == null) return false;

                var isLogEnabled = ippRegistry.GetValue(LOG_ENABLED);

                ippRegistry.Close();

                if (isLogEnabled == null) return false;
                if ((int)isLogEnabled == 0) return false;

                return true;
            }

            /// <summary>
            /// Defaults to the temp folder without its trailing backslash, so C:\Temp\ becomes
            /// C:\Temp, whenever the key or the LogPath value is missing. A LogPath value that is
            /// not a string yields null.
            /// </summary>
            public static string GetLogPath()
            {
                string defaultPath = Path.GetTempPath();
                if (defaultPath.EndsWith("\\")) defaultPath = defaultPath.Remove(defaultPath.Length - 1);

                var ippRegistry = Registry.CurrentUser.OpenSubKey(IPP_REG_KEY);
                if (ippRegistry == null) return defaultPath;

                var logPath = ippRegistry.GetValue(LOG_PATH_VAL_NAME, defaultPath);

                ippRegistry.Close();

                if (logPath == null) return defaultPath;
                
                return logPath as string;
            }
        }
    }


    public enum CoreEnum
    {
      Fine,
      OutOfDate,
      Failed,
      NotChecked,
    };

    public enum LicenseType
    {
        Enterprise = 0,
        Professional = 7,
        None = 8
    };
}
