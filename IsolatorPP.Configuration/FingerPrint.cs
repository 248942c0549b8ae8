/*
 * Produces an eight-digit machine identifier and keeps it in the per-user registry key that
 * License opens. Value first returns the static cached string that all instances share, then a
 * MachineId value already in the registry. Only when neither exists does it build a string from
 * WMI properties of the BIOS, the baseboard and the first IP-enabled network adapter's MAC
 * address, hash it with Create8CharacterHash and write the result back. Every WMI lookup goes
 * through GetWmiPropertyIdentifier, which turns any failure into an empty string, so unreadable
 * hardware adds nothing to the hashed text.
 */
using System;
using System.Management;
using Microsoft.Win32;
using System.Reflection;

namespace IsolatorPP.Configuration
{
    [Obfuscation(Exclude = true)]
    public class Fingerprint
    {

        const string MACHINE_ID = "MachineId";

        //Avoid constant generation of fingerprint for every ctl call
        static string sFingerPrint = string.Empty;

        /// <summary>
        /// Once sFingerPrint is non-empty it is returned unchanged for the life of the process,
        /// whatever generate says. The else branch is reached only while sFingerPrint is still
        /// empty, so a new ID is generated and stored whenever the registry holds no MachineId.
        /// </summary>
        public string Value(bool generate = false)
        {
            if (!string.IsNullOrEmpty(sFingerPrint)) return sFingerPrint;

            if (IsMachineIdInRegistry())
            {
                sFingerPrint = GetMachineIdFromRegistry();
            }
            else if (generate || (string.IsNullOrEmpty(sFingerPrint)))
            {
                // The BIOS, baseboard and MAC strings are joined in this fixed order; changing the
                // order or the set of parts changes the hash and so the ID for the same machine.
                var key =
                     GetBiosId() +
                     GetMotherboardId() +
                     GetMacId();

                sFingerPrint = Create8CharacterHash(key);
                SetFingerPrintInRegistry(sFingerPrint);
            }

            return sFingerPrint;
        }

        /// <summary>
        /// Returns null when the key does not exist, and also when MachineId is absent or not a
        /// string.
        /// </summary>
        public static string GetMachineIdFromRegistry()
        {
            string machineId;

            using (var typemockKey = License.GetIsolatorKey())
            {
                if (typemockKey == null) return null;

                machineId = typemockKey.GetValue(MACHINE_ID) as string;
            }
            return machineId;
        }

        /// <summary>
        /// CreateSubKey opens the key or creates it, so this also works on first run; the returned
        /// message is the same whether or not a key was obtained.
        /// </summary>
        public static string SetFingerPrintInRegistry(string fingerPrint)
        {
            Log.WriteLog("WriteFingerPrintToRegistry");
            using (var typemockKey = License.CreateIsolatorKey())
            {
                Log.WriteLog("WriteFingerPrintToRegistry: writing values MachineID: {0} to key {1}", fingerPrint, typemockKey == null ? "null" : typemockKey.ToString());
                if (typemockKey != null) typemockKey.SetValue(MACHINE_ID, fingerPrint);
            }
            return "Isolator++ FingerPrint has been set successfully";
        }

        /// <summary>
        /// Empty strings and non-string values count as absent, so Value then regenerates rather
        /// than returning an empty ID.
        /// </summary>
        public static bool IsMachineIdInRegistry()
        {
            using (var typemockKey = License.GetIsolatorKey())
            {
                if (typemockKey == null) return false;

                if (null == typemockKey.GetValue(MACHINE_ID) ||
                    string.IsNullOrEmpty(typemockKey.GetValue(MACHINE_ID) as string)) return false;

            }

            return true;
        }


        #region Generate Fingerprint

        /// <summary>
        /// Tries UniqueId, then ProcessorId, and falls back to name plus clock speed only when both
        /// come back empty.
        /// </summary>
        string GetCpuId()
        {
            //Uses first CPU identifier available in order of preference
            //Don't get all identifiers, as very time consuming
            string retVal = GetCpuPropertyFromWmi("UniqueId");
            if (!string.IsNullOrEmpty(retVal)) return retVal;

            retVal = GetCpuPropertyFromWmi("ProcessorId");
            if (!string.IsNullOrEmpty(retVal)) return retVal;

            //If no UniqueID or ProcessorID, use Name,Manufacturer,Speed
            return GetCpuNameAndSpeed();
        }

        /// <summary>
        /// Uses Name, or Manufacturer when Name is empty, and appends MaxClockSpeed; each missing
        /// part adds an empty string.
        /// </summary>
        string GetCpuNameAndSpeed()
        {
            //If no UniqueID or ProcessorID, use Name,Manufacturer,Speed
            var retVal = GetCpuPropertyFromWmi("Name");
            if (retVal == string.Empty)
            {
                retVal = GetCpuPropertyFromWmi("Manufacturer");
            }
            retVal += GetCpuPropertyFromWmi("MaxClockSpeed");
            return retVal;
        }

        string GetCpuPropertyFromWmi(string property)
        {
            return GetWmiPropertyIdentifier("Win32_Processor", property);
        }

        string GetBiosId()
        {
            return GetBiosPropertyFromWmi("Manufacturer")
               + GetBiosPropertyFromWmi("SMBIOSBIOSVersion")
               + GetBiosPropertyFromWmi("IdentificationCode")
               + GetBiosPropertyFromWmi("SerialNumber")
               + GetBiosPropertyFromWmi("ReleaseDate")
               + GetBiosPropertyFromWmi("Version");
        }

        string GetBiosPropertyFromWmi(string property)
        {
            return GetWmiPropertyIdentifier("Win32_BIOS", property);
        }

        string GetDiskId()
        {
            return
                GetHardDrivePropertyFromWmi("Model")
            + GetHardDrivePropertyFromWmi("Manufacturer")
            + GetHardDrivePropertyFromWmi("Signature")
            + GetHardDrivePropertyFromWmi("TotalHeads");
        }

        string GetHardDrivePropertyFromWmi(string property)
        {
            return GetWmiPropertyIdentifier("Win32_DiskDrive", property);
        }

        string GetMotherboardId()
        {
            return
                GetMotherboardPropertyFromWmi("Model")
                + GetMotherboardPropertyFromWmi("Manufacturer")
                + GetMotherboardPropertyFromWmi("Name")
                + GetMotherboardPropertyFromWmi("SerialNumber");
        }

        string GetMotherboardPropertyFromWmi(string property)
        {
            return GetWmiPropertyIdentifier("Win32_BaseBoard", property);
        }

        string GetGpuId()
        {
            return GetGpuPropertyFromWmi("DriverVersion") + GetGpuPropertyFromWmi("Name");
        }

        string GetGpuPropertyFromWmi(string property)
        {
            return GetWmiPropertyIdentifier("Win32_VideoController", property);
        }

        string GetMacId()
        {
            // The third argument filters instances, so only adapters whose IPEnabled property
            // reads True are considered, and the first such adapter with a MACAddress wins.
            return GetWmiPropertyIdentifier("Win32_NetworkAdapterConfiguration", "MACAddress", "IPEnabled");
        }

        string GetWmiPropertyIdentifier(string wmiClass, string wmiProperty)
        {
            return GetWmiPropertyIdentifier(wmiClass, wmiProperty, string.Empty);
        }

        /// <summary>
        /// Any exception, such as an unknown class or a failed WMI query, becomes an empty string,
        /// so one failed query does not stop fingerprint generation.
        /// </summary>
        string GetWmiPropertyIdentifier(string wmiClass, string wmiProperty, string wmiPropertyFilter)
        {
            try
            {
                var managementClass = new ManagementClass(wmiClass);
                return GetFirstWmiPropertyValue(managementClass, wmiProperty, wmiPropertyFilter);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Walks instances in the order WMI returns them and stops at the first whose property is
        /// non-null. With a filter, instances whose filter property does not convert to the string
        /// True are skipped. Errors while reading the property are swallowed and the loop moves on
        /// to the next instance. Returns an empty string when no instance qualifies.
        /// </summary>
        string GetFirstWmiPropertyValue(ManagementClass managementClass, string wmiProperty, string filterProperty)
        {
            var usingFilter = !string.IsNullOrEmpty(filterProperty);
            var propertyValue = string.Empty;
            foreach (ManagementObject managementObject in managementClass.GetInstances())
            {
                if (!usingFilter || managementObject[filterProperty].ToString() == "True")
                    if (propertyValue == string.Empty)
                    {
                        try
                        {
                            object property = managementObject[wmiProperty];
                            if (property != null)
                            {
                                propertyValue = managementObject[wmiProperty].ToString();
                                break;
                            }
                        }
                        catch
                        {
                        }
                    }
            }

            return propertyValue;
        }

        /// <summary>
        /// Sums each character code times its 1-based position, writes the sum in decimal, pads it
        /// with eight zeros and keeps the first eight characters. For "AB": 65×1 + 66×2 = 197,
        /// giving "19700000000" and then "19700000". An empty text gives "00000000".
        /// </summary>
        string Create8CharacterHash(string text)
        {
            string retVal;
            var weightedSum = 0;
            var position = 0;
            foreach (var ch in text)
            {
                position++;
                weightedSum += ch * position;
            }
            retVal = weightedSum.ToString() + "00000000";
            return retVal.Substring(0, 8);
        }

        #endregion

    }
}
