/*
 * Reads a string value named Cid from the per-user registry key that License opens, once at
 * construction, and exposes it as Value. Value stays null when the key or the value is missing, or
 * when the value is not a string.
 */
using System.Management;
using Microsoft.Win32;

namespace IsolatorPP.Configuration
{
    public class Cid
    {
        const string CID_REGKEY_NAME = "Cid";

        public Cid()
        {
            SetCidFromRegistry();
        }

        public string Value { get; private set; }

        private void SetCidFromRegistry()
        {
            using (var typemockKey = License.GetIsolatorKey())
            {
                if (typemockKey == null) return;

                Value = typemockKey.GetValue(CID_REGKEY_NAME) as string;
            }
        }

        /// <summary>
        /// Only a non-empty string counts as present; a missing key, a missing value or a
        /// non-string value gives false.
        /// </summary>
        bool IsCidInRegistry()
        {
            string cid;
            using (var typemockKey = License.GetIsolatorKey())
            {
                if (typemockKey == null) return false;

                cid = typemockKey.GetValue(CID_REGKEY_NAME) as string;
            }

            if (string.IsNullOrEmpty(cid)) return false;

            return true;
        }
    }
}
