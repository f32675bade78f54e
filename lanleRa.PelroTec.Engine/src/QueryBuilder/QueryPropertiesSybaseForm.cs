/*
 * A dialog that edits two parts of a union subquery's select expression: its select mode (Default,
 * DISTINCT or ALL) and a Sybase row-limiting clause (all records, FIRST, or TOP with an optional
 * STARTING AT). LoadProps reads the mode from the expression and the clause from the expression's
 * Sybase extender into two radio groups and two text boxes. It also keeps those objects in fields,
 * so it must run before SaveProps, which writes the user's choices back onto them. CheckCanClose
 * rejects non-integer TOP input, and one CheckedChanged handler enables the text boxes only when
 * they apply.
 */
#region using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


#endregion

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class QueryPropertiesSybaseForm : BasePropertiesForm
    {
        #region Design-time fields

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These three fields are null until LoadProps assigns them, and SaveProps changes the
        /// objects they hold in place.
        /// </summary>
        private lanleRa.PelroTec.Engine.QueryBuilder.UnionSubQuery usq;
        private SQLSubQuerySelectExpression selectExpression;
        /// <summary>
        /// Holds the clause shown in the second group; its Top property is null, a FIRST clause or
        /// a TOP clause.
        /// </summary>
        private lanleRa.PelroTec.Engine.QueryBuilder.SybaseSubQuerySelectExpressionExtender extender;
        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.GroupBox gbSelectType;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.RadioButton rbDistinct;
        private System.Windows.Forms.RadioButton rbNone;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox eStartingAt;
        private System.Windows.Forms.RadioButton rbTop;
        private System.Windows.Forms.RadioButton rbFirst;
        private System.Windows.Forms.RadioButton rbAllRecords;
        private System.Windows.Forms.TextBox eTop;
        private System.Windows.Forms.CheckBox cbStartingAt;
        private System.Windows.Forms.Button bCancel;

        #endregion

        #region Constructors / Destructors

        /// <summary>
        /// Localization runs after InitializeComponent so the controls whose text it changes
        /// already exist.
        /// </summary>
        public QueryPropertiesSybaseForm()
        {
            InitializeComponent();

            Helpers.Localizer.LocalizeForm(this);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// When disposing is false, only the base class cleanup runs and the components container
        /// is left alone.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Each group box is a separate exclusive set of radio buttons, because WinForms groups
        /// radio buttons by parent control; this is why rbAll and rbTop can share a location
        /// without clashing. The OK and Cancel buttons are also set as AcceptButton and
        /// CancelButton, so Enter and Esc close the dialog with those results.
        /// </summary>
        private void InitializeComponent()
        {
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.gbSelectType = new System.Windows.Forms.GroupBox();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.rbDistinct = new System.Windows.Forms.RadioButton();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.eTop = new System.Windows.Forms.TextBox();
            this.cbStartingAt = new System.Windows.Forms.CheckBox();
            this.eStartingAt = new System.Windows.Forms.TextBox();
            this.rbTop = new System.Windows.Forms.RadioButton();
            this.rbFirst = new System.Windows.Forms.RadioButton();
            this.rbAllRecords = new System.Windows.Forms.RadioButton();
            this.gbSelectType.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOk.Location = new System.Drawing.Point(156, 219);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 1;
            this.bOk.Text = "OK";
            this.bOk.UseVisualStyleBackColor = true;
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(237, 219);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 0;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // gbSelectType
            // 
            this.gbSelectType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSelectType.Controls.Add(this.rbAll);
            this.gbSelectType.Controls.Add(this.rbDistinct);
            this.gbSelectType.Controls.Add(this.rbNone);
            this.gbSelectType.Location = new System.Drawing.Point(12, 12);
            this.gbSelectType.Name = "gbSelectType";
            this.gbSelectType.Size = new System.Drawing.Size(300, 92);
            this.gbSelectType.TabIndex = 2;
            this.gbSelectType.TabStop = false;
            this.gbSelectType.Text = "SELECT Type";
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Location = new System.Drawing.Point(11, 65);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(44, 17);
            this.rbAll.TabIndex = 2;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "ALL";
            this.rbAll.UseVisualStyleBackColor = true;
            // 
            // rbDistinct
            // 
            this.rbDistinct.AutoSize = true;
            this.rbDistinct.Location = new System.Drawing.Point(11, 42);
            this.rbDistinct.Name = "rbDistinct";
            this.rbDistinct.Size = new System.Drawing.Size(75, 17);
            this.rbDistinct.TabIndex = 1;
            this.rbDistinct.TabStop = true;
            this.rbDistinct.Text = "DISTINCT";
            this.rbDistinct.UseVisualStyleBackColor = true;
            // 
            // rbNone
            // 
            this.rbNone.AutoSize = true;
            this.rbNone.Location = new System.Drawing.Point(11, 19);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(59, 17);
            this.rbNone.TabIndex = 0;
            this.rbNone.TabStop = true;
            this.rbNone.Text = "Default";
            this.rbNone.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.eTop);
            this.groupBox1.Controls.Add(this.cbStartingAt);
            this.groupBox1.Controls.Add(this.eStartingAt);
            this.groupBox1.Controls.Add(this.rbTop);
            this.groupBox1.Controls.Add(this.rbFirst);
            this.groupBox1.Controls.Add(this.rbAllRecords);
            this.groupBox1.Location = new System.Drawing.Point(12, 110);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 97);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SELECT";
            // 
            // eTop
            // 
            this.eTop.Location = new System.Drawing.Point(64, 64);
            this.eTop.Name = "eTop";
            this.eTop.Size = new System.Drawing.Size(46, 20);
            this.eTop.TabIndex = 4;
            // 
            // cbStartingAt
            // 
            this.cbStartingAt.AutoSize = true;
            this.cbStartingAt.Location = new System.Drawing.Point(123, 66);
            this.cbStartingAt.Name = "cbStartingAt";
            this.cbStartingAt.Size = new System.Drawing.Size(98, 17);
            this.cbStartingAt.TabIndex = 7;
            this.cbStartingAt.Text = "STARTING AT";
            this.cbStartingAt.UseVisualStyleBackColor = true;
            this.cbStartingAt.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // eStartingAt
            // 
            this.eStartingAt.Location = new System.Drawing.Point(227, 64);
            this.eStartingAt.Name = "eStartingAt";
            this.eStartingAt.Size = new System.Drawing.Size(52, 20);
            this.eStartingAt.TabIndex = 6;
            // 
            // rbTop
            // 
            this.rbTop.AutoSize = true;
            this.rbTop.Location = new System.Drawing.Point(11, 65);
            this.rbTop.Name = "rbTop";
            this.rbTop.Size = new System.Drawing.Size(47, 17);
            this.rbTop.TabIndex = 5;
            this.rbTop.TabStop = true;
            this.rbTop.Text = "TOP";
            this.rbTop.UseVisualStyleBackColor = true;
            this.rbTop.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // rbFirst
            // 
            this.rbFirst.AutoSize = true;
            this.rbFirst.Location = new System.Drawing.Point(11, 42);
            this.rbFirst.Name = "rbFirst";
            this.rbFirst.Size = new System.Drawing.Size(56, 17);
            this.rbFirst.TabIndex = 4;
            this.rbFirst.TabStop = true;
            this.rbFirst.Text = "FIRST";
            this.rbFirst.UseVisualStyleBackColor = true;
            this.rbFirst.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // rbAllRecords
            // 
            this.rbAllRecords.AutoSize = true;
            this.rbAllRecords.Location = new System.Drawing.Point(11, 19);
            this.rbAllRecords.Name = "rbAllRecords";
            this.rbAllRecords.Size = new System.Drawing.Size(74, 17);
            this.rbAllRecords.TabIndex = 3;
            this.rbAllRecords.TabStop = true;
            this.rbAllRecords.Text = "All records";
            this.rbAllRecords.UseVisualStyleBackColor = true;
            // 
            // QueryPropertiesSybaseForm
            // 
            this.AcceptButton = this.bOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(324, 254);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbSelectType);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "QueryPropertiesSybaseForm";
            this.Text = "Query Properties";
            this.gbSelectType.ResumeLayout(false);
            this.gbSelectType.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Methods

        protected override void LoadProps()
        {
            base.LoadProps();

            // obj must be a UnionSubQuery; the cast throws otherwise.
            usq = (UnionSubQuery)obj;
            // The mode and the extender both hang off this one expression, so all later reads and
            // writes go through it.
            selectExpression = usq.QueryAST;

            // A null or unrecognised select mode shows as Default.
            if (selectExpression.SelectMode != null)
            {
                if (selectExpression.SelectMode is SQLSubQuerySelectModeAll)
                {
                    rbAll.Checked = true;
                }
                else if (selectExpression.SelectMode is SQLSubQuerySelectModeDistinct)
                {
                    rbDistinct.Checked = true;
                }
                else
                {
                    rbNone.Checked = true;
                }
            }
            else
            {
                rbNone.Checked = true;
            }

            // The query's extender must be the Sybase extender type; any other type throws here.
            extender = (lanleRa.PelroTec.Engine.QueryBuilder.SybaseSubQuerySelectExpressionExtender)(selectExpression.Extender);

            // A null or unrecognised clause shows as All records.
            if (extender.Top != null)
            {
                if (extender.Top is SQLSubQueryFirstSkipClause)
                {
                    rbFirst.Checked = true;
                }
                else if (extender.Top is SQLSubQueryTopRows)
                {
                    rbTop.Checked = true;
                }
                else
                {
                    rbAllRecords.Checked = true;
                }
            }
            else
            {
                rbAllRecords.Checked = true;
            }

            // The text boxes are filled only for TOP; with FIRST or All records they keep their
            // designer-empty text.
            if (rbTop.Checked)
            {
                // The count is shown as SQL text, and SaveProps parses it back with
                // ParseExpression.
                eTop.Text = ((SQLSubQueryTopRows)extender.Top).Count.SimpleSQL(SQLContext.SQLBuilderExpression);

                cbStartingAt.Enabled = true;
                // A TOP clause with no starting node leaves the checkbox unticked and eStartingAt
                // empty.
                cbStartingAt.Checked = ((SQLSubQueryTopRows)extender.Top).Starting != null;

                if (cbStartingAt.Checked)
                {
                    eStartingAt.Text = ((SQLSubQueryTopRows)extender.Top).Starting.Token;
                }
            }
            // Setting Checked above does not raise the handler for every control, and rbAllRecords
            // has none, so the enabled state is synced once here.
            CheckedChanged(this, EventArgs.Empty);
        }

        protected override void SaveProps()
        {
            base.SaveProps();

            if (rbDistinct.Checked)
            {
                selectExpression.SelectMode = new SQLSubQuerySelectModeDistinct(SQLContext);
            }
            else if (rbAll.Checked)
            {
                selectExpression.SelectMode = new SQLSubQuerySelectModeAll(SQLContext);
            }
            else
            {
                // Default is stored as a null mode, which LoadProps reads back as Default.
                selectExpression.SelectMode = null;
            }

            // For example, switching from TOP 10 STARTING AT 5 to All records sets Top to null, so
            // both numbers are discarded rather than kept.
            if (rbAllRecords.Checked)
            {
                extender.Top = null;
            }
            else if (rbTop.Checked)
            {
                // A clause of another kind, such as FIRST, is dropped and replaced, while an
                // existing TOP clause is reused and only its fields are set.
                if (extender.Top != null && !(extender.Top is SQLSubQueryTopRows))
                {
                    extender.Top = null;
                }
                if (extender.Top == null)
                {
                    // A new TOP clause starts with no starting node, so the STARTING AT branch
                    // below decides whether one is added.
                    extender.Top = new SQLSubQueryTopRows(SQLContext);
                }

                ((SQLSubQueryTopRows)extender.Top).Count = SQLContext.ParseExpression(eTop.Text);

                // Unticking the checkbox removes the starting node, even if eStartingAt still
                // holds text.
                if (cbStartingAt.Checked)
                {
                    // An existing starting node is kept and only its token text is replaced.
                    if (((SQLSubQueryTopRows)extender.Top).Starting == null)
                    {
                        ((SQLSubQueryTopRows)extender.Top).Starting = new AstTokenNumber(SQLContext, eStartingAt.Text);
                    }
                    else
                    {
                        ((SQLSubQueryTopRows)extender.Top).Starting.Token = eStartingAt.Text;
                    }
                }
                else
                {
                    ((SQLSubQueryTopRows)extender.Top).Starting = null;
                }
            }
            else if (rbFirst.Checked)
            {
                // FIRST needs only the clause to exist; the dialog sets no count for it.
                if (extender.Top != null && !(extender.Top is SQLSubQueryFirstSkipClause))
                {
                    extender.Top = null;
                }
                if (extender.Top == null)
                {
                    // A FIRST clause that already exists is left as it was, so any values it
                    // already holds are kept.
                    extender.Top = new SQLSubQueryFirstSkipClause(SQLContext);
                }
            }
        }

        /// <summary>
        /// The parsed values are discarded; only the exception Int32.Parse throws on empty,
        /// non-numeric or out-of-Int32 text matters. The fields are checked only when TOP is
        /// chosen.
        /// </summary>
        protected override void CheckCanClose()
        {
            base.CheckCanClose();

            if (rbTop.Checked)
            {
                // For example, "10" passes, while "", "ten" or "3000000000" throws and the dialog
                // does not close.
                Int32.Parse(eTop.Text);

                if (cbStartingAt.Checked)
                {
                    Int32.Parse(eStartingAt.Text);
                }
            }
        }

        /// <summary>
        /// eTop and the STARTING AT checkbox are usable only with TOP, and eStartingAt also needs
        /// that checkbox ticked.
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            // For example, with TOP chosen and STARTING AT unticked, eTop and the checkbox are
            // enabled and eStartingAt is disabled.
            eTop.Enabled = rbTop.Checked;
            cbStartingAt.Enabled = rbTop.Checked;
            eStartingAt.Enabled = rbTop.Checked && cbStartingAt.Checked;
        }
        #endregion
    }
}
