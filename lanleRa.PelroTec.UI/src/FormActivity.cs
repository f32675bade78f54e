/*
 * Written for the build: the map activity window that the map list, the map setup screen and the
 * GP add-in open when a map is locked (message 1). It lists the MapActivity records, one for each
 * map a user or the service has opened with a lock, and Remove deletes the selected records, which
 * unlocks those maps; the callers then try to load the map again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
	public class FormActivity : PelroTecXtraForm
	{
		private GridControl gridControl1;
		private GridView gridView1;
		private PanelControl panelButtons;
		private SimpleButton btnRemove;
		private SimpleButton btnClose;

		public FormActivity()
		{
			InitializeComponent();
		}

		private void FormActivity_Load(object sender, EventArgs e)
		{
			BindGrid();
		}

		/// <summary>
		/// Deletes the selected lock records and lists the rest again.
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{
			List<MapActivity> selected = gridView1.GetSelectedRows().Select(x => gridView1.GetRow(x) as MapActivity).Where(x => x != null).ToList();
			foreach (MapActivity activity in selected)
			{
				activity.Delete();
			}
			BindGrid();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void BindGrid()
		{
			gridControl1.DataSource = EntityBase.GetList<MapActivity>().OrderBy(x => x.DateTime).ToList();
			btnRemove.Enabled = gridView1.RowCount > 0;
		}

		private void InitializeComponent()
		{
			this.gridControl1 = new GridControl();
			this.gridView1 = new GridView();
			this.panelButtons = new PanelControl();
			this.btnRemove = new SimpleButton();
			this.btnClose = new SimpleButton();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			this.gridControl1.Dock = DockStyle.Fill;
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AutoPopulateColumns = false;
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.Columns.AddRange(new[]
			{
				new GridColumn { FieldName = "Id", Caption = "Map Id", VisibleIndex = 0, Width = 150 },
				new GridColumn { FieldName = "AdUser", Caption = "User", VisibleIndex = 1, Width = 150 },
				new GridColumn { FieldName = "CheckType", Caption = "Type", VisibleIndex = 2, Width = 100 },
				new GridColumn { FieldName = "DateTime", Caption = "Date/Time", VisibleIndex = 3, Width = 140 }
			});
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnRemove);
			this.panelButtons.Controls.Add(this.btnClose);
			this.panelButtons.Dock = DockStyle.Bottom;
			this.panelButtons.Height = 40;
			this.panelButtons.Name = "panelButtons";
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new Point(12, 8);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new Size(100, 23);
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new Point(118, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			// 
			// FormActivity
			// 
			this.ClientSize = new Size(560, 320);
			this.Controls.Add(this.gridControl1);
			this.Controls.Add(this.panelButtons);
			this.HelpContextKey = 100058;
			this.Name = "FormActivity";
			this.Text = "Map Activity";
			this.Load += new EventHandler(this.FormActivity_Load);
			this.ResumeLayout(false);
		}
	}
}
