using Microsoft.Win32;

namespace TypeMock.Configuration
{
    /// <summary>
    /// Usage and debug-symbol settings, kept as string values under the current user's key that the
    /// engine reads; each value is named after its IsolatorUsageKeys member.
    /// </summary>
    public static class IsolatorRegistryManager
    {
        private const string IPP_DS_REG_KEY = BelvoVex.SendErrorForm.IPP_DS_REG_KEY;
        private const string USAGE_VALUE_NAME = "Usage";

        /// <summary>
        /// Null when the key or the value is absent.
        /// </summary>
        public static string GetValue(IsolatorUsageKeys key)
        {
            return GetStringValue(key.ToString());
        }

        public static void SetValue(IsolatorUsageKeys key, string value)
        {
            using (var isolatorKey = Registry.CurrentUser.CreateSubKey(IPP_DS_REG_KEY))
            {
                isolatorKey.SetValue(key.ToString(), value);
            }
        }

        /// <summary>
        /// The usage recorded since the last ResetUsage, or null.
        /// </summary>
        public static string GetUsage()
        {
            return GetStringValue(USAGE_VALUE_NAME);
        }

        public static void ResetUsage()
        {
            using (var isolatorKey = Registry.CurrentUser.OpenSubKey(IPP_DS_REG_KEY, true))
            {
                if (isolatorKey != null) isolatorKey.DeleteValue(USAGE_VALUE_NAME, false);
            }
        }

        private static string GetStringValue(string name)
        {
            using (var isolatorKey = Registry.CurrentUser.OpenSubKey(IPP_DS_REG_KEY))
            {
                return isolatorKey == null ? null : isolatorKey.GetValue(name) as string;
            }
        }
    }
}
