using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace Start
{
    public static class Program
    {
        /// <summary>
        /// Signs in from the settings and opens the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            Application.EnableVisualStyles();
            // An error left in an event handler is shown and the program goes on, as on .NET (Mono would end it).
            Application.ThreadException += (o, e) => Lib.Error.Handle("اشکال در اجرای برنامه", e.Exception);
            if (!SignIn(settings["Server"], settings["Port"], settings["Database"], settings["User"], settings["ReportFolder"]))
            {
                Lib.MsgLib.Alarm("کاربر " + settings["User"] + " یافت نشد.");
                return;
            }
            Application.Run(new frmMain());
        }

        public static bool SignIn(string server, string port, string database, string user, string reportFolder)
        {
            Lib.Datum.Organ.ConnectionStr = "Data Source=" + server + "," + port + ";Initial Catalog=" + database + ";User ID=" + user + ";Password=;Pooling=false";
            Lib.Util.FReportPath = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), reportFolder) + Path.DirectorySeparatorChar;
            return Lib.Login.SignIn(user);
        }
    }
}
