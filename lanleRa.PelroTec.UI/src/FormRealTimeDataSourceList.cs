/*
 * Written for the build from its caller (the GP add-in's menu, which opens it with no arguments):
 * the real-time data sources. Lists each source with its entity, technical name, kind, whether its
 * triggers are registered and how many maps it runs on create, update and delete.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Lists the real-time data sources in a read-only grid that FillSources builds from a
    /// DataTable when the form loads. The Close button is the form's only action.
    /// </summary>
    public class FormRealTimeDataSourceList : PelroTecXtraForm
    {
        private DataGridView dgvSources;
        private SimpleButton btnClose;

        public FormRealTimeDataSourceList()
        {
            InitializeComponent();
        }

        private void FormRealTimeDataSourceList_Load(object sender, EventArgs e)
        {
            FillSources();
        }

        private void FillSources()
        {
            // The table is built from scratch and replaces the grid's source, so each call shows a
            // fresh snapshot.
            var table = new DataTable();
            table.Columns.Add("Id", typeof(Guid));
            table.Columns.Add("Entity");
            table.Columns.Add("Technical Name");
            table.Columns.Add("Type");
            // The typed bool and int columns let the grid show check boxes and sort the counts as
            // numbers.
            table.Columns.Add("Registered", typeof(bool));
            table.Columns.Add("Create Maps", typeof(int));
            table.Columns.Add("Update Maps", typeof(int));
            table.Columns.Add("Delete Maps", typeof(int));
            // Rows are ordered by entity description, ascending.
            foreach (var source in EntityBase.GetList<RealTimeDataSourceBase>().OrderBy(s => s.EntityDescription))
            {
                // Type is each source's runtime class name, and each map column holds the count of
                // the matching linked-map list.
                table.Rows.Add(source.Id, source.EntityDescription, source.EntityTechnicalName, source.GetType().Name, source.Registered,
                    source.LinkedMapsForCreate.Count, source.LinkedMapsForUpdate.Count, source.LinkedMapsForDelete.Count);
            }
            // The grid generates its columns from the table, so the headers are the column names
            // added above.
            dgvSources.DataSource = table;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            dgvSources = new DataGridView();
            btnClose = new SimpleButton();
            SuspendLayout();
            dgvSources.AllowUserToAddRows = false;
            dgvSources.AllowUserToDeleteRows = false;
            dgvSources.ReadOnly = true;
            dgvSources.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvSources.Location = new System.Drawing.Point(12, 12);
            dgvSources.Name = "dgvSources";
            dgvSources.Size = new System.Drawing.Size(660, 300);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Location = new System.Drawing.Point(597, 322);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.Text = "Close";
            btnClose.Click += btnClose_Click;
            ClientSize = new System.Drawing.Size(684, 357);
            Controls.Add(dgvSources);
            Controls.Add(btnClose);
            Name = "FormRealTimeDataSourceList";
            Text = "Real-Time Data Sources";
            Load += FormRealTimeDataSourceList_Load;
            ResumeLayout(false);
        }
    }
}
