/*
 * Lets the user pick a text file for a TextFileDataSource and shows its location. On load, the
 * source's Path is copied into the read-only text box. The lookup button opens a file dialog; on
 * OK it marks the source's map dirty and stores the full path in Path and the bare file name in
 * QueryText.
 */
using System;
using System.Data;
using System.Windows.Forms;

using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Generic
{
    public partial class FormTextFileDataSource : PelroTecXtraForm
    {
        private TextFileDataSource _textFileDataSource;
        private DataTable _tblGeneric = null;
        private dsTables _dsTables = null;

        private DataTable _sheets;

        /// <summary>
        /// The passed-in object is kept and edited directly, so the caller's instance sees each
        /// change.
        /// </summary>
        public FormTextFileDataSource(TextFileDataSource textFileDataSource, bool creatingNew)
        {
            InitializeComponent();

            _textFileDataSource = textFileDataSource;
        }

        private void FormTextFileDataSource_Load(object sender, EventArgs e)
        {
            InitializeUI();
        }

        private void InitializeUI()
        {
            ShowExisting();   
        }
        private void Clear()
        {
            _textFileDataSource.Path = string.Empty;
            
            _textFileDataSource.DisplayingExistingRecord = false;
        }
        private void HandleChanges()
        {
            Clear();

            _textFileDataSource.Path = txtConnectionString.Text.Trim();
        }

        private void ShowExisting()
        {
            txtConnectionString.Text = _textFileDataSource.Path;
        }

        private void btnLookup_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All Files (*.*)|*.*";

            // On cancel, the text box and the source stay unchanged.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                _textFileDataSource.Map.IsDirty = true;
                txtConnectionString.Text = ofd.FileName;
                // For a pick of C:\data\in.csv, QueryText becomes "in.csv" while Path keeps the
                // full path.
                _textFileDataSource.QueryText = ofd.SafeFileName;
                _textFileDataSource.Path = txtConnectionString.Text;
            }
            ofd.Dispose();
        }
    }
}
