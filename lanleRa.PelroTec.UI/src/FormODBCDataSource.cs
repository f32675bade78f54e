/*
 * Hosts the editing controls for one ODBC data source in a borderless form. On load, ShowExisting
 * copies the object's connection string and query into the boxes, and from then on each edit also
 * clears _dataRetrieved. The connection box is read-only, so a new connection string arrives only
 * through the lookup. It is then opened through ADO with the ODBC provider, and the string ADO
 * reports back, with its provider prefix stripped, is what gets stored. The query can be typed,
 * relayed from the lookup through a hidden box, or produced by the query builder, which edits the
 * same data source instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using Microsoft.Dexterity.Applications;
using ADODB;
using System.Runtime.InteropServices;
using System.Drawing;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Edits the connection string, query and preview count of an ODBCDataSource. Each control
    /// writes into that object as soon as it changes.
    /// </summary>
    public class FormODBCDataSource : Form
    {
        private IContainer components;
        private TextBox txtConnectionString;
        private Label lblConnection;
        private Button btnLookup;
        private Label lblPreviewRows;
        private NumericUpDown numericUpDown1;
        private BindingSource tblColumnsBindinSource;
        private TextBox txtQueryDummy;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private SyntaxColoringRichEditBox txtQuery;
        private Button btnQuery;
        private Label label1;

        /// <summary>
        /// The object being edited. It is shared with the query builder, which writes QueryString
        /// into this same instance.
        /// </summary>
        private ODBCDataSource _oDBCDataSource;
        private FormLookup _frmLookup;
        /// <summary>
        /// Cleared whenever the connection string, query or preview count changes.
        /// </summary>
        private bool _dataRetrieved = false;
        private MessageHelper _message;
        private FormMapSetup _frmMapSetup;

        public FormODBCDataSource(ODBCDataSource oDBCDataSource, bool creatingNew)
        {

            InitializeComponent();

            _oDBCDataSource = oDBCDataSource;

            // The constructor reads oDBCDataSource.Connection, so a null data source throws here.
            _message = new MessageHelper(_oDBCDataSource.Connection);
        }

        private void FormODBCDataSource_Load(object sender, EventArgs e)
        {
            InitializeUI();
        }

        private void InitializeUI()
        {
            ShowExisting();
        }

        /// <summary>
        /// Clear is private and only HandleChanges calls it, immediately before the box text is
        /// copied back.
        /// </summary>
        private void Clear()
        {
            _oDBCDataSource.ConnectionString = string.Empty;
            _oDBCDataSource.QueryString = string.Empty;
            _oDBCDataSource.DisplayingExistingRecord = false;
        }

        private void HandleChanges()
        {
            // Clear also resets DisplayingExistingRecord before the text is copied back.
            Clear();
            _oDBCDataSource.ConnectionString = txtConnectionString.Text.Trim();
            _oDBCDataSource.QueryString = txtQuery.Text;
        }

        /// <summary>
        /// Assigning a non-empty connection string raises its TextChanged handler. That handler
        /// marks the data source Changed, but it skips the ADO step because the text already equals
        /// the stored value.
        /// </summary>
        private void ShowExisting()
        {
            txtConnectionString.Text = _oDBCDataSource.ConnectionString;
            // QueryString must not be null here, or Split throws.
            txtQuery.Lines = _oDBCDataSource.QueryString.Split('\n');
        }

        private void btnLookup_Click(object sender, EventArgs e)
        {
            Lookup();
        }

        /// <summary>
        /// The lookup query runs on the data source's own Connection and lists the saved
        /// connections ordered by LNITMSEQ.
        /// </summary>
        private void Lookup()
        {
            List<ReturnToTextBoxOption> resultOption = new List<ReturnToTextBoxOption>();
            // The lookup's second and third columns go to the connection box and to the hidden
            // dummy box, whose handler decides whether to take the query.
            resultOption.Add(new ReturnToTextBoxOption(txtConnectionString, 1));
            resultOption.Add(new ReturnToTextBoxOption(txtQueryDummy, 2));

            SqlLookupOption option =
                new SqlLookupOption(
                        "SELECT RTRIM(TEMPNAME) as [Name],RTRIM(CAST(Connection_String as Char(500))) as [String],RTRIM(STRNG132) as Query FROM DYNAMICS.dbo.SC00201 order by LNITMSEQ",
                        _oDBCDataSource.Connection,
                        "Connections",
                        "Create Connection String",
                        300, 93,
                        resultOption);

            _frmLookup = new FormLookup(option);

            // ShowDialog does not dispose a modal form when it closes, so Dispose is called
            // explicitly after it returns.
            _frmLookup.ShowDialog();
            _frmLookup.Dispose();
        }

        private void txtConnectionString_TextChanged(object sender, System.EventArgs e)
        {
            _oDBCDataSource.Changed = true;

            // Writing the cleaned string back re-enters this handler; this check then sees equal
            // text and stops the loop.
            if (txtConnectionString.Text != _oDBCDataSource.ConnectionString)
            {
                try
                {
                    ADODB.Connection oDbConnection = new ADODB.ConnectionClass();
 
                    string connectionName = txtConnectionString.Text;

                    // MSDASQL is the OLE DB provider for ODBC, so the box text is read as an ODBC
                    // string such as DSN=Sales;.
                    oDbConnection.Provider = "MSDASQL";
                    oDbConnection.Properties["Prompt"].Value = 1;
                    oDbConnection.ConnectionString = "Persist Security Info=True";
                    // Open takes the box text as its connection string, with no user or password.
                    // Failures surface as COMException and are handled in the catch below.
                    oDbConnection.Open(connectionName, null, null, 0);
                    // Removes quotes and the provider prefix that ADO adds. For example,
                    // Provider=MSDASQL.1;Persist Security Info=True;Extended
                    // Properties="DSN=Sales;" is stored as DSN=Sales;. The next line strips the
                    // prefix without ".1".
                    this._oDBCDataSource.ConnectionString = oDbConnection.ConnectionString.Replace("\"", string.Empty).Replace(@"Provider=MSDASQL.1;Persist Security Info=True;Extended Properties=", string.Empty);
                    this._oDBCDataSource.ConnectionString = this._oDBCDataSource.ConnectionString.Replace("\"", string.Empty).Replace(@"Provider=MSDASQL;Persist Security Info=True;Extended Properties=", string.Empty);

                    oDbConnection.Close();
                    oDbConnection = null;

                    txtConnectionString.Text = this._oDBCDataSource.ConnectionString;

                    _dataRetrieved = false;
                }
                catch (COMException ex)
                {
                    // Only this error code shows message 102. Any COMException restores the last
                    // stored string; other exceptions propagate.
                    if (ex.ErrorCode == -2147467259)
                    {
                        _message.Show((short)Microsoft.Dexterity.Applications.Dynamics.Globals.LanguageId, 102, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    _dataRetrieved = false;
                    // The object is written only after Open succeeds, so on failure it still holds
                    // the previous string. Writing that value back shows it again, and the
                    // re-entered handler finds the text equal and stops.
                    txtConnectionString.Text = this._oDBCDataSource.ConnectionString;
                }
            }
        }

        private void txtQuery_TextChanged(object sender, EventArgs e)
        {
            // Changed is set on every event, even when the text matches the stored query.
            _oDBCDataSource.Changed = true;

            if (txtQuery.Text != _oDBCDataSource.QueryString)
            {
                _oDBCDataSource.QueryString = txtQuery.Text;

                _dataRetrieved = false;
            }
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // Math.Min clamps any decimal above int.MaxValue so Convert.ToInt32 cannot overflow.
            // For example, 3000000000 becomes 2147483647.
            _oDBCDataSource.PreviewCount = Convert.ToInt32(Math.Min(numericUpDown1.Value, int.MaxValue));
            _dataRetrieved = false;
        }

        private void txtQueryDummy_TextChanged(object sender, EventArgs e)
        {
            // A looked-up query fills the box only when the box is empty and a connection is set.
            // Clearing the dummy box fires this handler again with empty text.
            if (txtQuery.Text.Trim() == string.Empty && txtConnectionString.Text.Trim() != string.Empty)
            {
                // Assigning txtQuery raises txtQuery_TextChanged, which stores the looked-up query
                // in the data source and clears _dataRetrieved.
                txtQuery.Text = txtQueryDummy.Text;

            }

            txtQueryDummy.Text = string.Empty;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Without a connection string the builder is not opened.
            if (txtConnectionString.Text == string.Empty)
                return;

            // The builder receives the same data source object rather than the text of the query
            // box.
            FormQueryBuilder form = new FormQueryBuilder(_oDBCDataSource);
            form.ShowDialog();
            form.Dispose();
            // The builder writes QueryString, so copying it back re-enters txtQuery_TextChanged,
            // which finds the text equal.
            txtQuery.Text = _oDBCDataSource.QueryString;
        }

        /// <summary>
        /// components owns the binding source. The child controls are disposed by base.Dispose
        /// through the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each handler is attached after its control's initial values are set, so those values
        /// never reach the data source. For example, the preview count of 10 and the empty query
        /// text are assigned before ValueChanged and TextChanged are wired.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormODBCDataSource));
            txtConnectionString = new TextBox();
            lblConnection = new Label();
            btnLookup = new Button();
            lblPreviewRows = new Label();
            numericUpDown1 = new NumericUpDown();
            tblColumnsBindinSource = new BindingSource(components);
            txtQueryDummy = new TextBox();
            txtQuery = new SyntaxColoringRichEditBox();
            btnQuery = new Button();
            label1 = new Label();
            ((ISupportInitialize)numericUpDown1).BeginInit();
            ((ISupportInitialize)tblColumnsBindinSource).BeginInit();
            SuspendLayout();
            // 
            // txtConnectionString
            // 
            txtConnectionString.BackColor = SystemColors.Window;
            txtConnectionString.Location = new Point(130, 0);
            txtConnectionString.Name = "txtConnectionString";
            txtConnectionString.ReadOnly = true;
            txtConnectionString.Size = new Size(351, 20);
            txtConnectionString.TabIndex = 1;
            txtConnectionString.TextChanged += new EventHandler(txtConnectionString_TextChanged);
            // 
            // lblConnection
            // 
            lblConnection.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblConnection.Location = new Point(3, 4);
            lblConnection.Name = "lblConnection";
            lblConnection.Size = new Size(120, 13);
            lblConnection.TabIndex = 3;
            lblConnection.Text = "Connection String";
            // 
            // btnLookup
            // 
            btnLookup.BackColor = Color.Transparent;
            btnLookup.FlatAppearance.BorderColor = Color.FromArgb(150, 150, 150);
            btnLookup.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnLookup.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnLookup.FlatStyle = FlatStyle.Flat;
            btnLookup.Image = Properties.Resources.Field_Lookup;
            btnLookup.Location = new Point(481, 0);
            btnLookup.Name = "btnLookup";
            btnLookup.Size = new Size(20, 20);
            btnLookup.TabIndex = 5;
            btnLookup.TabStop = false;
            btnLookup.UseVisualStyleBackColor = false;
            btnLookup.Click += new EventHandler(btnLookup_Click);
            // 
            // lblPreviewRows
            // 
            lblPreviewRows.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblPreviewRows.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblPreviewRows.Location = new Point(328, 33);
            lblPreviewRows.Name = "lblPreviewRows";
            lblPreviewRows.Size = new Size(110, 13);
            lblPreviewRows.TabIndex = 8;
            lblPreviewRows.Text = "Preview Rows";
            // 
            // numericUpDown1
            // 
            numericUpDown1.Location = new Point(442, 29);
            numericUpDown1.Maximum = new decimal(new int[] { 1410065408, 2, 0, 0 });
            numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new Size(58, 20);
            numericUpDown1.TabIndex = 9;
            numericUpDown1.Value = new decimal(new int[] { 10, 0, 0, 0 });
            numericUpDown1.ValueChanged += new EventHandler(numericUpDown1_ValueChanged);
            // 
            // txtQueryDummy
            // 
            txtQueryDummy.BackColor = SystemColors.Window;
            txtQueryDummy.BorderStyle = BorderStyle.None;
            txtQueryDummy.Location = new Point(279, 75);
            txtQueryDummy.Name = "txtQueryDummy";
            txtQueryDummy.Size = new Size(118, 13);
            txtQueryDummy.TabIndex = 15;
            txtQueryDummy.Visible = false;
            txtQueryDummy.TextChanged += new EventHandler(txtQueryDummy_TextChanged);
            // 
            // txtQuery
            // 
            txtQuery.Location = new Point(1, 50);
            txtQuery.Name = "txtQuery";
            txtQuery.Size = new Size(499, 191);
            txtQuery.TabIndex = 16;
            txtQuery.Text = "";
            txtQuery.TextChanged += new EventHandler(txtQuery_TextChanged);
            // 
            // btnQuery
            // 
            btnQuery.BackColor = SystemColors.Control;
            btnQuery.Location = new Point(425, 244);
            btnQuery.Name = "btnQuery";
            btnQuery.Size = new Size(75, 23);
            btnQuery.TabIndex = 17;
            btnQuery.Text = "Build Query";
            btnQuery.UseVisualStyleBackColor = false;
            btnQuery.Click += new EventHandler(btnQuery_Click);
            // 
            // label1
            // 
            label1.Location = new Point(2, 33);
            label1.Name = "label1";
            label1.Size = new Size(35, 13);
            label1.TabIndex = 18;
            label1.Text = "Query :";
            // 
            // FormODBCDataSource
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(503, 270);
            Controls.Add(label1);
            Controls.Add(btnQuery);
            Controls.Add(txtQuery);
            Controls.Add(txtQueryDummy);
            Controls.Add(lblConnection);
            Controls.Add(txtConnectionString);
            Controls.Add(numericUpDown1);
            Controls.Add(lblPreviewRows);
            Controls.Add(btnLookup);
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormODBCDataSource";
            Text = "Datasource";
            Load += new EventHandler(FormODBCDataSource_Load);
            ((ISupportInitialize)numericUpDown1).EndInit();
            ((ISupportInitialize)tblColumnsBindinSource).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
