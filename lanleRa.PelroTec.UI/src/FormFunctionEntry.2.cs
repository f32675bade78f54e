/*
 * A dialog steps through each parameter of a reflected method, one at a time. For each parameter
 * it collects text, either typed as a constant or copied from a picked column's name. When the
 * form closes, it builds a call string "fn.Name(a,b)" into Result. The _position index drives the
 * prompt, the column list and the button labels. Entered values sit in _values, one slot per
 * parameter. Any close, including Cancel, runs SetResult, so slots never visited become empty
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public partial class FormFunctionEntry : Form
    {
        private MethodInfo _info;
        private string _prompt = "Function {0} : returns type  {1}.";
        private string _result;
        private ParameterInfo[] _parameterInfo;
        private int _position;
        private int _count;
        private string[] _values;
        private List<CodeColumn> _columns;

        public string Result
        {
            get { return _result; }
        }

        public FormFunctionEntry(MethodInfo methodInfo, string result, List<CodeColumn> columns)
        {
            InitializeComponent();
            _info = methodInfo;
            // This value only holds until closing, when SetResult overwrites it.
            _result = result;

            _parameterInfo = _info.GetParameters();
            _count = _parameterInfo.Length;
            _values = new string[_parameterInfo.Length ];
            _columns = columns;
        }

        private void FormFunctionEntry_Load(object sender, EventArgs e)
        {
            RoutineHelper.CentreWindowsForm(this);

            if (_count <= 0)
            {
                Close();
                return;
            }

            SetPrompt();
        }

        private void Initialise()
        {
        }

        private void SetPrompt()
        {
            Text = string.Format (_prompt, _info.Name, _info.ReturnType.Name);
            lblParameter.Text = CurrentParameter().Name;
            // The null check is needed because slots stay null until the user moves past them with
            // the action button.
            txtDummy.Text = _values[_position] ?? string.Empty;
            cmbColumn.DataSource = DataTypeMatchList();
            cmbColumn.ValueMember = "ColumnName";
            cmbColumn.ValueMember = "ColumnName";
            cmbColumn.SelectedIndex = -1;
        }

        /// <summary>
        /// Keeps the columns whose ColumnType matches the short type name, such as "Int32" for an
        /// int parameter. If no column matches, it offers the whole list instead.
        /// </summary>
        private List <CodeColumn > DataTypeMatchList()
        {
            List<CodeColumn> columns = new List<CodeColumn>();

            foreach (CodeColumn c in _columns)
            {
                if (c.ColumnType == CurrentParameter().ParameterType.Name)
                {
                    columns.Add(c);
                }
            }

            if (columns.Count == 0)
            {
                columns = _columns;
            }

            return columns;
        }

        private ParameterInfo CurrentParameter()
        {
            return _parameterInfo[_position];
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves the trimmed text into the current slot, then either moves forward or closes on the
        /// last parameter. For example, with three parameters, a click at position 2 closes the
        /// form.
        /// </summary>
        private void btnAction_Click(object sender, EventArgs e)
        {
            _values[_position] = txtDummy.Text.Trim();
            if (_position != _count - 1)
            {
                _position++;
            }
            else
            {
                 Close();
            }
            CheckComplete();
            SetPrompt();
        }

        /// <summary>
        /// Labels the action button "Finish" on the last parameter and "Next&gt;&gt;" otherwise.
        /// The Previous button is disabled only at the first parameter.
        /// </summary>
        private void CheckComplete()
        {
            if (_position == _count - 1)
            {
                btnAction.Text = "Finish";
            }
            else
            {
                btnAction.Text = "Next>>";
            }

            if (_position == 0)
            {
                btnPrev.Enabled = false;
            }
            else
            {
                btnPrev.Enabled = true;
            }
        }

        /// <summary>
        /// Adds every slot followed by a comma, then cuts off the last comma. For example, values
        /// {"a","b"} give "fn.F(a,b," and then "fn.F(a,b)". With no parameters the result is
        /// "fn.F()".
        /// </summary>
        private void SetResult()
        {
            _result = "fn." + _info.Name + "(";

            if (_count <= 0)
            {
                _result += ")";
            }
            else
            {
                foreach (string s in _values)
                {
                    _result += s + ",";
                }
                _result = _result.Substring(0, _result.Length - 1) + ")";
            }
        }

        /// <summary>
        /// The text in the box is not saved when stepping back, so only the action button stores
        /// values.
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (_position != 0)
            {
                _position--;
            }

            SetPrompt();
            btnAction.Text = "Next>>";
        }

        private void FormFunctionEntry_FormClosing(object sender, FormClosingEventArgs e)
        {
            SetResult();
        }

        /// <summary>
        /// The combo box and text box share one spot, so only one of them is shown at a time.
        /// </summary>
        private void chkConstant_CheckedChanged(object sender, EventArgs e)
        {
            cmbColumn.Visible = !chkConstant.Checked;
            txtDummy.Visible = chkConstant.Checked;
        }

        private void cmbColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmbColumn_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectedValue is the column's ColumnName because of ValueMember. It goes into the
            // text box, which is what gets stored.
            txtDummy.Text = cmbColumn.SelectedValue.ToString();
        }
    }
}
