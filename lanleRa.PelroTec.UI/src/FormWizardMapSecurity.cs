/*
 * Shows users from the shared WizardSettings in a grid and reports through that object whether
 * this step ended normally. Load checks the shared Cancelled flag first and closes at once if it
 * is set. Otherwise it binds the GetUsers result and relabels two columns. The Next button raises
 * _safeClose before closing, and FormClosing sets Cancelled whenever that flag is still false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Wizard step listing users for map access. Next confirms; any other close cancels the wizard.
    /// </summary>
    public class FormWizardMapSecurity : Form
    {
        /// <summary>
        /// The caller's settings object; its Cancelled flag is read on Load and written on closing.
        /// </summary>
        private WizardSettings _wizardSettings;
        /// <summary>
        /// Stays false until Next is clicked, so the early close from Load also counts as
        /// cancelling.
        /// </summary>
        private bool _safeClose;

        private IContainer components;
        private Button button1;
        private BindingSource bindingSourceTemplates;
        private Label lblPrompt;
        private DataGridView dgvSecurity;

        public FormWizardMapSecurity(WizardSettings wizardSettings)
        {
            InitializeComponent();

            _wizardSettings = wizardSettings;
        }

        private void FormWizardTemplateList1_Load(object sender, EventArgs e)
        {
            // An earlier cancellation closes this step too.
            if (_wizardSettings.Cancelled == true)
            {
                Close();
                return;
            }

            // Columns are configured only after binding, because the grid builds its columns from
            // the DataSource.
            dgvSecurity.DataSource = _wizardSettings.GetUsers();

            ConfigureColumns();
        }

        private void ConfigureColumns()
        {
            // GetUsers must return UserID and UserName columns. Only these two are made read-only,
            // so any other column stays editable.
            dgvSecurity.Columns["UserID"].HeaderText = "User ID";
            dgvSecurity.Columns["UserID"].ReadOnly = true;
            dgvSecurity.Columns["UserName"].HeaderText = "User Name";
            dgvSecurity.Columns["UserName"].ReadOnly = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // This must be set before Close so FormClosing does not cancel the wizard.
            _safeClose = true;
            Close();
        }

        private void FormWizardMapSecurity_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When Load closes early, this sets Cancelled again, which keeps it true.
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
            components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormWizardMapSecurity));
            button1 = new Button();
            lblPrompt = new Label();
            bindingSourceTemplates = new BindingSource(components);
            dgvSecurity = new DataGridView();
            ((ISupportInitialize)bindingSourceTemplates).BeginInit();
            ((ISupportInitialize)dgvSecurity).BeginInit();
            SuspendLayout();
            // 
            // button1
            // 
            button1.Location = new Point(447, 327);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 0;
            button1.Text = "Next >>";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // 
            // lblPrompt
            // 
            lblPrompt.AutoSize = true;
            lblPrompt.Location = new Point(12, 8);
            lblPrompt.Name = "lblPrompt";
            lblPrompt.Size = new Size(298, 13);
            lblPrompt.TabIndex = 9;
            lblPrompt.Text = "Select which users should have access to the imported maps.";
            // 
            // dgvSecurity
            // 
            dgvSecurity.AllowDrop = true;
            dgvSecurity.AllowUserToAddRows = false;
            dgvSecurity.AllowUserToDeleteRows = false;
            dgvSecurity.AllowUserToResizeColumns = false;
            dgvSecurity.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.Gainsboro;
            dgvSecurity.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvSecurity.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvSecurity.BackgroundColor = SystemColors.Control;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dgvSecurity.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvSecurity.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dgvSecurity.DefaultCellStyle = dataGridViewCellStyle3;
            dgvSecurity.Location = new Point(2, 30);
            dgvSecurity.MultiSelect = false;
            dgvSecurity.Name = "dgvSecurity";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            dgvSecurity.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dgvSecurity.RowHeadersVisible = false;
            dgvSecurity.RowTemplate.Resizable = DataGridViewTriState.False;
            dgvSecurity.ScrollBars = ScrollBars.Vertical;
            dgvSecurity.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSecurity.Size = new Size(520, 293);
            dgvSecurity.TabIndex = 10;
            // 
            // FormWizardMapSecurity
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(525, 352);
            Controls.Add(dgvSecurity);
            Controls.Add(lblPrompt);
            Controls.Add(button1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormWizardMapSecurity";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Setup Security";
            Load += new EventHandler(FormWizardTemplateList1_Load);
            FormClosing += new FormClosingEventHandler(FormWizardMapSecurity_FormClosing);
            ((ISupportInitialize)bindingSourceTemplates).EndInit();
            ((ISupportInitialize)dgvSecurity).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
