/*
 * An about dialog (a DevExpress XtraForm) that fills the version and edition labels after designer
 * setup. Each link label starts its configured address with Process.Start.
 */
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using DevExpress.XtraEditors;
    using System.Diagnostics;

    partial class AboutForm : XtraForm
    {
        /// <summary>
        /// Addresses are read from resources when the type initializes. They stay writable to code
        /// in this assembly until a link is clicked.
        /// </summary>
        internal static string HomeUrl = Properties.Resources.url_home;
        internal static string SupportUrl = Properties.Resources.url_support;
        internal static string PurchaseUrl = Properties.Resources.url_purchase;

        /// <summary>
        /// InitializeComponent must run first because it creates the labels whose placeholder texts
        /// are replaced here.
        /// </summary>
        public AboutForm() : base()
        {
            InitializeComponent();
            labelVersion.Text = BuildInfo.VersionStr;
            labelEdition.Text = "Standard Edition";
        }

        private void linkHome_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(HomeUrl);
        }

        private void linkSupport_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(SupportUrl);
        }

        private void linkPurchase_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(PurchaseUrl);
        }
    }
}
