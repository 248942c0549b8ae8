/*
 * Builds a tabbed settings window and keeps its controls in step with the settings held by
 * LogState, License, UserSettings and IsolatorRegistryManager. The constructor reads every stored
 * value into the controls. InitializeComponent already wires several CheckedChanged handlers, so
 * some of these loads write values back at once, and the order of the Init calls matters. Logging
 * and usage-data choices are saved as soon as they change. The license is saved only after it
 * passes validation on Set License. The symbol-cache path and the symbol-server choice are saved
 * together, and only when Apply is clicked. The Load handler fills the version label from a core
 * DLL found beside the executing assembly, and closing the window exits the application.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IsolatorPP.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Ookii.Dialogs;
using TypeMock.Configuration;

using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;
using TabPage = System.Windows.Forms.TabPage;
using Button = System.Windows.Forms.Button;
using Panel = System.Windows.Forms.Panel;
using License = IsolatorPP.Configuration.License;
using System.ComponentModel;
using BelvoVex.Properties;

namespace BelvoVex
{
    public partial class SendErrorForm : Form
    {
        #region Constructor

        /// <summary>
        /// Loads each stored setting into its control. Some assignments raise designer-wired change
        /// handlers, so each step relies on the ones before it having run.
        /// </summary>
        public SendErrorForm()
        {
            // This must come first. Every later step touches controls created here, and the
            // handlers wired here are what make the later Checked assignments write back.
            InitializeComponent();
            InitLogState();
            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one.
            string strPlatform = IntPtr.Size == 4 ? "32 bit" : "64 bit";
            // This runs after InitLogState, which may already have enabled logging through
            // cbxLog_CheckedChanged.
            Log.WriteLog("process runs in {0}", strPlatform);
            InitLicenseState();
            // This must run after InitLicenseState, because it appends txtCompanyName.Text to the
            // label.
            InitPriorityUserState();
            // Setting Checked to true fires checkBoxSendUsage_CheckedChanged, which writes "1"
            // back to the registry during construction.
            InitSendUsageState();


            // The default folder is created up front so that the fallback path passes the
            // Directory.Exists check in buttonApply_Click. For example, "%temp%\SymbolCache"
            // expands to "<user temp folder>\SymbolCache".
            string symbolsPath = Environment.ExpandEnvironmentVariables(TYPICAL_SYMBOL_CACHE_PATH);
            if (!Directory.Exists(symbolsPath))
            {
                // CreateDirectory also creates any missing parent folders, and it succeeds without
                // error if the folder already exists.
                Directory.CreateDirectory(symbolsPath);
            }

            // Null and empty are treated the same here. Either one means no path was ever saved.
            string value = IsolatorRegistryManager.GetValue(IsolatorUsageKeys.LocalSymbolsPath);
            // A non-empty registry value wins over the default folder.
            pathToCacheSymbolsDirectory.Text = (!string.IsNullOrEmpty(value))? value : symbolsPath;

            string valIsUsingMSS = IsolatorRegistryManager.GetValue(IsolatorUsageKeys.IsUsingMSSymbolServer);
            // As with usage data, a missing value or "1" means the Microsoft symbol servers are
            // used, and anything else means they are not.
            checkBoxUsingMSS.Checked = string.IsNullOrEmpty(valIsUsingMSS) || valIsUsingMSS == "1";

            // These handlers are attached only after the saved values are loaded, so filling the
            // fields does not enable Apply. The designer does not wire them.
            pathToCacheSymbolsDirectory.TextChanged += new EventHandler(pathToCacheSymbolsDirectory_TextChanged);
            checkBoxUsingMSS.CheckedChanged += new EventHandler(checkBoxUsingMSS_CheckedChanged);

        }

        /// <summary>
        /// The enterprise label and the email-support link are always shown or hidden together.
        /// Both depend on a single IsPriorityUser call.
        /// </summary>
        private void InitPriorityUserState()
        {
            if (IsPriorityUser())
            {
                labelPriorityUser.Visible = true;
                // The company name is appended to the designer text "Enterprise user registered
                // to: ".
                labelPriorityUser.Text += txtCompanyName.Text;
                labelEmailSupport.Visible = true;
            }
            else
            {
                // The designer leaves labelPriorityUser visible, so it has to be hidden explicitly
                // here. labelEmailSupport is already hidden by the designer.
                labelPriorityUser.Visible = false;
                labelEmailSupport.Visible = false;
            }
        }

        /// <summary>
        /// Fills the license boxes from the stored license data. btnSetLicense_Click later reads
        /// its input from these same boxes.
        /// </summary>
        private void InitLicenseState()
        {
            // The stored data is read once here. IsPriorityUser asks License separately for the
            // license type.
            LicenseData license = License.GetLicenseData();
            Log.WriteLog("Found license: Email: {0}", license.Company);
            txtCompanyName.Text = license.Company;
            txtLicenseCode.Text = license.Key;
        }

        private void InitSendUsageState()
        {
            string val = IsolatorRegistryManager.GetValue(IsolatorUsageKeys.SendUsageInformation);

            // A missing value counts as opted in. Any value other than "1" counts as opted out.
            if (string.IsNullOrEmpty(val) || val == "1")
            {
                checkBoxSendUsage.Checked = true;
            }
            else
            {
                // The designer default is unchecked, so this assignment usually changes nothing
                // and raises no CheckedChanged. A stored opt-out value is left as it is, while the
                // true branch rewrites "1".
                checkBoxSendUsage.Checked = false;
            }
        }

        private void InitLogState()
        {
            bool enabled = LogState.GetEnabledState();
            string path = LogState.GetLogPath();
            // The path is set before the checkbox. Checking it fires cbxLog_CheckedChanged, which
            // calls LogState.EnableLog with whatever txtLogPath holds at that moment.
            txtLogPath.Text = path;
            cbxLog.Checked = enabled;
            // This is set directly because when enabled is false, no CheckedChanged fires. Without
            // this line the button would keep its designer default of enabled.
            btnLogBrowse.Enabled = enabled;
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// Any failure to launch the URL is ignored, so a missing handler cannot bring down the
        /// window.
        /// </summary>
        private void Browse(string url)
        {
            try
            {
                // Process.Start passes a URL or mailto address to the shell, which opens it with
                // the registered handler.
                Process.Start(url);
            }
            catch (System.Exception)
            {
            }
        }


        private void lblOnlineDocs_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WebPageOpener.Browse("https://www.vendor.example/docs/?book=Ipp&page=introduction.htm");
        }

        private void lblContactSales_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WebPageOpener.Browse("mailto:sales@vendor.example");
        }

        private void SendErrorForm_Load(object sender, EventArgs e)
        {
            // The version is read when the form loads. If no core DLL is found, the label becomes
            // empty.
            lblVersion.Text = GetVersionString();
        }

        /// <summary>
        /// Get version string. If not able to get the version it will return an empty string
        /// </summary>
        /// <returns></returns>
        private string GetVersionString()
        {
            string versionString = string.Empty;
            try
            {
                // The folder holding the executing assembly is the root for both DLL searches
                // below.
                string strLocation = Assembly.GetExecutingAssembly().Location;
                string basePath = Path.GetDirectoryName(strLocation);
                // The release DLL is preferred, and the debug DLL is tried only when it is absent.
                // Each lookup checks the "bin" subfolder before the base folder.
                string strPathToCore = GetIsolatorCorePathRelease(basePath);


                if (strPathToCore != string.Empty)
                {
                    versionString = "Isolator++ Professional version: ";
                }
                else
                {
                    strPathToCore = GetIsolatorCorePathDebug(basePath);
                    // The prefix is set only when a core DLL was found.
                    versionString = strPathToCore == string.Empty ? string.Empty : "Isolator++ Professional version: ";
                }

                // If neither DLL exists, the path is empty and GetVersionInfo throws. The catch
                // then returns an empty string.
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(strPathToCore);
                versionString += versionInfo.FileVersion.Replace(',', '.');
            }
            catch (Exception)
            {
                return string.Empty;
            }

            return versionString;
        }

        /// <summary>
        /// gets the path to IsolatorCored.dll inside the given basepath
        /// </summary>
        /// <param name="basePath">The base path.</param>
        /// <returns></returns>
        private string GetIsolatorCorePathDebug(string basePath)
        {
            string strPathToCore = Path.Combine(basePath, "bin");

            strPathToCore = Path.Combine(strPathToCore, "IsolatorCored.dll");

            if (File.Exists(strPathToCore))
            {
                return strPathToCore;
            }

            strPathToCore = Path.Combine(basePath, "IsolatorCored.dll");

            if (File.Exists(strPathToCore))
            {
                return strPathToCore;
            }


            // An empty string, never null, means not found. GetVersionString compares the result
            // against string.Empty.
            return string.Empty;
        }

        /// <summary>
        /// gets the path to IsolatorCore.dll inside the given basepath
        /// </summary>
        /// <param name="basePath">The base path.</param>
        /// <returns></returns>
        private string GetIsolatorCorePathRelease(string basePath)
        {
            string strPathToCore = Path.Combine(basePath, "bin");

            strPathToCore = Path.Combine(strPathToCore, "IsolatorCore.dll");

            if (File.Exists(strPathToCore))
            {
                return strPathToCore;
            }

            strPathToCore = Path.Combine(basePath, "IsolatorCore.dll");

            if (File.Exists(strPathToCore))
            {
                return strPathToCore;
            }

            // Same search order as the debug lookup: the "bin" subfolder first, then the base
            // folder, then an empty string.
            return string.Empty;
        }

        #endregion Events

        private void cbxLog_CheckedChanged(object sender, EventArgs e)
        {
            // The log path box is disabled in the designer, so Browse is the only way to change
            // the path. Browse stays available only while logging is on.
            btnLogBrowse.Enabled = cbxLog.Checked;
            if (cbxLog.Checked)
            {
                // Unchecking calls DisableLog without a path, so the box keeps its path and the
                // next enable reuses it.
                LogState.EnableLog(txtLogPath.Text);
            }
            else
            {
                LogState.DisableLog();
            }
        }

        private void btnLogBrowse_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current log folder, and on OK the chosen folder takes over.
            folderBrowserDialog.SelectedPath = txtLogPath.Text;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                txtLogPath.Text = folderBrowserDialog.SelectedPath;
                // Picking a folder immediately re-enables logging at the new path.
                LogState.EnableLog(txtLogPath.Text);
            }
        }

        private void btnSetLicense_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation failures hide the success label and stop here. The license is stored
                // only after validation passes.
                if (!License.IsLicenseDetailsValid(txtCompanyName.Text, txtLicenseCode.Text))
                {
                    lblLicenseSet.Visible = false;
                    MessageBox.Show(this, "License details are not valid. Please enter a valid Isolator++ license.",
                                    "Isolator++ message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                else
                {
                    lblLicenseSet.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception from validation is shown with its message, and nothing is stored.
                MessageBox.Show(this, "Error Validating Licenese. " + ex.Message, "Isolator++ message",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            Cursor oldCursor = Cursor.Current;
            // The wait cursor covers storing the license and opening the confirmation page.
            Cursor.Current = Cursors.WaitCursor;
            Log.WriteLog("Set license button. Company {0}", txtCompanyName.Text);
            // The stored values are trimmed of surrounding spaces. The validation call above
            // received the text exactly as typed.
            License.SetLicense(txtCompanyName.Text.Trim(), txtLicenseCode.Text.Trim());

            WebPageOpener.OpenWebPage(UrlGenerator.eGraphApi.ConfirmLicense, null, null);

            UserSettings.WriteTimestamp();

            Cursor.Current = oldCursor;
        }

        /// <summary>
        /// Has no body. The company box is read only when Set License is clicked.
        /// </summary>
        private void txtCompanyName_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Has no body. The license box is read only when Set License is clicked.
        /// </summary>
        private void txtLicenseCode_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Called when user clicks the request license link.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelRequestLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Browse("http://www.vendor.example/proxy/redirect.php?id=17500");
        }

        private void checkBoxSendUsage_CheckedChanged(object sender, EventArgs e)
        {
            // Saved immediately as "1" or "0", the same values InitSendUsageState reads.
            IsolatorRegistryManager.SetValue(IsolatorUsageKeys.SendUsageInformation, checkBoxSendUsage.Checked ? "1" : "0");
        }

        private void labelCommunity_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WebPageOpener.Browse(UrlGenerator.Generate(UrlGenerator.eWebPage.CommunityForum));
        }

        private void labelEmailSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WebPageOpener.Browse("mailto:support@vendor.example");
        }

        private bool IsPriorityUser()
        {
            bool isIsolatorPriorityUser = false;

            // Only an Enterprise license counts as a priority user.
            if (License.GetLicenseType() == LicenseType.Enterprise)
            {
                isIsolatorPriorityUser = true;
            }

            return isIsolatorPriorityUser;
        }

        internal const string IPP_DS_REG_KEY = @"Software\Typemock\Typemock.Isolator++";
        private const string LOCAL_SYMBOLS_PATH = "LocalSymbolsPath";
        private const string IS_USING_MICROSOFT_SYMBOL_SERVER = "IsUsingMSSymbolServer";
        /// <summary>
        /// The constructor expands this with Environment.ExpandEnvironmentVariables, so %temp%
        /// resolves from the process environment at run time.
        /// </summary>
        private const string TYPICAL_SYMBOL_CACHE_PATH = @"%temp%\SymbolCache";
        /// <summary>
        /// Dispose releases this only when it is non-null. InitializeComponent as shown never
        /// assigns it, so it stays null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The log-folder and symbol-cache buttons share this single dialog. Each sets SelectedPath
        /// before showing it, so one use does not carry its folder over to the other.
        /// </summary>
        private VistaFolderBrowserDialog folderBrowserDialog;
        private GroupBox grpLicense;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label lblVersion;
        private LinkLabel lblContactSales;
        private LinkLabel lblOnlineDocs;
        private Panel panel1;
        private TabControl tabConfigurationTabs;
        private TabPage tabAbout;
        private TabPage tabDetails;
        private TextBox txtCompanyName;
        private TextBox txtLicenseCode;
        private TabPage tabSupport;
        private LinkLabel labelCommunity;
        private LinkLabel labelEmailSupport;
        private TabPage tabSettings;
        private CheckBox checkBoxSendUsage;
        private GroupBox grpLogging;
        private CheckBox cbxLog;
        private Label lblLogPath;
        private TextBox txtLogPath;
        private Button btnLogBrowse;
        private Label lblContactSupport;
        private Label labelPriorityUser;
        private Button btnSetLicense;
        private Label lblLicenseSet;
        private LinkLabel linkLabelRequestLicense;
        private TabPage tabDebugSymbols;
        private Button buttonBrowseLocalCache;
        private CheckBox checkBoxUsingMSS;
        private Button buttonApply;
        private Label label3;
        private TextBox pathToCacheSymbolsDirectory;




        void SendErrorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing this window ends the whole application.
            Application.Exit();
        }

        private void buttonBrowseLocalCache_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current cache path.
            folderBrowserDialog.SelectedPath = pathToCacheSymbolsDirectory.Text;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // The text changes only when the chosen folder differs from the current one. When
                // it does, TextChanged fires and enables Apply.
                pathToCacheSymbolsDirectory.Text = folderBrowserDialog.SelectedPath;
            }
        }

         private void buttonApply_Click(object sender, EventArgs e)
         {

             // Neither registry value is written unless the folder exists.
             if (!Directory.Exists(pathToCacheSymbolsDirectory.Text))
             {
                 MessageBox.Show("Path is not exist.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                 return;
             }

             // The path is saved exactly as typed, without expanding variables. Directory.Exists
             // above checked this same text.
             IsolatorRegistryManager.SetValue(IsolatorUsageKeys.LocalSymbolsPath, pathToCacheSymbolsDirectory.Text);

             IsolatorRegistryManager.SetValue(IsolatorUsageKeys.IsUsingMSSymbolServer, checkBoxUsingMSS.Checked?"1":"0");

             // Apply stays disabled until the path or the checkbox changes again.
             buttonApply.Enabled = false;

             MessageBox.Show("Configurations are saved.", "Notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
         }

        
        private void checkBoxUsingMSS_CheckedChanged(object sender, EventArgs e)
        {
            // Any change to the symbol settings must be applied explicitly before it is saved.
            buttonApply.Enabled = true;
        }

        /// <summary>
        /// This fires on every edit, so Apply becomes enabled even if the text is typed back to the
        /// saved value.
        /// </summary>
        private void pathToCacheSymbolsDirectory_TextChanged(object sender, EventArgs e)
        {
            buttonApply.Enabled = true;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SendErrorForm));
            this.tabConfigurationTabs = new System.Windows.Forms.TabControl();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.checkBoxSendUsage = new System.Windows.Forms.CheckBox();
            this.grpLogging = new System.Windows.Forms.GroupBox();
            this.cbxLog = new System.Windows.Forms.CheckBox();
            this.lblLogPath = new System.Windows.Forms.Label();
            this.txtLogPath = new System.Windows.Forms.TextBox();
            this.btnLogBrowse = new System.Windows.Forms.Button();
            this.tabDetails = new System.Windows.Forms.TabPage();
            this.grpLicense = new System.Windows.Forms.GroupBox();
            this.lblLicenseSet = new System.Windows.Forms.Label();
            this.linkLabelRequestLicense = new System.Windows.Forms.LinkLabel();
            this.btnSetLicense = new System.Windows.Forms.Button();
            this.labelPriorityUser = new System.Windows.Forms.Label();
            this.txtLicenseCode = new System.Windows.Forms.TextBox();
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tabSupport = new System.Windows.Forms.TabPage();
            this.lblContactSupport = new System.Windows.Forms.Label();
            this.labelEmailSupport = new System.Windows.Forms.LinkLabel();
            this.labelCommunity = new System.Windows.Forms.LinkLabel();
            this.tabDebugSymbols = new System.Windows.Forms.TabPage();
            this.buttonApply = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.pathToCacheSymbolsDirectory = new System.Windows.Forms.TextBox();
            this.buttonBrowseLocalCache = new System.Windows.Forms.Button();
            this.checkBoxUsingMSS = new System.Windows.Forms.CheckBox();
            this.tabAbout = new System.Windows.Forms.TabPage();
            this.lblVersion = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblContactSales = new System.Windows.Forms.LinkLabel();
            this.lblOnlineDocs = new System.Windows.Forms.LinkLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new Ookii.Dialogs.VistaFolderBrowserDialog();
            this.tabConfigurationTabs.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.grpLogging.SuspendLayout();
            this.tabDetails.SuspendLayout();
            this.grpLicense.SuspendLayout();
            this.tabSupport.SuspendLayout();
            this.tabDebugSymbols.SuspendLayout();
            this.tabAbout.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabConfigurationTabs
            // 
            this.tabConfigurationTabs.Controls.Add(this.tabSettings);
            this.tabConfigurationTabs.Controls.Add(this.tabDetails);
            this.tabConfigurationTabs.Controls.Add(this.tabDebugSymbols);
            this.tabConfigurationTabs.Controls.Add(this.tabSupport);
            this.tabConfigurationTabs.Controls.Add(this.tabAbout);
            this.tabConfigurationTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabConfigurationTabs.Location = new System.Drawing.Point(0, 0);
            this.tabConfigurationTabs.Name = "tabConfigurationTabs";
            this.tabConfigurationTabs.SelectedIndex = 0;
            this.tabConfigurationTabs.Size = new System.Drawing.Size(474, 497);
            this.tabConfigurationTabs.TabIndex = 0;
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.checkBoxSendUsage);
            this.tabSettings.Controls.Add(this.grpLogging);
            this.tabSettings.Location = new System.Drawing.Point(4, 22);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabSettings.Size = new System.Drawing.Size(466, 471);
            this.tabSettings.TabIndex = 5;
            this.tabSettings.Text = "Settings";
            this.tabSettings.UseVisualStyleBackColor = true;
            // 
            // checkBoxSendUsage
            // 
            this.checkBoxSendUsage.Location = new System.Drawing.Point(6, 119);
            this.checkBoxSendUsage.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.checkBoxSendUsage.Name = "checkBoxSendUsage";
            this.checkBoxSendUsage.Size = new System.Drawing.Size(444, 24);
            this.checkBoxSendUsage.TabIndex = 44;
            this.checkBoxSendUsage.Text = "I\'d like to improve Typemock Isolator by sending minimal usage data. ";
            this.checkBoxSendUsage.UseVisualStyleBackColor = true;
            this.checkBoxSendUsage.CheckedChanged += new System.EventHandler(this.checkBoxSendUsage_CheckedChanged);
            // 
            // grpLogging
            // 
            this.grpLogging.Controls.Add(this.cbxLog);
            this.grpLogging.Controls.Add(this.lblLogPath);
            this.grpLogging.Controls.Add(this.txtLogPath);
            this.grpLogging.Controls.Add(this.btnLogBrowse);
            this.grpLogging.Location = new System.Drawing.Point(6, 6);
            this.grpLogging.Name = "grpLogging";
            this.grpLogging.Size = new System.Drawing.Size(449, 100);
            this.grpLogging.TabIndex = 43;
            this.grpLogging.TabStop = false;
            this.grpLogging.Text = "Logging";
            // 
            // cbxLog
            // 
            this.cbxLog.AutoSize = true;
            this.cbxLog.Location = new System.Drawing.Point(6, 19);
            this.cbxLog.Name = "cbxLog";
            this.cbxLog.Size = new System.Drawing.Size(96, 17);
            this.cbxLog.TabIndex = 0;
            this.cbxLog.Text = "Enable logging";
            this.cbxLog.UseVisualStyleBackColor = true;
            this.cbxLog.CheckedChanged += new System.EventHandler(this.cbxLog_CheckedChanged);
            // 
            // lblLogPath
            // 
            this.lblLogPath.AutoSize = true;
            this.lblLogPath.Location = new System.Drawing.Point(6, 57);
            this.lblLogPath.Name = "lblLogPath";
            this.lblLogPath.Size = new System.Drawing.Size(68, 13);
            this.lblLogPath.TabIndex = 2;
            this.lblLogPath.Text = "Log file path:";
            // 
            // txtLogPath
            // 
            this.txtLogPath.Enabled = false;
            this.txtLogPath.Location = new System.Drawing.Point(94, 54);
            this.txtLogPath.Name = "txtLogPath";
            this.txtLogPath.Size = new System.Drawing.Size(268, 20);
            this.txtLogPath.TabIndex = 1;
            // 
            // btnLogBrowse
            // 
            this.btnLogBrowse.Location = new System.Drawing.Point(368, 52);
            this.btnLogBrowse.Name = "btnLogBrowse";
            this.btnLogBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnLogBrowse.TabIndex = 3;
            this.btnLogBrowse.Text = "Browse...";
            this.btnLogBrowse.UseVisualStyleBackColor = true;
            this.btnLogBrowse.Click += new System.EventHandler(this.btnLogBrowse_Click);
            // 
            // tabDetails
            // 
            this.tabDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabDetails.Controls.Add(this.grpLicense);
            this.tabDetails.Location = new System.Drawing.Point(4, 22);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.Size = new System.Drawing.Size(466, 471);
            this.tabDetails.TabIndex = 3;
            this.tabDetails.Text = "License";
            this.tabDetails.UseVisualStyleBackColor = true;
            // 
            // grpLicense
            // 
            this.grpLicense.Controls.Add(this.lblLicenseSet);
            this.grpLicense.Controls.Add(this.linkLabelRequestLicense);
            this.grpLicense.Controls.Add(this.btnSetLicense);
            this.grpLicense.Controls.Add(this.labelPriorityUser);
            this.grpLicense.Controls.Add(this.txtLicenseCode);
            this.grpLicense.Controls.Add(this.txtCompanyName);
            this.grpLicense.Controls.Add(this.label8);
            this.grpLicense.Controls.Add(this.label7);
            this.grpLicense.Location = new System.Drawing.Point(8, 12);
            this.grpLicense.Name = "grpLicense";
            this.grpLicense.Size = new System.Drawing.Size(449, 181);
            this.grpLicense.TabIndex = 4;
            this.grpLicense.TabStop = false;
            this.grpLicense.Text = "License details";
            // 
            // lblLicenseSet
            // 
            this.lblLicenseSet.AutoSize = true;
            this.lblLicenseSet.Location = new System.Drawing.Point(7, 121);
            this.lblLicenseSet.Name = "lblLicenseSet";
            this.lblLicenseSet.Size = new System.Drawing.Size(178, 13);
            this.lblLicenseSet.TabIndex = 6;
            this.lblLicenseSet.Text = "License Has Been Successfully Set!";
            this.lblLicenseSet.Visible = false;
            // 
            // linkLabelRequestLicense
            // 
            this.linkLabelRequestLicense.AutoSize = true;
            this.linkLabelRequestLicense.Location = new System.Drawing.Point(200, 121);
            this.linkLabelRequestLicense.Name = "linkLabelRequestLicense";
            this.linkLabelRequestLicense.Size = new System.Drawing.Size(92, 13);
            this.linkLabelRequestLicense.TabIndex = 7;
            this.linkLabelRequestLicense.TabStop = true;
            this.linkLabelRequestLicense.Text = "Request a license";
            this.linkLabelRequestLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRequestLicense_LinkClicked);
            // 
            // btnSetLicense
            // 
            this.btnSetLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetLicense.Location = new System.Drawing.Point(351, 115);
            this.btnSetLicense.Name = "btnSetLicense";
            this.btnSetLicense.Size = new System.Drawing.Size(92, 23);
            this.btnSetLicense.TabIndex = 5;
            this.btnSetLicense.Text = "Set License";
            this.btnSetLicense.UseVisualStyleBackColor = true;
            this.btnSetLicense.Click += new System.EventHandler(this.btnSetLicense_Click);
            // 
            // labelPriorityUser
            // 
            this.labelPriorityUser.AutoSize = true;
            this.labelPriorityUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPriorityUser.Location = new System.Drawing.Point(7, 154);
            this.labelPriorityUser.Name = "labelPriorityUser";
            this.labelPriorityUser.Size = new System.Drawing.Size(167, 15);
            this.labelPriorityUser.TabIndex = 4;
            this.labelPriorityUser.Text = "Enterprise user registered to: ";
            // 
            // txtLicenseCode
            // 
            this.txtLicenseCode.Location = new System.Drawing.Point(96, 75);
            this.txtLicenseCode.Name = "txtLicenseCode";
            this.txtLicenseCode.Size = new System.Drawing.Size(347, 20);
            this.txtLicenseCode.TabIndex = 3;
            this.txtLicenseCode.TextChanged += new System.EventHandler(this.txtLicenseCode_TextChanged);
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Location = new System.Drawing.Point(96, 29);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(347, 20);
            this.txtCompanyName.TabIndex = 2;
            this.txtCompanyName.TextChanged += new System.EventHandler(this.txtCompanyName_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(67, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "License key:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 32);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(38, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Email :";
            // 
            // tabSupport
            // 
            this.tabSupport.BackgroundImage = Resources.ippHeader;
            this.tabSupport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabSupport.Controls.Add(this.lblContactSupport);
            this.tabSupport.Controls.Add(this.labelEmailSupport);
            this.tabSupport.Controls.Add(this.labelCommunity);
            this.tabSupport.Location = new System.Drawing.Point(4, 22);
            this.tabSupport.Name = "tabSupport";
            this.tabSupport.Padding = new System.Windows.Forms.Padding(3);
            this.tabSupport.Size = new System.Drawing.Size(466, 471);
            this.tabSupport.TabIndex = 4;
            this.tabSupport.Text = "Support";
            this.tabSupport.UseVisualStyleBackColor = true;
            // 
            // lblContactSupport
            // 
            this.lblContactSupport.AutoSize = true;
            this.lblContactSupport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactSupport.Location = new System.Drawing.Point(206, 39);
            this.lblContactSupport.Name = "lblContactSupport";
            this.lblContactSupport.Size = new System.Drawing.Size(103, 16);
            this.lblContactSupport.TabIndex = 12;
            this.lblContactSupport.Text = "Contact Support";
            // 
            // labelEmailSupport
            // 
            this.labelEmailSupport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEmailSupport.AutoSize = true;
            this.labelEmailSupport.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelEmailSupport.Location = new System.Drawing.Point(8, 182);
            this.labelEmailSupport.Name = "labelEmailSupport";
            this.labelEmailSupport.Size = new System.Drawing.Size(141, 19);
            this.labelEmailSupport.TabIndex = 11;
            this.labelEmailSupport.TabStop = true;
            this.labelEmailSupport.Text = "Email Dev Support";
            this.labelEmailSupport.Visible = false;
            this.labelEmailSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelEmailSupport_LinkClicked);
            // 
            // labelCommunity
            // 
            this.labelCommunity.AutoSize = true;
            this.labelCommunity.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCommunity.Location = new System.Drawing.Point(8, 152);
            this.labelCommunity.Name = "labelCommunity";
            this.labelCommunity.Size = new System.Drawing.Size(182, 20);
            this.labelCommunity.TabIndex = 0;
            this.labelCommunity.TabStop = true;
            this.labelCommunity.Text = "Typemock Community";
            this.labelCommunity.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelCommunity_LinkClicked);
            // 
            // tabDebugSymbols
            // 
            this.tabDebugSymbols.BackgroundImage = Resources.ippHeader;
            this.tabDebugSymbols.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabDebugSymbols.Controls.Add(this.buttonApply);
            this.tabDebugSymbols.Controls.Add(this.label3);
            this.tabDebugSymbols.Controls.Add(this.pathToCacheSymbolsDirectory);
            this.tabDebugSymbols.Controls.Add(this.buttonBrowseLocalCache);
            this.tabDebugSymbols.Controls.Add(this.checkBoxUsingMSS);
            this.tabDebugSymbols.Location = new System.Drawing.Point(4, 22);
            this.tabDebugSymbols.Name = "tabDebugSymbols";
            this.tabDebugSymbols.Padding = new System.Windows.Forms.Padding(3);
            this.tabDebugSymbols.Size = new System.Drawing.Size(466, 472);
            this.tabDebugSymbols.TabIndex = 4;
            this.tabDebugSymbols.Text = "Debug Symbols";
            this.tabDebugSymbols.UseVisualStyleBackColor = true;
            // 
            // buttonApply
            // 
            this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonApply.Enabled = false;
            this.buttonApply.Location = new System.Drawing.Point(361, 300);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(97, 23);
            this.buttonApply.TabIndex = 3;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 222);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(151, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Cache symbols in this directory";
            // 
            // pathToCacheSymbolsDirectory
            // 
            this.pathToCacheSymbolsDirectory.Location = new System.Drawing.Point(18, 241);
            this.pathToCacheSymbolsDirectory.Name = "pathToCacheSymbolsDirectory";
            this.pathToCacheSymbolsDirectory.Size = new System.Drawing.Size(324, 20);
            this.pathToCacheSymbolsDirectory.TabIndex = 1;
            // 
            // buttonBrowseLocalCache
            // 
            this.buttonBrowseLocalCache.Location = new System.Drawing.Point(361, 241);
            this.buttonBrowseLocalCache.Name = "buttonBrowseLocalCache";
            this.buttonBrowseLocalCache.Size = new System.Drawing.Size(97, 23);
            this.buttonBrowseLocalCache.TabIndex = 2;
            this.buttonBrowseLocalCache.Text = "Browse...";
            this.buttonBrowseLocalCache.UseVisualStyleBackColor = true;
            this.buttonBrowseLocalCache.Click += new System.EventHandler(this.buttonBrowseLocalCache_Click);
            // 
            // checkBoxUsingMSS
            // 
            this.checkBoxUsingMSS.AutoSize = true;
            this.checkBoxUsingMSS.Location = new System.Drawing.Point(18, 184);
            this.checkBoxUsingMSS.Name = "checkBoxUsingMSS";
            this.checkBoxUsingMSS.Size = new System.Drawing.Size(167, 17);
            this.checkBoxUsingMSS.TabIndex = 0;
            this.checkBoxUsingMSS.Text = "Use Microsoft Symbol Servers";
            this.checkBoxUsingMSS.UseVisualStyleBackColor = true;
            // 
            // tabAbout
            // 
            this.tabAbout.BackgroundImage = Resources.ippHeader;
            this.tabAbout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabAbout.Controls.Add(this.lblVersion);
            this.tabAbout.Controls.Add(this.panel1);
            this.tabAbout.Location = new System.Drawing.Point(4, 22);
            this.tabAbout.Name = "tabAbout";
            this.tabAbout.Size = new System.Drawing.Size(466, 471);
            this.tabAbout.TabIndex = 2;
            this.tabAbout.Text = "About";
            this.tabAbout.UseVisualStyleBackColor = true;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(42, 199);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(45, 13);
            this.lblVersion.TabIndex = 15;
            this.lblVersion.Text = "Version ";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblContactSales);
            this.panel1.Controls.Add(this.lblOnlineDocs);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Location = new System.Drawing.Point(8, 260);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(450, 114);
            this.panel1.TabIndex = 11;
            // 
            // lblContactSales
            // 
            this.lblContactSales.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblContactSales.AutoSize = true;
            this.lblContactSales.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblContactSales.Location = new System.Drawing.Point(273, 62);
            this.lblContactSales.Name = "lblContactSales";
            this.lblContactSales.Size = new System.Drawing.Size(89, 19);
            this.lblContactSales.TabIndex = 10;
            this.lblContactSales.TabStop = true;
            this.lblContactSales.Text = "Email Sales";
            this.lblContactSales.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblContactSales_LinkClicked_1);
            // 
            // lblOnlineDocs
            // 
            this.lblOnlineDocs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOnlineDocs.AutoSize = true;
            this.lblOnlineDocs.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblOnlineDocs.Location = new System.Drawing.Point(273, 33);
            this.lblOnlineDocs.Name = "lblOnlineDocs";
            this.lblOnlineDocs.Size = new System.Drawing.Size(167, 19);
            this.lblOnlineDocs.TabIndex = 11;
            this.lblOnlineDocs.TabStop = true;
            this.lblOnlineDocs.Text = "Online Documentation";
            this.lblOnlineDocs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblOnlineDocs_LinkClicked_1);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(32, 34);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(175, 23);
            this.label6.TabIndex = 9;
            this.label6.Text = "Other Resources:";
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // SendErrorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(474, 497);
            this.Controls.Add(this.tabConfigurationTabs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(490, 536);
            this.Name = "SendErrorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Isolator++ Professional Settings";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SendErrorForm_FormClosed);
            this.Load += new System.EventHandler(this.SendErrorForm_Load);
            this.tabConfigurationTabs.ResumeLayout(false);
            this.tabSettings.ResumeLayout(false);
            this.grpLogging.ResumeLayout(false);
            this.grpLogging.PerformLayout();
            this.tabDetails.ResumeLayout(false);
            this.grpLicense.ResumeLayout(false);
            this.grpLicense.PerformLayout();
            this.tabSupport.ResumeLayout(false);
            this.tabSupport.PerformLayout();
            this.tabDebugSymbols.ResumeLayout(false);
            this.tabDebugSymbols.PerformLayout();
            this.tabAbout.ResumeLayout(false);
            this.tabAbout.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
