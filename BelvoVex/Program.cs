/*
 * Runs the settings tool either as a window or from the command line. With no arguments it shows
 * SendErrorForm; otherwise it parses the arguments once and applies each recognized group in a
 * fixed order: help, check and install pages, logging, license, then debug symbols. Only help
 * stops the run early, so one call can apply several groups. Any exception ends the run with its
 * message on standard error and exit code 1.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BelvoVex.CommandLine;
using IsolatorPP.Configuration;
using TypeMock.Configuration;

namespace BelvoVex
{
    static class Program
    {
        private const string USAGE =
            "Usage: BelvoVex [option ...]   (no option opens the settings window)\n" +
            "  --help                          this text; the only option\n" +
            "  -check                          report a version check; the only option\n" +
            "  -post_install                   report an installation; the only option\n" +
            "  --log_enable 0|1|false|true     switch logging off or on\n" +
            "  --log_path <folder>             log to this folder (switches logging on)\n" +
            "  --company <name> --key <key>    set the license\n" +
            "  --symbol_path <folder>          cache debug symbols in this folder\n" +
            "  --is_use_symbol_server 0|1      use the Microsoft symbol servers (with --symbol_path)";

        /// <summary>
        /// Returns 0 on success and 1 when an option is wrong or its setting is refused.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Empty arguments choose the window, and Main returns 0 only after the form closes.
            if (args.Length == 0)
            {
                Application.Run(new SendErrorForm());
                return 0;
            }

            try
            {
                var parser = new Parser();
                parser.Parse(args);

                // Help is checked before anything else, so it prints usage and returns before any
                // setting is changed.
                if (parser.ValidateHelp())
                {
                    Console.WriteLine(USAGE);
                    return 0;
                }
                if (parser.ValidateCheckArgs()) WebPageOpener.OpenWebPage(UrlGenerator.eGraphApi.Check);
                if (parser.PostInstallArg()) WebPageOpener.OpenWebPage(UrlGenerator.eGraphApi.Install);

                if (parser.ValidateLogArgs())
                {
                    // Without --log_path, logging is switched on at the path LogState.GetLogPath
                    // returns.
                    if (parser.LogEnabled) LogState.EnableLog(parser.LogPath ?? LogState.GetLogPath());
                    else LogState.DisableLog();
                }

                // The same steps as the window's Set License button.
                if (parser.ValidateLicenseArgs())
                {
                    // Validity is checked on the values as given, while the stored values are
                    // trimmed.
                    if (!License.IsLicenseDetailsValid(parser.Company, parser.Key))
                    {
                        Console.Error.WriteLine("License details are not valid. Please enter a valid Isolator++ license.");
                        return 1;
                    }
                    Console.WriteLine(License.SetLicense(parser.Company.Trim(), parser.Key.Trim()));
                    WebPageOpener.OpenWebPage(UrlGenerator.eGraphApi.ConfirmLicense, null, null);
                    UserSettings.WriteTimestamp();
                }

                // The same steps as the Debug Symbols tab's Apply.
                if (parser.LocalSymbolPath.Length > 0)
                {
                    // A missing folder returns 1, but logging and license settings from the same
                    // call have already been applied by then.
                    if (!Directory.Exists(parser.LocalSymbolPath))
                    {
                        Console.Error.WriteLine("Path is not exist.");
                        return 1;
                    }
                    IsolatorRegistryManager.SetValue(IsolatorUsageKeys.LocalSymbolsPath, parser.LocalSymbolPath);
                    // The server flag is stored as the string "1" or "0".
                    IsolatorRegistryManager.SetValue(IsolatorUsageKeys.IsUsingMSSymbolServer, parser.IsUseMicrosoftSymbolServer ? "1" : "0");
                }

                return 0;
            }
            catch (Exception ex)
            {
                // This covers parser errors as well as failures while applying settings.
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}
