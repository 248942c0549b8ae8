/*
 * Runs the built program with command-line options and checks its exit code, its printed text and
 * the registry values it leaves. The constructor wipes the user's settings first, so each test
 * starts with no keys, no files and an empty fingerprint field. Accepted options exit with 0, and
 * wrong or refused ones exit with 1. RunProgram waits for each run to finish before the checks.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BelvoVex.Tests
{
    public class CommandLineTests
    {
        /// <summary>
        /// Key holding the logging, license and id values; SYMBOLS_KEY holds the debug-symbol
        /// values.
        /// </summary>
        private const string IPP_KEY = @"Software\Typemock\Ipp";
        private const string SYMBOLS_KEY = @"Software\Typemock\Typemock.Isolator++";

        public CommandLineTests()
        {
            TestSupport.ResetUserSettings();
        }

        [Fact]
        public void WithoutOptionsTheWindowRunsUntilClosed()
        {
            // Output is not redirected here, since nothing is read from it.
            var startInfo = new ProcessStartInfo("mono", "BelvoVex.exe") { WorkingDirectory = TestSupport.OutputDir, UseShellExecute = false };
            using (var process = Process.Start(startInfo))
            {
                // WaitForExit returning false after five seconds means the window is still open;
                // the process is then killed so it does not outlive the test.
                Assert.False(process.WaitForExit(5000));
                process.Kill();
            }
        }

        [Fact]
        public void HelpNamesEveryOption()
        {
            var result = TestSupport.RunProgram("--help");
            Assert.Equal(0, result.ExitCode);
            foreach (var option in new[] { "--help", "-check", "--log_enable", "--log_path", "--company", "--key", "-post_install", "--symbol_path", "--is_use_symbol_server" })
                Assert.Contains(option, result.Output);
        }

        [Fact]
        public void CheckAndPostInstallOpenTheirLifeCyclePages()
        {
            // The reset removed Cid, so cid is empty, and the fingerprint must be exactly eight
            // digits.
            var check = TestSupport.RunProgram("-check");
            Assert.Equal(0, check.ExitCode);
            Assert.Matches("redirect.php\\?fingerprint=\\d{8}&cid=&id=10001", check.Output);

            // The option is spelled in upper case, so it is expected to match without regard to
            // case.
            var postInstall = TestSupport.RunProgram("-POST_INSTALL");
            Assert.Equal(0, postInstall.ExitCode);
            Assert.Contains("&id=10000", postInstall.Output);
        }

        [Fact]
        public void LogOptionsSwitchLoggingOnAtAPathAndOff()
        {
            // --log_path alone also switches logging on, which is stored as the text "1".
            Assert.Equal(0, TestSupport.RunProgram("--log_path", "/tmp/ipp-logs").ExitCode);
            Assert.Equal("1", TestSupport.ReadValue(IPP_KEY, "LogEnabled"));
            Assert.Equal("/tmp/ipp-logs", TestSupport.ReadValue(IPP_KEY, "LogPath"));

            // Turning logging off writes "0"; the path is not checked again here.
            Assert.Equal(0, TestSupport.RunProgram("--log_enable", "false").ExitCode);
            Assert.Equal("0", TestSupport.ReadValue(IPP_KEY, "LogEnabled"));
        }

        [Fact]
        public void LicenseOptionsAreRefusedAndStoreNothing()
        {
            var result = TestSupport.RunProgram("--company", "Acme", "--key", "KEY-1");
            Assert.Equal(1, result.ExitCode);
            Assert.Contains("License details are not valid.", result.Output);
            Assert.Null(TestSupport.ReadValue(IPP_KEY, "Company"));
        }

        [Fact]
        public void SymbolOptionsAreSavedOnlyForAnExistingFolder()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ipp-symbols")).FullName;
            // The symbol-server flag is passed as 0 and comes back as the text "0".
            Assert.Equal(0, TestSupport.RunProgram("--symbol_path", folder, "--is_use_symbol_server", "0").ExitCode);
            Assert.Equal(folder, TestSupport.ReadValue(SYMBOLS_KEY, "LocalSymbolsPath"));
            Assert.Equal("0", TestSupport.ReadValue(SYMBOLS_KEY, "IsUsingMSSymbolServer"));

            // A failing run must leave the path saved by the earlier run in place.
            var missing = TestSupport.RunProgram("--symbol_path", "/no/such/folder");
            Assert.Equal(1, missing.ExitCode);
            Assert.Contains("Path is not exist.", missing.Output);
            Assert.Equal(folder, TestSupport.ReadValue(SYMBOLS_KEY, "LocalSymbolsPath"));
        }

        [Fact]
        public void WrongOptionsAreReportedWithAFailingExitCode()
        {
            // RunProgram joins arguments with spaces into one command line, so a first entry such
            // as "--company Acme" reaches the program as two arguments.
            var cases = new[]
            {
                new[] { "--nope", "Invalid command line argument: --nope" },
                new[] { "--log_path", "No value provided for argument: --log_path" },
                new[] { "--company Acme", "Company and Key parameters are both required" },
                new[] { "--help -check", "--help should be the only option" },
            };
            foreach (var wrong in cases)
            {
                var result = TestSupport.RunProgram(wrong[0]);
                Assert.Equal(1, result.ExitCode);
                Assert.Contains(wrong[1], result.Output);
            }
        }
    }
}
