/*
 * Entry point of the external UI (written for the build; the first commit has no Main). It shows
 * the login window, which creates the session and closes with OK once the login has succeeded,
 * and then runs the main window (the dashboard, maps and process errors); closing it ends the
 * program.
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
            using (FormLogin login = new FormLogin())
            {
                if (login.ShowDialog() != DialogResult.OK) return;
            }
            Application.Run(new FormMain());
        }
    }
}
