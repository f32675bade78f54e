/*
 * Written for the build (the map setup screen's Modify button opens it; HelpContentIndex lists
 * lanleRa_PelroTec_UI_FormQueryBuilder): hosts the Engine's visual query builder on the map's data
 * source. The data source connects the builder (SetQueryBuilder: metadata and syntax providers)
 * and its query, or its default query when it has none, is parsed into it. The text box shows the
 * SQL the builder writes as it is built; Parse reads typed SQL back into the builder, Format
 * rewrites the text in the builder's laid-out form. OK parses the text, hands it back to the data
 * source as its QueryText and keeps it only when the data source's own check passes.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;
using PlainTextSQLBuilder = lanleRa.PelroTec.Engine.QueryBuilder.PlainTextSQLBuilder;
using QueryBuilder = lanleRa.PelroTec.Engine.QueryBuilder.QueryBuilder;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Edits a data source's query text through a visual builder and a text box that are kept in
    /// step in both directions. The builder's SQLUpdated event copies its SQL into the box.
    /// ParseSql pushes the box's text into the builder through SyncSQL with _parsing raised, so
    /// that echo is skipped while typed text is being read. Load, Parse, Format and OK all go
    /// through ParseSql, and each one stops after a parse error has been shown. The form returns OK
    /// only after the data source accepts the new text, and Cancel sets no query text.
    /// </summary>
    public class FormQueryBuilder : PelroTecXtraForm
    {
        /// <summary>
        /// Must not be null, because Load uses it without a check.
        /// </summary>
        private readonly DataSourceBase _dataSource;
        /// <summary>
        /// True while typed SQL is read into the builder, so the builder's updates on the way do
        /// not overwrite the text being read.
        /// </summary>
        private bool _parsing;

        private System.ComponentModel.IContainer components;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem btnOK;
        private BarButtonItem btnParse;
        private BarButtonItem btnFormat;
        private BarButtonItem btnCancel;
        private BarDockControl barDockControlTop;
        private QueryBuilder queryBuilder1;
        private PlainTextSQLBuilder plainTextSQLBuilder1;
        private MemoEdit txtSql;
        private SplitContainer splitContainer1;

        public FormQueryBuilder(DataSourceBase dataSource, Form owner)
        {
            _dataSource = dataSource;
            InitializeComponent();
            Owner = owner;
        }

        private void FormQueryBuilder_Load(object sender, EventArgs e)
        {
            // At design time the handler stops before it touches _dataSource.
            if (DesignMode)
            {
                return;
            }

            try
            {
                // A failure to connect is shown, but loading goes on and the text box is still
                // filled.
                _dataSource.SetQueryBuilder(queryBuilder1);
            }
            catch (Exception ex)
            {
                MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // A null or empty QueryText falls back to the data source's default query.
            txtSql.Text = string.IsNullOrEmpty(_dataSource.QueryText) ? _dataSource.HandleDefaultQueryString() : _dataSource.QueryText;
            if (!string.IsNullOrEmpty(txtSql.Text))
            {
                ParseSql();
            }
        }

        /// <summary>
        /// Reads the text box into the builder; a parse error is shown and leaves the builder as it was.
        /// </summary>
        private bool ParseSql()
        {
            try
            {
                _parsing = true;
                // Setting SyncSQL parses the text and may raise SQLUpdated, which the flag set
                // just above turns away.
                queryBuilder1.SyncSQL = txtSql.Text;
                return true;
            }
            catch (Exception ex)
            {
                MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // Cleared in finally, so a parse error does not stop later builder edits from
                // reaching the text box.
                _parsing = false;
            }
        }

        private void queryBuilder1_SQLUpdated(object sender, EventArgs e)
        {
            if (_parsing)
            {
                return;
            }
            // Each builder change replaces the whole text box.
            txtSql.Text = queryBuilder1.SQL;
        }

        private void btnParse_ItemClick(object sender, ItemClickEventArgs e)
        {
            ParseSql();
        }

        private void btnFormat_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ParseSql())
            {
                // plainTextSQLBuilder1 is bound to queryBuilder1 in InitializeComponent, so after
                // a good parse it gives the query as the builder lays it out.
                txtSql.Text = plainTextSQLBuilder1.SQL;
            }
        }

        private void btnOK_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Taken before parsing, so the data source receives exactly what was typed rather than
            // the builder's rewrite.
            var text = txtSql.Text;
            if (!ParseSql())
            {
                return;
            }

            // The data source reports its own refusal; the query it had is kept then.
            var previous = _dataSource.QueryText;
            _dataSource.QueryText = text;
            if (!_dataSource.ValidateQueryString())
            {
                // The previous QueryText and the typed text are put back, so the user can correct
                // the text and press OK again.
                _dataSource.QueryText = previous;
                txtSql.Text = text;
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the bar manager and the plain-text builder, so both are released
            // here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnOK = new DevExpress.XtraBars.BarButtonItem();
            this.btnParse = new DevExpress.XtraBars.BarButtonItem();
            this.btnFormat = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancel = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.queryBuilder1 = new lanleRa.PelroTec.Engine.QueryBuilder.QueryBuilder();
            this.plainTextSQLBuilder1 = new lanleRa.PelroTec.Engine.QueryBuilder.PlainTextSQLBuilder();
            this.txtSql = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnOK,
            this.btnParse,
            this.btnFormat,
            this.btnCancel});
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOK),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnParse, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFormat),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCancel, true)});
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnOK, btnParse, btnFormat, btnCancel
            // 
            this.btnOK.Caption = "OK";
            this.btnOK.Name = "btnOK";
            this.btnOK.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOK_ItemClick);
            this.btnParse.Caption = "Parse";
            this.btnParse.Name = "btnParse";
            this.btnParse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnParse_ItemClick);
            this.btnFormat.Caption = "Format";
            this.btnFormat.Name = "btnFormat";
            this.btnFormat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFormat_ItemClick);
            this.btnCancel.Caption = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancel_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.queryBuilder1);
            this.splitContainer1.Panel2.Controls.Add(this.txtSql);
            this.splitContainer1.Size = new System.Drawing.Size(900, 640);
            this.splitContainer1.SplitterDistance = 470;
            // 
            // queryBuilder1
            // 
            this.queryBuilder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.queryBuilder1.Name = "queryBuilder1";
            this.queryBuilder1.SQLUpdated += new System.EventHandler(this.queryBuilder1_SQLUpdated);
            // 
            // plainTextSQLBuilder1
            // 
            this.plainTextSQLBuilder1.QueryBuilder = this.queryBuilder1;
            this.components.Add(this.plainTextSQLBuilder1);
            // 
            // txtSql
            // 
            this.txtSql.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSql.Name = "txtSql";
            // 
            // FormQueryBuilder
            // 
            this.ClientSize = new System.Drawing.Size(900, 680);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormQueryBuilder";
            this.Text = "Query Builder";
            this.Load += new System.EventHandler(this.FormQueryBuilder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
