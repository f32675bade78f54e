/*
 * Written for the build from its caller (FormImport): asks which tenant of this installation an
 * imported tenant that does not exist here maps to. The list offers the technical names of the
 * stored tenants whose type comes from the connector's assembly; a name can also be typed. OK
 * writes the choice into the mapping's TargetTenant and the tenant's NewTechnicalName; Cancel
 * keeps the imported name.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;

namespace lanleRa.PelroTec.UI
{
    public class FormImportTenantSelect : PelroTecXtraForm
    {
        private readonly InvalidTenant _tenant;
        private readonly Assembly _assembly;
        private readonly ImportMapping _mapping;

        private LabelControl lblTenant;
        private ComboBoxEdit cmbTarget;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public FormImportTenantSelect(InvalidTenant tenant, Assembly assembly, ImportMapping mapping, Connector connector)
        {
            InitializeComponent();
            _tenant = tenant;
            _assembly = assembly;
            _mapping = mapping;
            // The target is preset to the imported technical name here, so closing the dialog any
            // way other than OK leaves the mapping pointing at that name.
            _mapping.TargetTenant = tenant.TechnicalName;
            // InitializeComponent has already set Text to "Select Tenant", so the caption becomes
            // "Select Tenant - " followed by the connector's name; it must run first.
            Text = string.Format("{0} - {1}", Text, connector.Name);
            lblTenant.Text = string.Format("The {0} tenant {1} ({2}) does not exist here. Select the tenant to use instead:",
                connector.Name, tenant.Name, tenant.TechnicalName);
        }

        private void FormImportTenantSelect_Load(object sender, EventArgs e)
        {
            // Every stored TenantBase is loaded by the query and then filtered in memory by the
            // assembly of its runtime type. Distinct drops repeated technical names, and OrderBy
            // sorts the rest with the default string comparison.
            var names = EntityBase.GetByQuery<TenantBase>("from TenantBase")
                .Where(t => t.GetType().Assembly == _assembly)
                .Select(t => t.TechnicalName).Distinct().OrderBy(n => n);
            foreach (var name in names)
            {
                cmbTarget.Properties.Items.Add(name);
            }
            // The items are filled first and the text is set afterwards, so the imported name is
            // preselected even when it is not in the list.
            cmbTarget.Text = _tenant.TechnicalName;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Trim removes any surrounding spaces. A blank entry becomes an empty string and is
            // stored as it is.
            _mapping.TargetTenant = cmbTarget.Text.Trim();
            _tenant.NewTechnicalName = _mapping.TargetTenant;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// AcceptButton and CancelButton make Enter and Escape run the two click handlers. Load is
        /// hooked here, so the list is filled when the form is first shown.
        /// </summary>
        private void InitializeComponent()
        {
            lblTenant = new LabelControl();
            cmbTarget = new ComboBoxEdit();
            btnOk = new SimpleButton();
            btnCancel = new SimpleButton();
            SuspendLayout();
            lblTenant.Location = new System.Drawing.Point(12, 12);
            lblTenant.Name = "lblTenant";
            lblTenant.Size = new System.Drawing.Size(400, 32);
            cmbTarget.Location = new System.Drawing.Point(12, 50);
            cmbTarget.Name = "cmbTarget";
            cmbTarget.Size = new System.Drawing.Size(400, 20);
            btnOk.Location = new System.Drawing.Point(256, 84);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.Text = "OK";
            btnOk.Click += btnOk_Click;
            btnCancel.Location = new System.Drawing.Point(337, 84);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(424, 119);
            Controls.Add(lblTenant);
            Controls.Add(cmbTarget);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            HelpContextKey = 100012;
            Name = "FormImportTenantSelect";
            Text = "Select Tenant";
            Load += FormImportTenantSelect_Load;
            ResumeLayout(false);
        }
    }
}
