/*
 * The main MDI window reads its command-line arguments and picks one of three startups: normal,
 * debug or offline. Normal startup parses the arguments, builds a MelderiaNetConnMgr and wires its
 * events, then starts it from Main_Shown. Debug startup waits for a ConDebugLauncher to supply the
 * arguments and then starts the manager itself. The manager's events are passed back to the UI
 * thread with BeginInvoke before the site dashboard loads or the selected connection is handled. A
 * selection change sets the application type to XRI or XRC from the connection's device, and the
 * XRI menu is shown or hidden to match.
 */
using CPFormsControlsLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SytaDor.Connections;
using SytaDor.Features.Disconnected;
using SytaDor.Util;
using SytaDor.Failover;
using System.IO;
using SollaTra.XRI.Config;
using ComEnum = SytaDor.Util.ComEnum;

namespace SollaTra
{
    public partial class Main : Form, IMainFrm
    {
        #region Main Constants

        /// <summary>
        /// The constructor reads args[7] only after checking this count, because with 8 arguments
        /// index 7 is the last valid index.
        /// </summary>
        private const int SURPORT_ADVANCED_MELDERIA_ARGS_MIN_LEN = 8;
        /// <summary>
        /// The constructor upper-cases args[7] before comparing it with this flag, so the flag
        /// matches in any letter case.
        /// </summary>
        private const string SUPPORT_ADVANCED_FLAG_STRING = "-ENABLEADVANCEDCONFIGTAB";
        private const string SERIAL_ARG_VALUE = "1";
        private const int WM_ACTIVATEAPP = 0x1C;

        #endregion

        #region Main Fields

        /// <summary>
        /// Set for debug launches so that Main_Shown does not start connections itself;
        /// HandleDebugConnectionsCompleted starts them instead.
        /// </summary>
        private bool isDebugStart;
        private ToolStripTextBox childSearchBoxUR;
        private ToolStripTextBox childSearchBoxMS;
        private CPFormsControlsLib.UserReg.UserRegForm userRegForm;
        private CPFormsControlsLib.MultiSite.MelderiaMultiSiteConfigSpreadsheet multiSiteForm;
        private DataGridView childListUsersUR;
        private ListView childListUsersMS;
        private bool DisplayAdvancedTab;
        /// <summary>
        /// Stays null in offline mode, for unrecognised argument counts, or when parsing returns
        /// null. In that case SelectedConnection yields null and Main_Shown warns and closes the
        /// form.
        /// </summary>
        private MelderiaNetConnMgr netConnMgr;
        private SollaTra.SiteDashboard.SiteDashboardForm siteDashboard;
        private bool isDispalyUserRole;
        private int clickedRTDCnt;
        private FailoverRole selectedControlRole;
        private FailoverState selectedControlState;
        private bool isAllFormsClose;
        private ConDebugLauncher dbLauncher;
        private AboutForm aboutForm;
        private XRIConfigForm xriConfigForm;
        private bool isOfflineMode;
        private SollaTra.Fgps.TrackingWindow.MelderiaFgpsRchTrackingForm fgpsTrackingWindow;

        // Recently used IP/Port number file
        private string pathToRecentIp = appPath + "\\Ip.txt";
        private string pathToRecentPort = appPath + "\\Port.txt";

        private string DefaultTitle = "GARLEVIK™ Connect Plus Network Manager";

        //to add ver for MelderiaNO
        private string MelderiaVersionType = "";

        ///<summary>
        /// Tracks all NetConn object instances and also the filenames (key to NetConns)
        /// </summary>
        public Dictionary<MelderiaConnection,string> ncDic = new Dictionary<MelderiaConnection,string>();

        /// <summary>
        /// The translator is looked up once, when the form is constructed.
        /// </summary>
        private string OPEN_MENU_ITEM_SUFFIX = Translator.Lang.GetString("@Main_KEY_2");

        /// <summary>
        /// Recorded when the form is first shown and on each later resize that is not a minimise,
        /// so it keeps the last size that was not minimised.
        /// </summary>
        private Size initialClientSize = new Size();

        private List<UploadDownloadType> openUploadDownloadProcesses = new List<UploadDownloadType>();

        /// <summary>
        /// The constructor and HandleDebugConnectionsCompleted both pass this one cache to the
        /// MelderiaNetConnMgr they build.
        /// </summary>
        private CpDeviceInfoCache diCache = new CpDeviceInfoCache(myPath);

        #endregion

        public MelderiaNetConnection SelectedConnection
        {
            get
            {
                // Returns null until a manager exists.
                MelderiaNetConnection connection = null;
                if (netConnMgr != null)
                {
                    connection = netConnMgr.CurrentlySelectedConnection;
                }
                return connection;
            }
            set
            {
            }
        }

        public static void PopupMessageBox(string str)
        {
            MessageBox.Show(str);
        }

        /// <summary>
        /// Makes sure the call-log folder exists. It writes the embedded config resource to disk
        /// only when no config file is present yet, so a file that is already there is kept. It
        /// then copies both paths into CommonConfig, and the constructor calls it straight after
        /// InitializeComponent.
        /// </summary>
        private void CreateCllLogDirAndFiles()
        {
            if (!Directory.Exists(CommonPaths.CllLogFolderPath))
            {
                Directory.CreateDirectory(CommonPaths.CllLogFolderPath);
            }

            if (!File.Exists(CommonPaths.CllLogConfigFilePath))
            {
                // GetManifestResourceStream returns null when no resource has that name; nothing
                // is written in that case, but the CommonConfig paths are still set.
                using (Stream resourceStream = this.GetType().Assembly.GetManifestResourceStream(CommonPaths.CllLogConfigFileResourcesPath))
                {
                    if (resourceStream != null)
                    {
                        using (FileStream fileStream = File.OpenWrite(CommonPaths.CllLogConfigFilePath))
                        {
                            resourceStream.CopyTo(fileStream);
                        }
                    }
                }
            }

            CommonConfig.CllLogFolderPath = CommonPaths.CllLogFolderPath;
            CommonConfig.CllLogConfigFilePath = CommonPaths.CllLogConfigFilePath;
        }

        /// <summary>
        /// The three branches are tried in this order. Argument count decides between normal and
        /// debug startup, and offline mode needs exactly one argument, "NM_OFFLINE_MODE", matched
        /// case-sensitively. Any other input leaves netConnMgr null, so Main_Shown shows a warning
        /// and closes the form.
        /// </summary>
        public Main(string[] args)
        {
            InitializeComponent();

            //Initialize Common Paths & Create CallLog folder and files.
            CreateCllLogDirAndFiles();

            // this is here instead of the property configurator
            // because v.2003 doesn't allow Canoverflow property
            CustomizeToolStrips();

            Icon = Properties.Resources.NMMainIcon;

            // size the window to the primary screen's working area
            this.Height = Screen.PrimaryScreen.WorkingArea.Height;
            this.Width = Screen.PrimaryScreen.WorkingArea.Width;


            // add listener to Main_MdiChildActivate
            this.MdiChildActivate += new EventHandler(Main_MdiChildActivate);

            // The translated format string receives VERSION and is appended to the base title.
            DefaultTitle = DefaultTitle + 
                string.Format(Translator.Lang.GetString("@Main_KEY_3"), VERSION);

            this.Text = DefaultTitle;

            if (args.Length >= NmMainArgumentsParser.ARGS_MIN_LEN)
            {
                // normal app startup
                NmMainArgumentsParser nmap = new NmMainArgumentsParser();

                MelderiaConnectionArgs conArgs = nmap.ParseArgs(args);



                // The length test runs first, so args[7] is read only when it exists. For example,
                // "-enableAdvancedConfigTab" matches once it is upper-cased.
                if (args.Length >= SURPORT_ADVANCED_MELDERIA_ARGS_MIN_LEN && args[7].ToUpper().Equals(SUPPORT_ADVANCED_FLAG_STRING))
                {
                    DisplayAdvancedTab = true;
                }


                // When the parser returns null, no manager is created, and Main_Shown later treats
                // this as a failed start.
                if (conArgs != null)
                {
                    // Only the handlers are attached here; Start is called later, by Main_Shown
                    // once the form is shown.
                    this.netConnMgr = new MelderiaNetConnMgr(conArgs, diCache);

                    // This event and AllConnectionsAndDownloadsAttempted both lead to
                    // HandleAllConnCompleted, so the dashboard load runs once for each of these
                    // events that is raised.
                    this.netConnMgr.WinnerNetworkIdChosen += new EventHandler(netConnMgr_WinnerNetworkIdChosen);
                    this.netConnMgr.AllConnectionsAndDownloadsAttempted += new System.EventHandler(netConnMgr_AllConnectionsCompleted);
                    this.netConnMgr.SelConnChanged += new SelConnChangedHandler(this.netConnMgr_SelConnChanged);
                }
            }
            else if (args.Length == ConDebugLauncher.DEBUG_LAUNCH_ARG_LEN)
            {
                // debugging startup in app.  launch the debug starter then
                // get the args it returns and start the app with those sames args
                // as though we are in normal startup mode (w/o debug string)
                this.Cursor = Cursors.WaitCursor;
                // The launcher reports back through ConnectionsCompleted, and isDebugStart stops
                // Main_Shown from starting connections in the meantime.
                this.dbLauncher = new ConDebugLauncher(args);

                this.dbLauncher.ConnectionsCompleted += new System.EventHandler(this.dbLauncher_ConnectionsCompleted);

                this.dbLauncher.Start();
                this.isDebugStart = true;
            }
            else if(args.Length==1 && args[0].Equals("NM_OFFLINE_MODE")){
            	DoOfflineMode();
            }

        }

        /// <summary>
        /// Offline mode turns off every menu and disconnect but re-enables Help, and Settings >
        /// Features, which shows the features kept from earlier connections.
        /// </summary>
        private void DoOfflineMode() {
        	// isOfflineMode also makes Main_Shown skip starting connections. SetMenuStatus(false)
        	// runs before the explicit enables below, so those enables are not undone by it.
        	this.isOfflineMode = true;
            this.SetMenuStatus(false);
            disconnectToolStripMenuItem1.Enabled = false;
            this.helpToolStripMenuItem.Enabled = true;
            foreach (ToolStripItem item in settingsToolStripMenuItem.DropDownItems)
            {
                // Inside Settings, only the Features item stays enabled; every other drop-down
                // item is disabled.
                item.Enabled = item == featuresToolStripMenuItem;
            }
            settingsToolStripMenuItem.Enabled = true;
		}

		private void netConnMgr_WinnerNetworkIdChosen(object sender, EventArgs e)
        {
            HandleAllConnCompleted();
        }

        /// <summary>
        /// Lets the menu, status and XRI strips overflow, and pads each overflow button on the
        /// right: 15 pixels on the menu strips and 30 on the status strip. The status labels start
        /// with empty text, and the reboot, site version and OS version labels are right-aligned to
        /// the far end of the status strip.
        /// </summary>
        private void CustomizeToolStrips()
        {
            menuStrip1.CanOverflow = true;
            menuStrip1.OverflowButton.Padding = new Padding(0, 0, 15, 0);
            this.menuStrip1.Renderer = new CPFormsControlsLib.Toolstrips.CustomTsProfessionalRenderer();

            statusStrip1.CanOverflow = true;
            statusStrip1.OverflowButton.Padding = new Padding(0, 0, 30, 0);
            
            // remove filler StatusControllerRole
            this.tssControllerRole.Text = "";
            this.tssNetworkId.Text = "";
            this.tssNumberOfReboots.Text = "";
            this.tssSiteNumber.Text = "";
            this.tssSiteVersion.Text = "";

            this.tssNumberOfReboots.Alignment = ToolStripItemAlignment.Right;
            this.tssSiteVersion.Alignment = ToolStripItemAlignment.Right;

            this.tssSiteOsVersion.Text = "";
            this.tssSiteOsVersion.Alignment = ToolStripItemAlignment.Right;

            xriMenuStrip.CanOverflow = true;
            xriMenuStrip.OverflowButton.Padding = new Padding(0, 0, 15, 0);
            this.xriMenuStrip.Renderer = new CPFormsControlsLib.Toolstrips.CustomTsProfessionalRenderer();


        }

        private void dbLauncher_ConnectionsCompleted(object sender, System.EventArgs e)
        {
            this.HandleDebugConnectionsCompleted(sender as ConDebugLauncher);
        }

        /// <summary>
        /// The launcher event may arrive on another thread; in that case the method posts itself to
        /// the UI thread with BeginInvoke and returns. On the UI thread it parses the launcher's
        /// NMArguments and builds and wires the manager the same way the constructor does.
        /// </summary>
        private void HandleDebugConnectionsCompleted(ConDebugLauncher launcher)
        {
            if (!this.InvokeRequired)
            {
                this.Cursor = Cursors.Default;
                // now start the normal app load "thing" 
                NmMainArgumentsParser nmap = new NmMainArgumentsParser();

                MelderiaConnectionArgs conArgs = nmap.ParseArgs(dbLauncher.NMArguments);

                if (conArgs != null)
                {
                    this.netConnMgr = new MelderiaNetConnMgr(conArgs, diCache);

                    this.netConnMgr.WinnerNetworkIdChosen += new EventHandler(netConnMgr_WinnerNetworkIdChosen);
                    this.netConnMgr.AllConnectionsAndDownloadsAttempted += new System.EventHandler(netConnMgr_AllConnectionsCompleted);
                    this.netConnMgr.SelConnChanged += new SelConnChangedHandler(this.netConnMgr_SelConnChanged);

                    // Started here because Main_Shown skipped the start for debug launches.
                    this.netConnMgr.Start();
                }
            }
            else
            {
                MethodInvoker mi = delegate
               {
                   HandleDebugConnectionsCompleted(launcher);
               };
                this.BeginInvoke(mi);
            }
        }

        private void Main_Load(object sender, EventArgs e)
        {
        }

        private void Main_Shown(object sender, EventArgs e)
        {

            // Only a normal startup starts connections here; debug and offline startups are
            // handled elsewhere.
            if (!isDebugStart && !this.isOfflineMode)
            {
                bool connStarted = false;

                this.Cursor = Cursors.WaitCursor;
                this.initialClientSize = this.ClientSize;

                if (this.netConnMgr != null)
                {
                    // Start reports whether it began. A false result, or a missing manager, leads
                    // to the warning and the form closing.
                    connStarted = this.netConnMgr.Start();
                }

                if (!connStarted)
                {
                    MessageBox.Show(this, Translator.Lang.GetString("@Main_KEY_4"),
                        Translator.Lang.GetString("@Main_KEY_5"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.CloseForm();
                }
            }


        }

        private void Main_ClientSizeChanged(object sender, EventArgs e)
        {
            // Skipping the minimised state stops the small minimised client size from overwriting
            // the stored size.
            if (this.WindowState != FormWindowState.Minimized)
            {
                this.initialClientSize = this.ClientSize;
            }
        }

        /// <summary>
        /// Disables or re-enables the whole form, with a wait cursor while it is disabled. A call
        /// from another thread is posted to the UI thread with BeginInvoke.
        /// </summary>
        private void DisableForm(bool isDisabled)
        {
            if (!this.InvokeRequired)
            {
                this.Enabled = !isDisabled;

                if (isDisabled)
                {
                    this.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
            else
            {
                MethodInvoker mi = delegate
                {
                    DisableForm(isDisabled);
                };
                this.BeginInvoke(mi);
            }
        }

        private void netConnMgr_AllConnectionsCompleted(object sender, System.EventArgs e)
        {
            HandleAllConnCompleted();
        }

        /// <summary>
        /// Converts itself to a MethodInvoker and posts that to the UI thread with BeginInvoke, so
        /// LoadSiteDashBoard and the cursor reset always run on the UI thread.
        /// </summary>
        private void HandleAllConnCompleted()
        {
            if (!this.InvokeRequired)
            {
                LoadSiteDashBoard();

                this.Cursor = Cursors.Default;
            }
            else
            {
                MethodInvoker mi = HandleAllConnCompleted;
                this.BeginInvoke(mi);
            }
        }

        /// <summary>
        /// DoEvents first handles pending window messages so that the child count is current. Two
        /// or more MDI children give true. Exactly one child gives true only when no open form is
        /// named "SiteDashboardForm", meaning the lone child is not the dashboard. No children give
        /// false. For example, the dashboard plus one site window gives 2, so true.
        /// </summary>
        public bool IsSiteWindowsOpen()
        {
            bool isOpen = false;

            Application.DoEvents();

            if (this.MdiChildren.Length > 1)
            {
                isOpen = true;
            }
            else if (this.MdiChildren.Length == 1)
            {
                if (Application.OpenForms["SiteDashboardForm"] == null)
                {
                    isOpen = true;
                }
            }

            return isOpen;
        }

        /// <summary>
        /// Returns the first MdiClient among the form's controls, or null if there is none.
        /// </summary>
        private MdiClient GetMdiClient()
        {
            MdiClient mdiClient = null;

            for (int i = 0; i < this.Controls.Count; i++)
            {
                mdiClient = this.Controls[i] as MdiClient;
                if (mdiClient != null)
                {
                    break;
                }
            }

            return mdiClient;
        }

        /// <summary>
        /// Accomodate a change in the currently selected connection
        /// </summary>
        private void netConnMgr_SelConnChanged(object sender, SelConnChangedEventArgs args)
        {
            // A minimised dashboard is restored first. A connection whose device is XRC_MOBILE
            // goes down the XRI path; any other device, or a null selection, goes down the XRC
            // path. Each path sets the XRI menu and AppIdentifier's application type before
            // handing over.
            try
            {
                if (args.NewSelConnection != null)
                {
                    MelderiaSingleConnectionArgs conArgs = args.NewSelConnection.Args;
                    if (siteDashboard != null)
                    {
                        if (siteDashboard.WindowState == FormWindowState.Minimized)
                        {
                            siteDashboard.WindowState = FormWindowState.Normal;
                        }

                    }
                                        
                    if(conArgs.Device == (int)MelderiaConnectionDevices.XRC_MOBILE) {
                        SetXRIMainMenuItem(true);
                        AppIdentifier.Instance.AppType = ComEnum.DeviceTypeEnum.XRI;
                        HandleXriSelConnChanged(args);
                    } else {
                        SetXRIMainMenuItem(false);
                        AppIdentifier.Instance.AppType = ComEnum.DeviceTypeEnum.XRC;
                        HandleSelConnChanged(args);
                    }                    
                }
                else
                {
                    // A cleared selection is handled as XRC, with the XRI menu hidden.
                    SetXRIMainMenuItem(false);
                    AppIdentifier.Instance.AppType = ComEnum.DeviceTypeEnum.XRC;
                    HandleSelConnChanged(args);
                }

            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// The event may arrive off the UI thread; in that case the handler posts itself with
        /// BeginInvoke. On the UI thread it closes every open form first. When the selection is
        /// cleared, it restores a minimised dashboard or, otherwise, loads one. Site details are
        /// shown in every case. An ObjectDisposedException is written to the console instead of
        /// being passed on.
        /// </summary>
        private void HandleSelConnChanged(SelConnChangedEventArgs args)
        {
            if (!this.InvokeRequired)
            {
                try
                {
                    this.CloseAllForms();

                    if (args.NewSelConnection == null)
                    {
                        if (this.siteDashboard != null)
                        {
                            if (siteDashboard.WindowState == FormWindowState.Minimized)
                            {
                                siteDashboard.WindowState = FormWindowState.Normal;
                            }
                            else
                            {
                                LoadSiteDashBoard();
                            }
                        }
                        else
                        {
                            this.LoadSiteDashBoard();
                        }
                    }
                    DisplaySiteDetails();
                }
                catch (ObjectDisposedException ode)
                {
                    Console.WriteLine("HandleSelConnChanged - exception: " + ode.ToString());
                }
            }
            else
            {
                // The delegate captures args, so the posted call sees the same event data.
                MethodInvoker mi = delegate
                {
                    HandleSelConnChanged(args);
                };
                this.BeginInvoke(mi);
            }
        }


    }
}
