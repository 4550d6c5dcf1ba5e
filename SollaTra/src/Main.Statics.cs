/*
 * Keeps process-wide static settings for the main form: a version string, folder paths built from
 * system folders, the current user role and shared flags. Static initialisers run once per
 * process, so every form instance and caller sees the same values.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Reflection;
using System.IO;
using SytaDor;
using CPFormsControlsLib;


namespace SollaTra
{
    public partial class Main : Form, IMainFrm
    {
        public static string VERSION_TYPE = "R";
        public static string VERSION = VERSION_TYPE + "01.60." + Assembly.GetExecutingAssembly().GetName().Version.Build.ToString() + "." + Assembly.GetExecutingAssembly().GetName().Version.Revision.ToString();
        public static string myPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\GARLEVIK Connect Plus Network Manager";
        public static string appPath = Path.GetDirectoryName(Application.CommonAppDataPath);
        public static string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\NetworkManager\\";
        /// <summary>
        /// Ends with a backslash, so file names can be appended directly.
        /// </summary>
        public static string appDataTempPath = myPath + "\\Connection\\";
        /// <summary>
        /// GetDirectoryName returns the parent of the startup folder, not the startup folder
        /// itself.
        /// </summary>
        public static string appTempPath = Path.GetDirectoryName(Application.StartupPath);
        /// <summary>
        /// Starts at MONITOR (read access), so the role stays at read access until it is assigned.
        /// </summary>
        public static SytaDor.UserRole.UserRolesEnum CurrentUserRole = SytaDor.UserRole.UserRolesEnum.MONITOR;
        public static bool isDownloading = false;
        public static int siteId = 0;
        public static IPAddress localIpAddress = null;
        
        public delegate void CallInvokeWithBool(bool p);

        private enum Tvt
        {
            A = 0,
            B = 1,
            C = 2,
            D = 3,
            R = 4,
            S = 5,
            U = 6,
            I = 7
        }
    }
}
