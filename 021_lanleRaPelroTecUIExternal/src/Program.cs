/*
 * Entry point of the external UI (written for the build; the first commit has no Main). It shows
 * the login window, which creates the session and closes with OK once the login has succeeded,
 * and then runs the management dashboard with the stored management settings.
 */
using System;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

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
            Application.Run(new FormManagement(ManagementSetting.Instance));
        }
    }
}
