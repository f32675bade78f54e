/*
 * Shows a wizard step where the user picks the destination company and stores the choice in the
 * WizardSettings passed to the constructor. On load it closes at once if Cancelled is already set;
 * otherwise Fill loads the company list into the drop-down. Next saves the selected INTERID as
 * DestinationCompanyId, and any other close marks the wizard Cancelled.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public class FormWizardSelectCompany2 : Form
    {
        private WizardSettings _wizardSettings;
        /// <summary>
        /// Set only by Next just before Close, so FormClosing can tell a finished step from any
        /// other close.
        /// </summary>
        private bool _safeClose;

        private IContainer components;
        private Button button1;
        private TextBox textBox1;
        private Label label1;
        private ComboBox cmbCompany;

        public FormWizardSelectCompany2(WizardSettings wizardSettings)
        {
            InitializeComponent();

            _wizardSettings = wizardSettings;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // With nothing chosen, the click is ignored and the form stays open.
            if (cmbCompany.SelectedIndex == -1)
                return;

            _wizardSettings.DestinationCompanyId = cmbCompany.SelectedValue.ToString();
            _safeClose = true;
            Close();
        }

        private void FormWizardSelectCompany2_Load(object sender, EventArgs e)
        {
            if (_wizardSettings.Cancelled == true)
            {
                Close();
                return;
            }

            Fill();

        }

        private void Fill()
        {
            try
            {
                _wizardSettings.DataHelper.Execute = "select CMPNYNAM,INTERID from DYNAMICS.dbo.SY01500";
                DataSet ds = _wizardSettings.DataHelper.FillDataSet();

                cmbCompany.DataSource = ds.Tables[0];
                // Column 1 (INTERID) is the stored value and column 0 (CMPNYNAM) the shown text.
                cmbCompany.ValueMember = ds.Tables[0].Columns[1].ColumnName;
                cmbCompany.DisplayMember = ds.Tables[0].Columns[0].ColumnName;
                cmbCompany.SelectedIndex = -1;
            }
            catch (Exception)
            {
                // On failure the list stays empty, so Next does nothing and closing cancels the
                // wizard.
                MessageBox.Show("Could not connect to the Dynamics GP system.", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void FormWizardSelectCompany2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_safeClose == false)
                _wizardSettings.Cancelled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormWizardSelectCompany2));
            button1 = new Button();
            textBox1 = new TextBox();
            label1 = new Label();
            cmbCompany = new ComboBox();
            SuspendLayout();
            // 
            // button1
            // 
            button1.Location = new Point(449, 327);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 0;
            button1.Text = "Next >>";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // 
            // textBox1
            // 
            textBox1.BackColor = SystemColors.Control;
            textBox1.BorderStyle = BorderStyle.None;
            textBox1.Location = new Point(12, 8);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(511, 27);
            textBox1.TabIndex = 1;
            textBox1.Text = "Select which company database  the template packages will be imported into.";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(63, 132);
            label1.Name = "label1";
            label1.Size = new Size(107, 13);
            label1.TabIndex = 3;
            label1.Text = "Destination Company";
            // 
            // cmbCompany
            // 
            cmbCompany.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCompany.FormattingEnabled = true;
            cmbCompany.Location = new Point(66, 148);
            cmbCompany.Name = "cmbCompany";
            cmbCompany.Size = new Size(374, 21);
            cmbCompany.TabIndex = 4;
            // 
            // FormWizardSelectCompany2
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(525, 352);
            Controls.Add(cmbCompany);
            Controls.Add(label1);
            Controls.Add(textBox1);
            Controls.Add(button1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormWizardSelectCompany2";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Select Company";
            Load += new EventHandler(FormWizardSelectCompany2_Load);
            FormClosing += new FormClosingEventHandler(FormWizardSelectCompany2_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
