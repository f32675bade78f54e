/*
 * Entry point of the external UI (written for the build; the first commit has no Main). It shows
 * the login window, which creates the session and closes once the login has succeeded.
 */
using System;
using System.Windows.Forms;

namespace lanleRa.PelroTec.UI.External
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormLogin());
        }
    }
}
