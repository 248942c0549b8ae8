/*
 * Calls the configuration library directly and checks what it reads back from the registry and
 * from files. The constructor resets user settings before each test, so every value starts absent
 * and the fingerprint field starts empty.
 */
using System;
using System.IO;
using IsolatorPP.Configuration;
using Xunit;

namespace BelvoVex.Tests
{
    public class LibraryTests
    {
        public LibraryTests()
        {
            TestSupport.ResetUserSettings();
        }

        [Fact]
        public void LoggingIsSwitchedOnWithAPathAndOffAgain()
        {
            LogState.EnableLog("/tmp/ipp-logs");
            Assert.True(LogState.GetEnabledState());
            Assert.Equal("/tmp/ipp-logs", LogState.GetLogPath());

            // Disabling logging keeps the stored path.
            LogState.DisableLog();
            Assert.False(LogState.GetEnabledState());
            Assert.Equal("/tmp/ipp-logs", LogState.GetLogPath());
        }

        [Fact]
        public void StoredLicenseComesFromTheFileOnlyWhenTheRegistryKeyIsAbsent()
        {
            // Writes the license file as company= and license= lines while the registry holds no
            // license values.
            File.WriteAllLines(UserSettings.GetIppLicenseFilePath(), new[] { "company=Acme", "license=KEY-1" });
            var fromFile = License.GetLicenseData();
            Assert.Equal("Acme", fromFile.Company);
            Assert.Equal("KEY-1", fromFile.Key);

            // Once the registry holds both values they win over the file, which still holds Acme
            // and KEY-1.
            TestSupport.WriteValue(@"Software\Typemock\Ipp", "Company", "Beta");
            TestSupport.WriteValue(@"Software\Typemock\Ipp", "License", "KEY-2");
            var fromRegistry = License.GetLicenseData();
            Assert.Equal("Beta", fromRegistry.Company);
            Assert.Equal("KEY-2", fromRegistry.Key);
        }

        [Fact]
        public void SetLicenseIsReadBackTheFirstTimeAndAgain()
        {
            License.SetLicense("Acme", "KEY-1");
            Assert.Equal("Acme", License.GetLicenseData().Company);
            Assert.Equal("KEY-1", License.GetLicenseData().Key);

            // A second SetLicense must replace the first values, not leave them behind.
            License.SetLicense("Beta", "KEY-2");
            Assert.Equal("Beta", License.GetLicenseData().Company);
            Assert.Equal("KEY-2", License.GetLicenseData().Key);
        }

        [Fact]
        public void TimestampIsTodayAsDayMonthYear()
        {
            UserSettings.WriteTimestamp();
            // The file holds the day, month and year with no separators, as two, two and four
            // digits.
            Assert.Equal(DateTime.Now.ToString("ddMMyyyy"), File.ReadAllText(Path.Combine(TestSupport.IppFolder, "IppSet.dat")));
        }

        [Fact]
        public void CidIsTheStoredValue()
        {
            // Null after the reset, since no Cid value exists.
            Assert.Null(new Cid().Value);
            TestSupport.WriteValue(@"Software\Typemock\Ipp", "Cid", "C-42");
            Assert.Equal("C-42", new Cid().Value);
        }

        [Fact]
        public void FingerprintIsMadeAndStoredWhenNoneIsStored()
        {
            // With no MachineId stored, a new eight-character value is made. It must not be all
            // zeros, and it is saved as MachineId.
            var value = new Fingerprint().Value();
            Assert.Equal(8, value.Length);
            Assert.NotEqual("00000000", value);
            Assert.Equal(value, TestSupport.ReadValue(@"Software\Typemock\Ipp", "MachineId"));
        }

        [Fact]
        public void FingerprintIsTheStoredMachineId()
        {
            // A stored MachineId is returned as it is, not recomputed.
            TestSupport.WriteValue(@"Software\Typemock\Ipp", "MachineId", "12345678");
            Assert.Equal("12345678", new Fingerprint().Value());
        }
    }
}
