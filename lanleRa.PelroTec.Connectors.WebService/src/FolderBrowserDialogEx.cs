/*
 * Written for the build from its caller (FormWebServiceConnector's folder button): the folder
 * dialog with the options that screen sets, over the WinForms folder browser. The edit-box,
 * network-folder and style options change nothing here.
 */
using System;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.WebService
{
    public class FolderBrowserDialogEx
    {
        private readonly FolderBrowserDialog _dialog = new FolderBrowserDialog();

        public bool ShowNewFolderButton { get { return _dialog.ShowNewFolderButton; } set { _dialog.ShowNewFolderButton = value; } }
        public Environment.SpecialFolder RootFolder { get { return _dialog.RootFolder; } set { _dialog.RootFolder = value; } }
        public string Description { get { return _dialog.Description; } set { _dialog.Description = value; } }
        public string SelectedPath { get { return _dialog.SelectedPath; } set { _dialog.SelectedPath = value; } }
        public bool ShowEditBox { get; set; }
        public bool ShowFullPathInEditBox { get; set; }
        public bool DontIncludeNetworkFoldersBelowDomainLevel { get; set; }
        public bool NewStyle { get; set; }

        public DialogResult ShowDialog()
        {
            return _dialog.ShowDialog();
        }
    }
}
