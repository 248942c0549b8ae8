/*
 * Drives the program's window, SendErrorForm, by reaching its private controls through reflection,
 * and checks what it shows and what it stores. WithWindow shows the form, switches to one named
 * tab and handles pending messages before it hands the form to the test, then disposes it.
 * CloseMessageBoxes closes the message boxes that clicks raise and returns their text. Tests that
 * need a value to survive open a second window and read the value back. The constructor resets
 * user settings, so each test starts with nothing stored.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IsolatorPP.Configuration;
using Xunit;

namespace BelvoVex.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Key for the usage and debug-symbol values.
        /// </summary>
        private const string SYMBOLS_KEY = @"Software\Typemock\Typemock.Isolator++";

        public WindowTests()
        {
            TestSupport.ResetUserSettings();
        }

        /// <summary>
        /// Opens the window at one tab and disposes it without closing it, which would end the
        /// application.
        /// </summary>
        private static void WithWindow(string tabName, Action<SendErrorForm> use)
        {
            using (var form = new SendErrorForm())
            {
                form.Show();
                // Controls are reached by their private field names, so renaming a field breaks
                // these tests.
                var tabs = TestSupport.Field<TabControl>(form, "tabConfigurationTabs");
                tabs.SelectedTab = TestSupport.Field<TabPage>(form, tabName);
                // Handles pending window messages so that showing the form and switching tabs take
                // effect before use runs.
                Application.DoEvents();
                use(form);
            }
        }

        [Fact]
        public void WindowOpensWithTheStoredLicenseAndNoPriorityLabel()
        {
            // Stored before the window opens, so its fields load these values.
            TestSupport.WriteValue(@"Software\Typemock\Ipp", "Company", "Acme");
            TestSupport.WriteValue(@"Software\Typemock\Ipp", "License", "KEY-1");
            WithWindow("tabDetails", form =>
            {
                Assert.Equal("Acme", TestSupport.Field<TextBox>(form, "txtCompanyName").Text);
                Assert.Equal("KEY-1", TestSupport.Field<TextBox>(form, "txtLicenseCode").Text);
                Assert.True(TestSupport.Field<TextBox>(form, "txtCompanyName").Visible);
                Assert.False(TestSupport.Field<Label>(form, "labelPriorityUser").Visible);
            });
        }

        [Fact]
        public void SetLicenseIsRefusedAndStoresNothing()
        {
            WithWindow("tabDetails", form =>
            {
                var setLicense = TestSupport.Field<Button>(form, "btnSetLicense");
                TestSupport.Field<TextBox>(form, "txtCompanyName").Text = "Acme";
                TestSupport.Field<TextBox>(form, "txtLicenseCode").Text = "KEY-1";
                Assert.StartsWith("License details are not valid.", TestSupport.CloseMessageBoxes(setLicense.PerformClick));

                // An empty key is refused with the same message.
                TestSupport.Field<TextBox>(form, "txtLicenseCode").Text = "";
                Assert.StartsWith("License details are not valid.", TestSupport.CloseMessageBoxes(setLicense.PerformClick));

                Assert.False(TestSupport.Field<Label>(form, "lblLicenseSet").Visible);
            });
            // Checked after the window is gone, so nothing was written when it closed either.
            Assert.Null(TestSupport.ReadValue(@"Software\Typemock\Ipp", "Company"));
        }

        [Fact]
        public void RequestLicenseLinkIsInTheLicenseGroupAndRunsItsHandler()
        {
            WithWindow("tabDetails", form =>
            {
                var link = TestSupport.Field<LinkLabel>(form, "linkLabelRequestLicense");
                // The link must sit inside the license group box, not elsewhere on the tab.
                Assert.Contains(link, TestSupport.Field<GroupBox>(form, "grpLicense").Controls.Cast<Control>());
                Assert.True(link.Visible);
                // Finds LinkLabel's private static event key by name; Single throws unless exactly
                // one field matches.
                var eventKey = typeof(LinkLabel).GetFields(BindingFlags.NonPublic | BindingFlags.Static).Single(f => f.Name.Contains("LinkClicked")).GetValue(null);
                var events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(link);
                // The handler attached to LinkClicked must be linkLabelRequestLicense_LinkClicked.
                Assert.Equal("linkLabelRequestLicense_LinkClicked", events[eventKey].Method.Name);
                // Raises LinkClicked for the first link, which runs the handler as a click would.
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            });
        }

        [Fact]
        public void LoggingBoxStoresTheLogStateAndEnablesBrowse()
        {
            WithWindow("tabSettings", form =>
            {
                var log = TestSupport.Field<CheckBox>(form, "cbxLog");
                var browse = TestSupport.Field<Button>(form, "btnLogBrowse");
                // The path is typed before the box is checked, and LogState must report that path.
                TestSupport.Field<TextBox>(form, "txtLogPath").Text = "/tmp/ipp-logs";
                log.Checked = true;
                Assert.True(LogState.GetEnabledState());
                Assert.Equal("/tmp/ipp-logs", LogState.GetLogPath());
                Assert.True(browse.Enabled);

                // Unchecking turns logging off and disables Browse again.
                log.Checked = false;
                Assert.False(LogState.GetEnabledState());
                Assert.False(browse.Enabled);
            });
        }

        [Fact]
        public void AboutTabShowsTheCoreVersion()
        {
            // The expected version is the file version of IsolatorCore.dll in the output folder.
            var version = FileVersionInfo.GetVersionInfo(Path.Combine(TestSupport.OutputDir, "IsolatorCore.dll")).FileVersion;
            WithWindow("tabAbout", form =>
                Assert.EndsWith(" Professional version: " + version, TestSupport.Field<Label>(form, "lblVersion").Text));
        }

        [Fact]
        public void UsageCheckBoxShowsAndSavesTheChoice()
        {
            WithWindow("tabSettings", form =>
            {
                var sendUsage = TestSupport.Field<CheckBox>(form, "checkBoxSendUsage");
                // Checked by default when nothing is stored.
                Assert.True(sendUsage.Checked);
                sendUsage.Checked = false;
                // Unchecking saves "0" at once, without Apply.
                Assert.Equal("0", TestSupport.ReadValue(SYMBOLS_KEY, "SendUsageInformation"));
            });
            // A new window reads the stored "0" and shows the box unchecked.
            WithWindow("tabSettings", form => Assert.False(TestSupport.Field<CheckBox>(form, "checkBoxSendUsage").Checked));
        }

        [Fact]
        public void ApplySavesTheSymbolSettings()
        {
            // Created so the folder exists when Apply checks it.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ipp-symbols")).FullName;
            WithWindow("tabDebugSymbols", form =>
            {
                var apply = TestSupport.Field<Button>(form, "buttonApply");
                // Apply starts disabled until a setting changes.
                Assert.False(apply.Enabled);
                TestSupport.Field<TextBox>(form, "pathToCacheSymbolsDirectory").Text = folder;
                TestSupport.Field<CheckBox>(form, "checkBoxUsingMSS").Checked = false;
                Assert.Equal("Configurations are saved.", TestSupport.CloseMessageBoxes(apply.PerformClick));
                // Saving disables Apply again.
                Assert.False(apply.Enabled);
            });
            // A second window loads the saved folder and the unchecked box.
            WithWindow("tabDebugSymbols", form =>
            {
                Assert.Equal(folder, TestSupport.Field<TextBox>(form, "pathToCacheSymbolsDirectory").Text);
                Assert.False(TestSupport.Field<CheckBox>(form, "checkBoxUsingMSS").Checked);
            });
        }

        [Fact]
        public void ApplyWithAMissingFolderWarnsAndSavesNothing()
        {
            WithWindow("tabDebugSymbols", form =>
            {
                TestSupport.Field<TextBox>(form, "pathToCacheSymbolsDirectory").Text = "/no/such/folder";
                var text = TestSupport.CloseMessageBoxes(TestSupport.Field<Button>(form, "buttonApply").PerformClick);
                Assert.Equal("Path is not exist.", text);
            });
            // A refused Apply leaves both symbol values absent.
            Assert.Null(TestSupport.ReadValue(SYMBOLS_KEY, "LocalSymbolsPath"));
            Assert.Null(TestSupport.ReadValue(SYMBOLS_KEY, "IsUsingMSSymbolServer"));
        }
    }
}
