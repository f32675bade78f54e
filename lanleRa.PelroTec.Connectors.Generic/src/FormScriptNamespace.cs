/*
 * Lets the user pick an assembly, list the namespaces it contains that aren't yet configured, and
 * edit the setup's default namespace list. An assembly is chosen by typed name when radio index 0
 * is selected, or through a file browser when index 1 is selected. The Load handler must run
 * first: it takes the live list from the setup and keeps copies of every entry. Add puts new
 * entries into the live list and drops any pending delete of the same entry, while Remove queues
 * entries that existed at load for deletion. OK deletes the queued entries and saves the list,
 * Cancel only closes, and both call ClearNameSpaces on the setup first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using lanleRa.PelroTec.Connectors.Generic.Properties;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Generic
{
	public class FormScriptNamespace : PelroTecXtraForm
	{
		#region Instance Variables

		/// <summary>
		/// This is the same list object the setup returns, so Add and Remove edit it in place. It
		/// stays null until the Load handler runs.
		/// </summary>
		private IList<ScriptNamespace> _namespaces;
		/// <summary>
		/// Copies of the entries taken at load. Remove compares against them by namespace and path
		/// to decide whether a removed entry must be deleted on OK.
		/// </summary>
		private readonly IList<ScriptNamespace> _original = new List<ScriptNamespace>();
		/// <summary>
		/// Entries to delete when OK is clicked. Re-adding the same namespace and path takes the
		/// entry back out of this list.
		/// </summary>
		private readonly IList<ScriptNamespace> _deletes = new List<ScriptNamespace>();
		/// <summary>
		/// The assembly last loaded by either input handler. Add refuses to run while this is null.
		/// </summary>
		private Assembly _assembly;

		#endregion

		#region Designer Variables

		private System.ComponentModel.IContainer components;
		private ListBox lbNamespace;
		private BindingSource bindingSource1;
		private DevExpress.XtraEditors.ButtonEdit txtAssembly;
		private TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.RadioGroup radioGroup;
		private DevExpress.XtraEditors.LabelControl lblAssembly;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private SplitContainer splitContainer1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private TableLayoutPanel tableLayoutPanel2;
		private DevExpress.XtraGrid.GridControl gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private GridColumn colColumn;
		private DevExpress.XtraBars.BarButtonItem barButtonCancel;
		private DevExpress.Utils.ImageCollection imageCollection1;
		private DevExpress.XtraEditors.SimpleButton buttonAdd;
		private DevExpress.XtraEditors.SimpleButton buttonRemove;
		private DevExpress.XtraBars.BarButtonItem barButtonOK;

		#endregion

		public FormScriptNamespace()
		{
			InitializeComponent();
		}

		#region Event Handling Methods

		private void FormScriptNamespace_Load(object sender, EventArgs e)
		{
			var setup = SessionFactory.GetSetup();
			_namespaces = setup.Namespaces;
			radioGroup.SelectedIndex = 0;

			// The copies are new objects, so later edits to the live entries leave this snapshot
			// unchanged.
			foreach (var ns in _namespaces)
				_original.Add(new ScriptNamespace
				{
					IsSystem = ns.IsSystem,
					NamespaceString = ns.NamespaceString,
					AssemblyPath = ns.AssemblyPath
				});

			SetupColumns();
			BindGrid();
			SetFormControls();
		}

		private void txtAssembly_Leave(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(txtAssembly.Text)) return;
			// Only name mode (index 0) resolves the assembly when focus leaves the box. File mode
			// loads in the browse handler instead.
			if (radioGroup.SelectedIndex != 0) return;

			lbNamespace.Items.Clear();

			try
			{
				Cursor = Cursors.WaitCursor;
				// When no assembly matches the name, this returns null. Listing its types then
				// throws, and the catch below shows that message.
				_assembly = Assembly.LoadWithPartialName(txtAssembly.Text);
				var msg = string.Empty;
				LoadAssemblyNamespaces(_assembly, out msg);

				if (!string.IsNullOrEmpty(msg))
					MessageHelper.Show(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning);

				SetFormControls();
			}
			catch (Exception ex)
			{
				MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void txtAssembly_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			var openDialog = new OpenFileDialog();
			openDialog.Filter = "All files (*.*)|*.dll";
			openDialog.CheckFileExists = false;
			openDialog.CheckPathExists = false;
			openDialog.Title = "Select an assembly.";

			var error = string.Empty;

			try
			{
				// Starts the browser in the folder of the current path, so "C:\libs\a.dll" gives
				// "C:\libs". Text with no backslash makes LastIndexOf return -1, and the empty
				// catch swallows the Substring error that follows.
				if (!string.IsNullOrEmpty(txtAssembly.Text))
					openDialog.InitialDirectory =
						txtAssembly.Text.Substring(0, txtAssembly.Text.LastIndexOf("\\", StringComparison.InvariantCulture));
			}
			catch
			{
				// Do Nothing
			}

			if (openDialog.ShowDialog() == DialogResult.OK)
			{
				txtAssembly.Text = openDialog.FileName;
				try
				{
					Cursor = Cursors.WaitCursor;
					_assembly = Assembly.LoadFrom(openDialog.FileName);
					LoadAssemblyNamespaces(_assembly, out error);

					if (!string.IsNullOrEmpty(error))
						MessageHelper.Show(error, MessageBoxButtons.OK, MessageBoxIcon.Warning);

					SetFormControls();
				}
				catch (Exception ex)
				{
					MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				finally
				{
					Cursor = Cursors.Default;
				}
			}

			openDialog.Dispose();
		}

		private void barButtonOk_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			foreach (var ns in _deletes)
				try
				{
					// Each deletion is looked up again by its namespace string, before the live
					// list is saved. A failure is reported and the remaining deletes still run.
					EntityBase.Get<ScriptNamespace>(ns.NamespaceString).Delete();
				}
				catch (Exception ex)
				{
					MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

			// Saves every entry in the live list, not only the ones added in this session.
			foreach (var ns in _namespaces)
				ns.Save();

			SessionFactory.GetSetup().ClearNameSpaces();

			Close();
		}

		private void barButtonCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			SessionFactory.GetSetup().ClearNameSpaces();
			Close();
		}

		private void radioGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (radioGroup.SelectedIndex == 1)
			{
				// In file mode the box is read-only, so the browse button is the only way to
				// supply a path.
				txtAssembly.Properties.Buttons[0].Enabled = true;
				txtAssembly.Properties.ReadOnly = true;
				txtAssembly.Text = string.Empty;
				txtAssembly.Properties.Buttons[0].Visible = true;
				lblAssembly.Text = "Assembly";
				lbNamespace.Items.Clear();
				SetFormControls();
			}
			else
			{
				// In name mode the user types an assembly name, which is resolved when focus
				// leaves the box.
				txtAssembly.Properties.ReadOnly = false;
				txtAssembly.Text = string.Empty;
				txtAssembly.Properties.Buttons[0].Visible = false;
				lblAssembly.Text = "Assembly Name";
				lbNamespace.Items.Clear();
				SetFormControls();
			}
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			var error = string.Empty;

			if (_assembly == null)
			{
				MessageHelper.Show(330, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if (lbNamespace.SelectedItems.Count == 0)
			{
				MessageHelper.Show(331, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// The duplicate check compares the namespace string only. A namespace already
			// configured from any assembly is skipped.
			foreach (var selectedItem in lbNamespace.SelectedItems)
				if (_namespaces.Where(n => n.NamespaceString == selectedItem.ToString()).Count() == 0)
				{
					var ns = new ScriptNamespace();
					ns.IsSystem = false;
					ns.AssemblyPath = txtAssembly.Text.Trim();
					ns.NamespaceString = selectedItem.ToString();
					_namespaces.Add(ns);

					try
					{
						// First throws when nothing matches, and the empty catch handles that
						// case. A match cancels the pending delete of the same namespace and path.
						var removedns = _deletes
							.Where(n => n.NamespaceString == ns.NamespaceString && n.AssemblyPath == ns.AssemblyPath).First();
						if (removedns != null)
							_deletes.Remove(removedns);
					}
					catch
					{
						// Do Nothing
					}
				}

			BindGrid();

			error = string.Empty;
			// Reloads the list box. Because the loader skips names already in the live list, the
			// namespaces just added drop out of it.
			LoadAssemblyNamespaces(_assembly, out error);

			if (!string.IsNullOrEmpty(error))
				MessageHelper.Show(error, MessageBoxButtons.OK, MessageBoxIcon.Warning);

			SetFormControls();
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			var selectedRows = gridView.GetSelectedRows();
			if (selectedRows.Length == 0) return;

			// Only the first selected row is handled, even though the grid allows multi-select.
			var ns = gridView.GetRow(selectedRows[0]) as ScriptNamespace;

			if (ns != null && ns.IsSystem)
				MessageHelper.Show(327, MessageBoxButtons.OK, MessageBoxIcon.Information);
			else
			{
				var result = MessageHelper.Show(326, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (result == DialogResult.No) return;

				// Only entries that existed at load are queued for deletion. Entries added in this
				// session are simply dropped from the list.
				if (_original.Where(n => n.NamespaceString == ns.NamespaceString && n.AssemblyPath == ns.AssemblyPath).Count() >
				    0)
					_deletes.Add(ns);

				_namespaces.Remove(ns);
				BindGrid();
			}
		}

		#endregion

		#region Helper Methods

		/// <summary>
		/// Replaces the designer's placeholder column with two read-only columns bound to the path
		/// and the namespace.
		/// </summary>
		private void SetupColumns()
		{
			gridView.Columns.Clear();

			var colAssemblyPath = new GridColumn
			{
				Name = "AssemblyPath",
				FieldName = "AssemblyPath",
				Caption = "Assembly Path",
				VisibleIndex = 0,
				Width = 40
			};

			colAssemblyPath.OptionsColumn.AllowEdit = false;
			gridView.Columns.Add(colAssemblyPath);

			var colNamespace = new GridColumn
			{
				Name = "NamespaceString",
				FieldName = "NamespaceString",
				Caption = "Namespace",
				VisibleIndex = 1,
				Width = 40
			};

			colNamespace.OptionsColumn.AllowEdit = false;
			gridView.Columns.Add(colNamespace);
		}

		private void BindGrid()
		{
			// The binding source is refilled from the live list each time, so every change to that
			// list must be followed by this call to show up in the grid.
			bindingSource1.Clear();
			foreach (var ns in _namespaces) bindingSource1.Add(ns);
		}

		private void LoadAssemblyNamespaces(Assembly assembly, out string error)
		{
			lbNamespace.Items.Clear();
			error = string.Empty;

			try
			{
				// Types are sorted by namespace so the list box shows the names in order. Types
				// with no namespace are skipped, and each name is listed once, so ten types in A.B
				// give a single A.B entry.
				foreach (var type in assembly.GetTypes().OrderBy(n => n.Namespace))
					if (!string.IsNullOrEmpty(type.Namespace))
					{
						if (_namespaces.Where(n => n.NamespaceString == type.Namespace).Count() == 0)
							if (!lbNamespace.Items.Contains(type.Namespace))
								lbNamespace.Items.Add(type.Namespace);
					}
			}
			catch (ReflectionTypeLoadException e)
			{
				// If GetTypes throws, the error happens before anything is listed, so the box
				// stays empty. Only the first loader message is returned to the caller.
				foreach (var loaderEx in e.LoaderExceptions)
				{
					error = loaderEx.Message;
					break;
				}
			}
		}

		private void SetFormControls()
		{
			// Add stays disabled until the list box holds at least one namespace to choose.
			buttonAdd.Enabled = lbNamespace.Items.Count > 0;
		}

		#endregion

		#region Designer Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScriptNamespace));
			components = new System.ComponentModel.Container();
			bindingSource1 = new BindingSource(components);
			txtAssembly = new DevExpress.XtraEditors.ButtonEdit();
			lbNamespace = new ListBox();
			tableLayoutPanel1 = new TableLayoutPanel();
			lblAssembly = new DevExpress.XtraEditors.LabelControl();
			labelControl2 = new DevExpress.XtraEditors.LabelControl();
			radioGroup = new DevExpress.XtraEditors.RadioGroup();
			buttonAdd = new DevExpress.XtraEditors.SimpleButton();
			groupControl1 = new DevExpress.XtraEditors.GroupControl();
			splitContainer1 = new SplitContainer();
			groupControl2 = new DevExpress.XtraEditors.GroupControl();
			tableLayoutPanel2 = new TableLayoutPanel();
			gridControl = new DevExpress.XtraGrid.GridControl();
			gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			colColumn = new GridColumn();
			barManager1 = new DevExpress.XtraBars.BarManager(components);
			bar1 = new DevExpress.XtraBars.Bar();
			barButtonOK = new DevExpress.XtraBars.BarButtonItem();
			barButtonCancel = new DevExpress.XtraBars.BarButtonItem();
			barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			imageCollection1 = new DevExpress.Utils.ImageCollection(components);
			buttonRemove = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)bindingSource1).BeginInit();
			((System.ComponentModel.ISupportInitialize)txtAssembly.Properties).BeginInit();
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)radioGroup.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
			groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)groupControl2).BeginInit();
			groupControl2.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
			((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
			((System.ComponentModel.ISupportInitialize)imageCollection1).BeginInit();
			SuspendLayout();
			// 
			// bindingSource1
			// 
			bindingSource1.DataSource = typeof(ScriptNamespace);
			// 
			// txtAssembly
			// 
			tableLayoutPanel1.SetColumnSpan(txtAssembly, 2);
			txtAssembly.Location = new Point(91, 30);
			txtAssembly.Name = "txtAssembly";
			txtAssembly.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true,
					true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Resources.Folder__Adorner_in_Front_16,
					new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, "", null, null, true)
			});
			txtAssembly.Properties.ReadOnly = true;
			txtAssembly.Size = new Size(357, 22);
			txtAssembly.TabIndex = 41;
			txtAssembly.ButtonClick += txtAssembly_ButtonClick;
			txtAssembly.Leave += txtAssembly_Leave;
			// 
			// lbNamespace
			// 
			tableLayoutPanel1.SetColumnSpan(lbNamespace, 2);
			lbNamespace.Dock = DockStyle.Fill;
			lbNamespace.FormattingEnabled = true;
			lbNamespace.Location = new Point(91, 59);
			lbNamespace.Name = "lbNamespace";
			lbNamespace.SelectionMode = SelectionMode.MultiSimple;
			lbNamespace.Size = new Size(358, 110);
			lbNamespace.TabIndex = 40;
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 3;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 26.02339F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 73.97661F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 111F));
			tableLayoutPanel1.Controls.Add(lbNamespace, 1, 2);
			tableLayoutPanel1.Controls.Add(txtAssembly, 1, 1);
			tableLayoutPanel1.Controls.Add(lblAssembly, 0, 1);
			tableLayoutPanel1.Controls.Add(labelControl2, 0, 2);
			tableLayoutPanel1.Controls.Add(radioGroup, 0, 0);
			tableLayoutPanel1.Controls.Add(buttonAdd, 2, 3);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point(2, 21);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 4;
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.Size = new Size(452, 201);
			tableLayoutPanel1.TabIndex = 34;
			// 
			// lblAssembly
			// 
			lblAssembly.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			lblAssembly.Dock = DockStyle.Fill;
			lblAssembly.Location = new Point(3, 30);
			lblAssembly.Name = "lblAssembly";
			lblAssembly.Size = new Size(82, 23);
			lblAssembly.TabIndex = 42;
			lblAssembly.Text = "File:";
			// 
			// labelControl2
			// 
			labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControl2.Dock = DockStyle.Top;
			labelControl2.Location = new Point(3, 59);
			labelControl2.Name = "labelControl2";
			labelControl2.Size = new Size(82, 23);
			labelControl2.TabIndex = 43;
			labelControl2.Text = "Namespace(s):";
			// 
			// radioGroup
			// 
			tableLayoutPanel1.SetColumnSpan(radioGroup, 3);
			radioGroup.Location = new Point(3, 3);
			radioGroup.Name = "radioGroup";
			radioGroup.Properties.Appearance.BackColor = Color.Transparent;
			radioGroup.Properties.Appearance.Options.UseBackColor = true;
			radioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			radioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[]
			{
				new DevExpress.XtraEditors.Controls.RadioGroupItem("LoadFromGAC", "Load From GAC"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem("LoadFromFile", "Load From File")
			});
			radioGroup.Size = new Size(446, 21);
			radioGroup.TabIndex = 0;
			radioGroup.SelectedIndexChanged += radioGroup_SelectedIndexChanged;
			// 
			// buttonAdd
			// 
			buttonAdd.Location = new Point(343, 175);
			buttonAdd.Name = "buttonAdd";
			buttonAdd.Size = new Size(100, 23);
			buttonAdd.TabIndex = 44;
			buttonAdd.Text = "Add Selected";
			buttonAdd.Click += buttonAdd_Click;
			// 
			// groupControl1
			// 
			groupControl1.Controls.Add(tableLayoutPanel1);
			groupControl1.Dock = DockStyle.Fill;
			groupControl1.Location = new Point(0, 0);
			groupControl1.Name = "groupControl1";
			groupControl1.Size = new Size(456, 224);
			groupControl1.TabIndex = 35;
			groupControl1.Text = "Add Namespace";
			// 
			// splitContainer1
			// 
			splitContainer1.Dock = DockStyle.Fill;
			splitContainer1.Location = new Point(0, 31);
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Orientation = Orientation.Horizontal;
			splitContainer1.Panel1.Controls.Add(groupControl1);
			splitContainer1.Panel2.Controls.Add(groupControl2);
			splitContainer1.Size = new Size(456, 448);
			splitContainer1.SplitterDistance = 224;
			splitContainer1.TabIndex = 36;
			// 
			// groupControl2
			// 
			groupControl2.Controls.Add(tableLayoutPanel2);
			groupControl2.Dock = DockStyle.Fill;
			groupControl2.Location = new Point(0, 0);
			groupControl2.Name = "groupControl2";
			groupControl2.Size = new Size(456, 220);
			groupControl2.TabIndex = 1;
			groupControl2.Text = "Current Namespaces";
			// 
			// tableLayoutPanel2
			// 
			tableLayoutPanel2.ColumnCount = 2;
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 76.32743F));
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 23.67257F));
			tableLayoutPanel2.Controls.Add(gridControl, 0, 0);
			tableLayoutPanel2.Controls.Add(buttonRemove, 1, 1);
			tableLayoutPanel2.Dock = DockStyle.Fill;
			tableLayoutPanel2.Location = new Point(2, 21);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			tableLayoutPanel2.RowCount = 2;
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 83.75635F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 16.24365F));
			tableLayoutPanel2.Size = new Size(452, 197);
			tableLayoutPanel2.TabIndex = 0;
			// 
			// gridControl
			// 
			tableLayoutPanel2.SetColumnSpan(gridControl, 2);
			gridControl.DataSource = bindingSource1;
			gridControl.Dock = DockStyle.Fill;
			gridControl.Location = new Point(3, 3);
			gridControl.MainView = gridView;
			gridControl.MenuManager = barManager1;
			gridControl.Name = "gridControl";
			gridControl.Size = new Size(446, 159);
			gridControl.TabIndex = 0;
			gridControl.ViewCollection.AddRange(new BaseView[] { gridView });
			// 
			// gridView
			// 
			gridView.Columns.AddRange(new[] { colColumn });
			gridView.GridControl = gridControl;
			gridView.Name = "gridView";
			gridView.OptionsSelection.MultiSelect = true;
			gridView.OptionsView.ShowGroupPanel = false;
			// 
			// colColumn
			// 
			colColumn.FieldName = "Column";
			colColumn.Name = "colColumn";
			colColumn.OptionsColumn.ReadOnly = true;
			colColumn.Visible = true;
			colColumn.VisibleIndex = 0;
			// 
			// barManager1
			// 
			barManager1.AllowCustomization = false;
			barManager1.AllowShowToolbarsPopup = false;
			barManager1.Bars.AddRange(new[] { bar1 });
			barManager1.DockControls.Add(barDockControlTop);
			barManager1.DockControls.Add(barDockControlBottom);
			barManager1.DockControls.Add(barDockControlLeft);
			barManager1.DockControls.Add(barDockControlRight);
			barManager1.Form = this;
			barManager1.Images = imageCollection1;
			barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barButtonCancel, barButtonOK });
			barManager1.MaxItemId = 6;
			// 
			// bar1
			// 
			bar1.BarName = "Tools";
			bar1.DockCol = 0;
			bar1.DockRow = 0;
			bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			bar1.LinksPersistInfo.AddRange(new[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barButtonOK,
					DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barButtonCancel,
					DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)
			});
			bar1.OptionsBar.AllowQuickCustomization = false;
			bar1.OptionsBar.DrawDragBorder = false;
			bar1.OptionsBar.UseWholeRow = true;
			bar1.Text = "Tools";
			// 
			// barButtonOK
			// 
			barButtonOK.Caption = "OK";
			barButtonOK.Id = 5;
			barButtonOK.ImageIndex = 0;
			barButtonOK.Name = "barButtonOK";
			barButtonOK.ItemClick += barButtonOk_ItemClick;
			// 
			// barButtonCancel
			// 
			barButtonCancel.Caption = "Cancel";
			barButtonCancel.Id = 4;
			barButtonCancel.ImageIndex = 1;
			barButtonCancel.Name = "barButtonCancel";
			barButtonCancel.ItemClick += barButtonCancel_ItemClick;
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = DockStyle.Top;
			barDockControlTop.Location = new Point(0, 0);
			barDockControlTop.Size = new Size(456, 31);
			// 
			// barDockControlBottom
			// 
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = DockStyle.Bottom;
			barDockControlBottom.Location = new Point(0, 479);
			barDockControlBottom.Size = new Size(456, 0);
			// 
			// barDockControlLeft
			// 
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = DockStyle.Left;
			barDockControlLeft.Location = new Point(0, 31);
			barDockControlLeft.Size = new Size(0, 448);
			// 
			// barDockControlRight
			// 
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = DockStyle.Right;
			barDockControlRight.Location = new Point(456, 31);
			barDockControlRight.Size = new Size(0, 448);
			// 
			// imageCollection1
			// 
			imageCollection1.ImageStream =
				(DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
			imageCollection1.Images.SetKeyName(0, "16_succeeded.png");
			imageCollection1.Images.SetKeyName(1, "16_close.gif");
			// 
			// buttonRemove
			// 
			buttonRemove.Location = new Point(347, 168);
			buttonRemove.Name = "buttonRemove";
			buttonRemove.Size = new Size(100, 23);
			buttonRemove.TabIndex = 1;
			buttonRemove.Text = "Remove Selected";
			buttonRemove.Click += buttonRemove_Click;
			// 
			// FormScriptNamespace
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(456, 479);
			Controls.Add(splitContainer1);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			HelpContextKey = 800028;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormScriptNamespace";
			Text = "Default Script Namespaces";
			Load += FormScriptNamespace_Load;
			((System.ComponentModel.ISupportInitialize)bindingSource1).EndInit();
			((System.ComponentModel.ISupportInitialize)txtAssembly.Properties).EndInit();
			tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)radioGroup.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
			groupControl1.ResumeLayout(false);
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
			splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl2).EndInit();
			groupControl2.ResumeLayout(false);
			tableLayoutPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
			((System.ComponentModel.ISupportInitialize)gridView).EndInit();
			((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
			((System.ComponentModel.ISupportInitialize)imageCollection1).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
