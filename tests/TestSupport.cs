/*
 * Shared helpers for the tests: locating the build output and the repository, wiping this
 * program's per-user settings, reading and writing registry values, running the built program and
 * closing message boxes. Test constructors call ResetUserSettings so each test starts from the
 * same empty state. RunProgram and CloseMessageBoxes block until the program or the action
 * finishes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IsolatorPP.Configuration;
using Microsoft.Win32;
using Xunit;

// The tests share the user's registry, files and the web stand-in.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelvoVex.Tests
{
    static class TestSupport
    {
        public static readonly string OutputDir = Path.GetDirectoryName(typeof(TestSupport).Assembly.Location);
        /// <summary>
        /// Four levels above the output folder; for /r/tests/bin/Debug/net48 this gives /r.
        /// </summary>
        public static readonly string RepoRoot = Path.GetFullPath(Path.Combine(OutputDir, "..", "..", "..", ".."));
        public static readonly string IppFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Typemock", "IsolatorPP");

        /// <summary>
        /// Removes this program's settings of the current user: its registry keys, files and INI file.
        /// </summary>
        public static void ResetUserSettings()
        {
            // The false argument makes a missing key tree no error.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Typemock", false);
            File.Delete(UserSettings.GetIppLicenseFilePath());
            File.Delete(Path.Combine(IppFolder, "IppSet.dat"));
            File.Delete(IniFile.IniFilePath);
            // Empties the static sFingerPrint field by reflection so a fingerprint held from an
            // earlier test does not carry into the next one.
            typeof(Fingerprint).GetField("sFingerPrint", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, string.Empty);
        }

        public static string ReadValue(string key, string name)
        {
            using (var registryKey = Registry.CurrentUser.OpenSubKey(key))
            {
                var value = registryKey?.GetValue(name);
                // ToString turns any stored type into text, so a number 1 reads as "1"; a missing
                // key or value gives null.
                return value?.ToString();
            }
        }

        public static void WriteValue(string key, string name, object value)
        {
            // CreateSubKey makes the key and any missing parent keys.
            using (var registryKey = Registry.CurrentUser.CreateSubKey(key))
            {
                registryKey.SetValue(name, value);
            }
        }

        /// <summary>
        /// Runs the built program as a user does and returns its exit code and all it printed.
        /// </summary>
        public static (int ExitCode, string Output) RunProgram(params string[] args)
        {
            // Arguments are joined with single spaces and not quoted, so the program receives one
            // that holds a space as two arguments.
            var startInfo = new ProcessStartInfo("mono", "BelvoVex.exe " + string.Join(" ", args))
            {
                WorkingDirectory = OutputDir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            startInfo.EnvironmentVariables["MONO_LOG_LEVEL"] = "debug";
            startInfo.EnvironmentVariables["MONO_LOG_MASK"] = "io-layer";
            using (var process = Process.Start(startInfo))
            {
                // Standard error is drained in the background while standard output is read, so
                // neither pipe can fill up and stall the program.
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                // Fails the test if the program runs longer than a minute.
                Assert.True(process.WaitForExit(60000));
                return (process.ExitCode, output + error.Result);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name; a wrong name makes GetField return null, and
            // the call then throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Does what may show a message box, closes each box it shows and returns the text of the
        /// last one, or null.
        /// </summary>
        public static string CloseMessageBoxes(Action action)
        {
            string text = null;
            // A Windows Forms timer ticks on the UI thread, so it still fires while a message
            // box's modal loop runs inside the action.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form.GetType().Name != "MessageBoxForm") continue;
                        text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        // Closing the box ends its modal loop, which lets the action go on.
                        form.Close();
                        // Handles only one box per tick, since closing a form changes OpenForms
                        // during the loop; text keeps the last box seen.
                        break;
                    }
                };
                timer.Start();
                action();
            }
            return text;
        }
    }
}
