/*
 * A step-by-step dialog that collects one value per function parameter and builds call text such
 * as fn.Name(a,b). _position indexes both the parameter list and the values array. Next stores the
 * text box value in the current slot and then advances. Previous steps back, and SetPrompt
 * refreshes the label and column list for the current parameter. Picking a column copies its name
 * into the text box, so the stored value always comes from txtDummy whether a column or a constant
 * was chosen. SetResult runs on every close, Cancel included, and Result returns the text it
 * built.
 */
namespace lanleRa.PelroTec.UI
{
    using System;
    using DevExpress.XtraEditors;
    using System.Collections.Generic;
    using lanleRa.PelroTec.Engine;
    using lanleRa.PelroTec.Common;

    public class FormFunctionEntry : PelroTecXtraForm
    {
        private List<CodeColumn> _columns;
        /// <summary>
        /// Set once from the parameter count; it sizes _values and marks the last slot as _count -
        /// 1.
        /// </summary>
        private int _count = 0;
        private string _methodName;
        private List<KeyValuePair<string, string>> _parameters;
        private int _position = 0;
        /// <summary>
        /// Placeholders are the method name and the return type.
        /// </summary>
        private string _prompt = "Function {0} : returns type  {1}.";
        private string _result;
        private string _returnType;
        private string[] _values;
        private System.ComponentModel.IContainer components;
        private TextEdit txtDummy;
        private SimpleButton btnAction;
        private CheckEdit chkConstant;
        private SimpleButton btnPrev;
        private SimpleButton btnCancel;
        private ScLabel lblParameter;
        private LookUpEdit cmbColumn;

        public FormFunctionEntry(string methodName, string returnType, List<KeyValuePair<string, string>> parameters, string result, List<CodeColumn> columns)
        {
            this.InitializeComponent();
            this._methodName = methodName;
            this._returnType = returnType;
            this._result = result;
            this._parameters = parameters;
            this._count = this._parameters.Count;
            this._values = new string[this._count];
            this._columns = columns;
        }

        private void btnAction_Click(object sender, EventArgs e)
        {
            // The value is stored before moving. On the last slot the form is closed instead of
            // advanced, so _position stays in range for the calls below.
            this._values[this._position] = this.txtDummy.Text.Trim();
            if (this._position != (this._count - 1))
            {
                this._position++;
            }
            else
            {
                this.Close();
            }
            this.CheckComplete();
            this.SetPrompt();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Stepping back does not save the current entry; the slot keeps the value stored by an
            // earlier Next.
            if (this._position != 0)
            {
                this._position--;
            }
            this.SetPrompt();
            this.btnAction.Text = "Next>>";
        }

        private void chkConstant_CheckedChanged(object sender, EventArgs e)
        {
            // Exactly one of the column lookup and the constant box is visible at a time.
            this.cmbColumn.Visible = !this.chkConstant.Checked;
            this.txtDummy.Visible = this.chkConstant.Checked;
        }

        private void cmbColumn_EditValueChanged(object sender, EventArgs e)
        {
            // Copies the chosen column name into txtDummy, which btnAction reads; a null selection
            // clears it.
            this.txtDummy.Text = this.cmbColumn.EditValue == null ? string.Empty : this.cmbColumn.EditValue.ToString();
        }

        private void CheckComplete()
        {
            if (this._position == (this._count - 1))
            {
                this.btnAction.Text = "Finish";
            }
            else
            {
                this.btnAction.Text = "Next>>";
            }
            if (this._position == 0)
            {
                this.btnPrev.Enabled = false;
            }
            else
            {
                this.btnPrev.Enabled = true;
            }
        }

        private KeyValuePair<string, string> CurrentParameter()
        {
            return this._parameters[this._position];
        }

        /// <summary>
        /// Offers columns whose ColumnType equals the current parameter's Value. If none match, for
        /// example a parameter of type "int" when no column has that type, the whole list is
        /// offered.
        /// </summary>
        private List<CodeColumn> DataTypeMatchList()
        {
            List<CodeColumn> list = new List<CodeColumn>();
            foreach (CodeColumn column in this._columns)
            {
                if (column.ColumnType == this.CurrentParameter().Value)
                {
                    list.Add(column);
                }
            }
            if (list.Count == 0)
            {
                // This hands back the _columns list itself, not a copy.
                list = this._columns;
            }
            return list;
        }

        private void FormFunctionEntry_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.SetResult();
        }

        private void FormFunctionEntry_Load(object sender, EventArgs e)
        {
            // With no parameters the dialog closes at once, and SetResult yields "fn.Name()".
            if (this._count <= 0)
            {
                this.Close();
            }
            else
            {
                this.SetPrompt();
            }
        }

        private void SetPrompt()
        {
            this.Text = string.Format(this._prompt, this._methodName, this._returnType);
            this.lblParameter.Text = this.CurrentParameter().Key;
            // Display and value members are both ColumnName, so EditValue is the column's name.
            this.cmbColumn.Properties.DataSource = this.DataTypeMatchList();
            this.cmbColumn.Properties.DisplayMember = "ColumnName";
            this.cmbColumn.Properties.ValueMember = "ColumnName";
            this.cmbColumn.ItemIndex = -1;
            this.txtDummy.Text = this._values[this._position] ?? string.Empty;
        }

        private void SetResult()
        {
            // For method "Add" with values "a" and "b", this builds "fn.Add(a,b,", then the
            // trailing comma is cut to give "fn.Add(a,b)". Slots never filled are null and join as
            // empty text, for example "fn.Add(a,)".
            this._result = "fn." + this._methodName + "(";
            if (this._count <= 0)
            {
                this._result = this._result + ")";
            }
            else
            {
                foreach (string str in this._values)
                {
                    this._result += str + ",";
                }
                this._result = this._result.Substring(0, this._result.Length - 1) + ")";
            }
        }

        public string Result
        {
            get
            {
                return this._result;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtDummy = new TextEdit();
            this.btnAction = new SimpleButton();
            this.chkConstant = new CheckEdit();
            this.btnPrev = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.lblParameter = new ScLabel();
            this.cmbColumn = new LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDummy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkConstant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbColumn.Properties)).BeginInit();
            this.SuspendLayout();
            this.txtDummy.Location = new System.Drawing.Point(134, 5);
            this.txtDummy.Name = "txtDummy";
            this.txtDummy.Size = new System.Drawing.Size(274, 20);
            this.txtDummy.TabIndex = 1;
            this.btnAction.Location = new System.Drawing.Point(333, 29);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(75, 23);
            this.btnAction.TabIndex = 2;
            this.btnAction.Text = "Next >>";
            this.btnAction.Click += new EventHandler(this.btnAction_Click);
            this.chkConstant.Location = new System.Drawing.Point(15, 33);
            this.chkConstant.Name = "chkConstant";
            this.chkConstant.Properties.Caption = "Use Constant";
            this.chkConstant.Size = new System.Drawing.Size(90, 19);
            this.chkConstant.TabIndex = 3;
            this.chkConstant.CheckedChanged += new EventHandler(this.chkConstant_CheckedChanged);
            this.btnPrev.Enabled = false;
            this.btnPrev.Location = new System.Drawing.Point(252, 29);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(75, 23);
            this.btnPrev.TabIndex = 5;
            this.btnPrev.Text = "<< Previous";
            this.btnPrev.Click += new EventHandler(this.btnPrev_Click);
            this.btnCancel.Location = new System.Drawing.Point(171, 29);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.lblParameter.Location = new System.Drawing.Point(12, 8);
            this.lblParameter.Name = "lblParameter";
            this.lblParameter.Size = new System.Drawing.Size(0, 13);
            this.lblParameter.TabIndex = 7;
            this.cmbColumn.Location = new System.Drawing.Point(134, 4);
            this.cmbColumn.Name = "cmbColumn";
            this.cmbColumn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbColumn.Properties.NullText = "";
            this.cmbColumn.Size = new System.Drawing.Size(274, 20);
            this.cmbColumn.TabIndex = 8;
            this.cmbColumn.EditValueChanged += new EventHandler(this.cmbColumn_EditValueChanged);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 56);
            this.Controls.Add(this.cmbColumn);
            this.Controls.Add(this.lblParameter);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.chkConstant);
            this.Controls.Add(this.btnAction);
            this.Controls.Add(this.txtDummy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpContextKey = 100004;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFunctionEntry";
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormFunctionEntry_FormClosing);
            this.Load += new EventHandler(this.FormFunctionEntry_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtDummy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkConstant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbColumn.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
