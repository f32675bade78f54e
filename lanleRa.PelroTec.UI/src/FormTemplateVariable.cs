/*
 * Written for the build (FormScriptTemplate opens it from Add Variable; the repo lacks it): adds
 * one template variable (name, prompt, kind) that templates then use as "{NAME}". A name is
 * required (message 257), so is a prompt (256), and the name must be new (258).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Collects a name, prompt and kind for one new template variable and saves it as a
    /// TemplateVariable entity when OK passes three checks in turn: a non-blank name, a non-blank
    /// prompt, then a name not already found. A failed check shows a warning and returns, so the
    /// form stays open with the user's input. Success sets DialogResult to OK and closes.
    /// </summary>
    public class FormTemplateVariable : PelroTecXtraForm
    {
        private TextEdit txtName;
        private TextEdit txtPrompt;
        private ComboBoxEdit cmbType;
        private SimpleButton btnOk;

        public FormTemplateVariable()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim() == string.Empty)
            {
                MessageHelper.Show(257, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (txtPrompt.Text.Trim() == string.Empty)
            {
                MessageHelper.Show(256, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The lookup uses the same trimmed name that is saved, so "  ABC " is refused if "ABC"
            // exists.
            if (TemplateVariable.FindByName(txtName.Text.Trim()) != null)
            {
                MessageHelper.Show(258, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The cast relies on cmbType holding only TemplateVariableType values: its items come
            // from Enum.GetValues, typing is disabled and it starts at FreeText.
            new TemplateVariable { Name = txtName.Text.Trim(), Prompt = txtPrompt.Text.Trim(), DataType = (TemplateVariableType)cmbType.EditValue }.Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            txtName = new TextEdit();
            txtPrompt = new TextEdit();
            cmbType = new ComboBoxEdit();
            btnOk = new SimpleButton();
            txtName.Properties.CharacterCasing = CharacterCasing.Upper;
            cmbType.Properties.Items.AddRange(Enum.GetValues(typeof(TemplateVariableType)));
            cmbType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cmbType.EditValue = TemplateVariableType.FreeText;
            btnOk.Text = "OK";
            btnOk.Click += btnOk_Click;
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layout.Controls.Add(new ScLabel { Text = "Name" }, 0, 0);
            layout.Controls.Add(txtName, 1, 0);
            layout.Controls.Add(new ScLabel { Text = "Prompt" }, 0, 1);
            layout.Controls.Add(txtPrompt, 1, 1);
            layout.Controls.Add(new ScLabel { Text = "Type" }, 0, 2);
            layout.Controls.Add(cmbType, 1, 2);
            layout.Controls.Add(btnOk, 1, 3);
            txtName.Dock = txtPrompt.Dock = cmbType.Dock = DockStyle.Fill;
            ClientSize = new Size(380, 150);
            Controls.Add(layout);
            HelpContextKey = (int)HelpContentIndex.lanleRa_PelroTec_UI_FormTemplateVariable;
            MinimizeBox = false;
            Name = "FormTemplateVariable";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Template Variable";
        }
    }
}
