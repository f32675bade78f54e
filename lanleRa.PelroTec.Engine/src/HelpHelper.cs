/*
 * Written for the build: opens the help page for a screen (PelroTecXtraForm's F1 handling through
 * Setup.HelpHelper). A screen's page comes from HelpContentIndex, whose members are the screens'
 * full type names with dots as underscores; that id cast to HelpTopicIds is the page name. Online
 * help opens WebHelpUrl/page.htm in the browser; local help opens that page of the help file in
 * the install folder. A screen without an id opens the help's start page.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    public class HelpHelper
    {
        public string HelpFile
        {
            get { return Path.Combine(Setup.SetupInstallPath ?? string.Empty, "lanleRa.PelroTec.chm"); }
        }

        /// <summary>
        /// The page name for a form, e.g. About_PelroTec; empty when the form has no help id.
        /// </summary>
        public static string GetPageName(Control form)
        {
            HelpContentIndex index;
            if (form == null || !Enum.TryParse(form.GetType().FullName.Replace('.', '_'), out index))
                return string.Empty;
            return ((HelpTopicIds)index).ToString();
        }

        public void ShowHelp(Form form, Control control, Point mousePosition)
        {
            var page = GetPageName(form);
            if (page.Length == 0)
                Help.ShowHelp(form, HelpFile);
            else
                Help.ShowHelp(form, HelpFile, HelpNavigator.Topic, page + ".htm");
        }

        public void ShowHelpOnline(Form form, Control control, Point mousePosition)
        {
            var page = GetPageName(form);
            var url = (Setup.WebHelpUrl ?? string.Empty).TrimEnd('/');
            Process.Start(page.Length == 0 ? url : url + "/" + page + ".htm");
        }
    }
}
