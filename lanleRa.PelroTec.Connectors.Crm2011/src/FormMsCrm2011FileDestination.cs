/*
 * Edits the settings of one MsCrm2011FileDestination through a borderless Windows Forms panel, and
 * writes each control's value straight back into the destination object it was constructed with.
 * Load fills the controls from the destination inside InitialiseUI while _isLoading is set, so
 * that filling them does not mark the map dirty. Entities and reference data are picked in a modal
 * FormMultiSelectLookup that returns its choice to a read-only button edit. That box's
 * EditValueChanged handler then uses GetString to turn the shown display names into entity or
 * request names, stores them, and calls SetupDestinationLines to regenerate the destination lines.
 * Choosing another instance also empties the map's tenants, reloads the defaults and selects the
 * tenant whose technical name matches the organization.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using lanleRa.PelroTec.Connectors;
using System.Text;
using System.Windows.Forms;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Discovery;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.ServiceModel.Description;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.UI;
using lanleRa.PelroTec.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
	public class FormMsCrm2011FileDestination : PelroTecXtraForm
	{
		#region Constructors

		/// <summary>
		/// Only stores references here; the destination is neither read nor changed until the Load
		/// event runs InitialiseUI.
		/// </summary>
		public FormMsCrm2011FileDestination(MsCrm2011FileDestination destination)
		{
			InitializeComponent();

			this._destination = destination;
			this._connector = MsCrm2011Connector.Get();
		}

		#endregion

		#region Fields

		/// <summary>
		/// Column names used both by the lookup grids and by GetString's DataTable.Select filters;
		/// COLUMN_SELECT is the check column used for multi-selection.
		/// </summary>
		private const string COLUMN_SELECT = "Select";
		private const string COLUMN_DISPLAYNAME = "DisplayName";
		private const string COLUMN_ENTITY = "Entity";
		private const string COLUMN_REQUESTNAME = "RequestName";
		private MsCrm2011FileDestination		_destination;
		private MsCrm2011Connector				_connector;
		/// <summary>
		/// Copy of the destination's DefaultOverridden, taken just before the default-change dialog
		/// opens.
		/// </summary>
		private bool							_defaultOverridden;
		private FormMultiSelectLookup			_formLookup;
		/// <summary>
		/// True only while Load runs InitialiseUI; the change handlers check it so that values set
		/// while filling the controls do not set Map.IsDirty.
		/// </summary>
		private bool							_isLoading = false;
		/// <summary>
		/// Both tables cache lookup sources; they start empty and are filled on first use, either
		/// by a lookup dialog or by an EditValueChanged handler that finds no rows.
		/// </summary>
		private DataTable _entityDataTable = new DataTable();
		private DataTable _referencesDataTable = new DataTable();
		/// <summary>
		/// Entity names last resolved from the entities box, joined with ", ", compared with
		/// SelectedEntities to detect a real change.
		/// </summary>
		private string _entities = String.Empty;

		private System.ComponentModel.IContainer components = null;
		private ScLabel lblServerPort;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private ButtonEdit txtPath;
		private LabelControl labelControl1;
		private ScLabel scLabel1;
		private CheckEdit chkAdvanced;
		private ScLabel scLabel3;
		private ButtonEdit buttonEditEntities;
		private ButtonEdit buttonEditReference;
		private CheckEdit checkEditSuppressDuplicateDetection;
		private LookUpEdit leInstance;
		#endregion

		#region Properties

		/// <summary>
		/// Casts the destination's ConnectorInstance; any other non-null instance type throws
		/// InvalidCastException.
		/// </summary>
		private MsCrm2011Instance Instance
		{
			get { return (MsCrm2011Instance)this._destination.ConnectorInstance; }
		}

		#endregion

		#region Event Handlers

		private void FormMsCrm2011FileDestination_Load(object sender, EventArgs e)
		{
			this._isLoading = true;

			this.InitialiseUI();

			this._isLoading = false;
		}

		private void buttonEditEntities_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			EntityLookup();
		}

		private void buttonEditEntities_EditValueChanged(object sender, EventArgs e)
		{
			// Loads the entity table only when nothing is cached yet, for example when
			// InitialiseUI sets the text before any lookup has opened.
			if (_entityDataTable.Rows.Count == 0)
			{
				_entityDataTable = Instance.CrmHelper.GetEntitiesDataTable(_destination.Organization);
			}
			// Maps shown display names to entity names: text "Account, Contact" with rows mapping
			// those display names to account and contact gives "account, contact".
			this._entities = this.GetString(this.buttonEditEntities.EditValue.ToString(), _entityDataTable, COLUMN_DISPLAYNAME, COLUMN_ENTITY);
			// Lines are rebuilt only when the resolved list differs from the stored one, so
			// confirming an unchanged selection does no work.
			if (this._entities != this._destination.SelectedEntities)
			{
				this._destination.SelectedEntities = this._entities;
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				this.SetupDestinationLines();
				if (!this._isLoading)
					this._destination.Map.IsDirty = true;
				Cursor.Current = cursor;
			}
		}

		private void buttonEditReference_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			ReferenceLookup();
		}

		private void buttonEditReference_EditValueChanged(object sender, EventArgs e)
		{
			if (_referencesDataTable.Rows.Count == 0)
			{
				_referencesDataTable = SetReferencesDataTable();
			}
			// Reads Text and maps DisplayName to RequestName, the form that SelectedMetaData holds
			// and that InitialiseUI later searches with Contains.
			String result = this.GetString(this.buttonEditReference.Text, _referencesDataTable, COLUMN_DISPLAYNAME, COLUMN_REQUESTNAME);
			if (result != this._destination.SelectedMetaData)
			{
				this._destination.SelectedMetaData = result;
				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				this.SetupDestinationLines();
				if (!this._isLoading) this._destination.Map.IsDirty = true;
				Cursor.Current = cursor;
			}
			else
			{
				// With unchanged request names the lines are still rebuilt, but the map is not
				// marked dirty.
				this.SetupDestinationLines();
			}
		}

		private void chkAdvanced_CheckedChanged(object sender, EventArgs e)
		{
			// Comparing with the stored flag makes the reset to true after a No answer, which
			// raises this event again, end here without further work.
			if (this.chkAdvanced.Checked != this._destination.IncludeAdvanced)
			{
				// Only turning the option off asks for confirmation; turning it on is applied
				// directly.
				if (this._destination.IncludeAdvanced == true && this.chkAdvanced.Checked == false)
				{
					DialogResult result = MessageHelper.Show(414, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					if (result == DialogResult.No)
					{
						this.chkAdvanced.Checked = true;
						return;
					}
				}					
				
				this._destination.IncludeAdvanced = this.chkAdvanced.Checked;

				var cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;

				this.SetupDestinationLines();
				
				if (!this._isLoading)
					this._destination.Map.IsDirty = true;

				Cursor.Current = cursor;
			}
		}

		private void txtPath_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.Description = "Select a directory.";

			// The path box is read-only, so this dialog is the user's only way to change it;
			// setting Text raises TextChanged, which stores the path, and EditValueChanged, which
			// marks the map dirty.
			if (dlg.ShowDialog() == DialogResult.OK)
				this.txtPath.Text = dlg.SelectedPath;
		}

		private void txtPath_TextChanged(object sender, EventArgs e)
		{
			this._destination.Path = this.txtPath.Text;

		}

		/// <summary>
		/// Shows the default-change dialog modally for this connector and destination; when
		/// HasDestinationChanged reports a change, lines and tenants are reloaded as when the
		/// instance changes.
		/// </summary>
		private void txtServerAndPort_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			_defaultOverridden = _destination.DefaultOverridden;
		
			Form dlg = new FormMsCrm2011DefaultChange(_connector, _destination);
			RoutineHelper.CentreWindowsForm(dlg, this);
			dlg.ShowDialog();

			if (HasDestinationChanged())
			{
				try
				{
					_destination.GetDefaultDestinationLines();
					// Tenants are copied into a separate list first, so the removal loop does not
					// change the collection it is enumerating.
					IList<TenantBase> tenants = new List<TenantBase>();
					foreach (var tenant in _destination.Map.Tenants)
					{
						tenants.Add(tenant);
					}

					foreach (var tenant in tenants)
					{
						_destination.Map.Tenants.Remove(tenant);
					}

					// HandleGetDefaultTenants(0) refills Map.Tenants; the loop below then selects
					// every tenant whose TechnicalName equals the organization and leaves the
					// others as created.
					this._destination.HandleGetDefaultTenants(0);

					foreach (MsCrm2011Tenant tenant in _destination.Map.Tenants)
					{
						if (tenant.TechnicalName == _destination.Organization)
						{
							tenant.Selected = true;
						}
					}
				}
				catch (Exception ex)
				{
					MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Always reloads the entity table for the current organization and adds a Select column
		/// defaulting to false. It opens the lookup preselected with the names already in the box,
		/// and the choice comes back through buttonEditEntities' EditValueChanged.
		/// </summary>
		private void EntityLookup()
		{
			List<ReturnToTextBoxOption> returnToTextBoxOptions = new List<ReturnToTextBoxOption>
			{
				new ReturnToTextBoxOption(this.buttonEditEntities, 1)
			};

			List<ColumnOption> columnOptions = new List<ColumnOption> 
			{
				new ColumnOption(COLUMN_SELECT, COLUMN_SELECT, true),
				new ColumnOption(COLUMN_DISPLAYNAME, COLUMN_DISPLAYNAME, true),
				new ColumnOption(COLUMN_ENTITY, COLUMN_ENTITY, true)
			};
			_entityDataTable = Instance.CrmHelper.GetEntitiesDataTable(_destination.Organization);

			_entityDataTable.Columns.Add(new DataColumn(COLUMN_SELECT) { DefaultValue = false });
			DataTableLookupOption DataFrom = new DataTableLookupOption(_entityDataTable, "Entity Lookup", "Entities", returnToTextBoxOptions, columnOptions);
			_formLookup = new FormMultiSelectLookup(DataFrom, COLUMN_DISPLAYNAME);
			RoutineHelper.CentreWindowsForm(_formLookup, this);
			_formLookup.SelectedItems = this.buttonEditEntities.Text;
			_formLookup.ShowDialog();
			_formLookup.Dispose();
		}
		/// <summary>
		/// Maps a comma-separated list from fromColumn to toColumn. ", " is collapsed to "," before
		/// splitting, empty items are skipped and single quotes are doubled for the Select filter,
		/// so "Account,, O'Neil" yields filters DisplayName = 'Account' and DisplayName =
		/// 'O''Neil'. Only the first matching row counts, unmatched items are dropped, duplicates
		/// are kept, and empty text or an empty table gives an empty string.
		/// </summary>
		private String GetString(String text, DataTable dataTable, string fromColumn, string toColumn)
		{
			string[] objects = text.Replace(", ", ",").Split(',');

			String sbObjects = String.Empty;

			for (int i = 0; i < objects.Length; i++)
			{
				if (objects[i] != String.Empty)
				{
					string id = $"{fromColumn} = \'{objects[i].Replace("'", "''")}\'";
					if (dataTable.Rows.Count > 0)
					{
						DataRow[] foundRow = dataTable.Select(id);
						if (foundRow.Length > 0 && foundRow[0] != null)
						{
							string name = foundRow[0][toColumn].ToString();

							if (sbObjects == string.Empty)
							{
								sbObjects = name;
							}
							else
							{
								sbObjects += ", " + name;
							}
						}
					}
				}
			}
			return sbObjects;
		}

		private void FillInstances(string instance)
		{
			// The instance box is read-only unless the connector allows instances; the list is
			// bound by InstanceName and shows Description in one column captioned Instance.
			this.leInstance.Properties.ReadOnly = !((MsCrm2011Connector)(_destination.Connector)).AllowInstances;

			IList<ConnectorInstance> instances = _destination.Connector.GetInstances();

			this.leInstance.Properties.ValueMember = "InstanceName";
			this.leInstance.Properties.DisplayMember = "Description";
			this.leInstance.Properties.DataSource = instances;

			this.leInstance.Properties.Columns.Clear();
			this.leInstance.Properties.Columns.Add(new LookUpColumnInfo("Description") { Caption = "Instance" });

			// If assigning the stored name throws, the box is cleared rather than letting the
			// exception reach InitialiseUI.
			try
			{
				this.leInstance.EditValue = instance;
			}
			catch
			{
				this.leInstance.EditValue = "";
			}
		}
		private void InitialiseUI()
		{
			// Without an organization on the connector nothing is filled and a message is shown,
			// so the controls keep their designer defaults.
			if (string.IsNullOrEmpty(this._connector.Organization))
			{
				MessageHelper.Show(203, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, "Microsoft Dynamics CRM 2011");
				return;
			}
			try
			{
				this.FillInstances(this._destination.InstanceName);

				this.txtPath.Text = this._destination.Path;
				this.checkEditSuppressDuplicateDetection.Checked = _destination.SuppressDuplicateDetection;
				this.chkAdvanced.Checked = _destination.IncludeAdvanced;
				// Turns stored entity names back into display names, the reverse of the mapping in
				// buttonEditEntities_EditValueChanged.
				if (!string.IsNullOrEmpty(this._destination.SelectedEntities))
				{
					this.buttonEditEntities.Text = this.GetString(this._destination.SelectedEntities, Instance.CrmHelper.GetEntitiesDataTable(_destination.Organization), COLUMN_ENTITY, COLUMN_DISPLAYNAME); 
				}
				var processMessages = Instance.CrmHelper.GetMetaProcesses();
				string results = String.Empty;
				// Rebuilds the display text: each process message whose RequestName is one of
				// the comma-separated names in SelectedMetaData is listed, in the order
				// GetMetaProcesses returns them.
				if (_destination.SelectedMetaData != String.Empty)
				{
					foreach (var message in processMessages)
					{
						if (_destination.SelectedMetaData.Split(',').Select(s => s.Trim()).Contains(message.RequestName))
						{
							if (results == String.Empty)
							{
								results = message.DisplayName;
							}
							else
							{
								results += ", " + message.DisplayName;
							}
						}
					}
				}
				this.buttonEditReference.Text = results;
				// The reference lookup button works only when the connector allows metadata
				// updates.
				this.buttonEditReference.Properties.Buttons[0].Enabled = this._connector.AllowMetadataUpdate;
				this.SetDefaultChange();
			}
			catch (Exception)
			{
				MessageHelper.Show(359, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, "Microsoft CRM 2011");
			}

		}

		/// <summary>
		/// Like EntityLookup, but the table is rebuilt each time from the process messages, and the
		/// choice returns to buttonEditReference.
		/// </summary>
		private void ReferenceLookup()
		{
			List<ReturnToTextBoxOption> returnToTextBoxOptions = new List<ReturnToTextBoxOption>
			{
				new ReturnToTextBoxOption(this.buttonEditReference, 2)
			};

			List<ColumnOption> columnOptions = new List<ColumnOption>
			{
				new ColumnOption(COLUMN_SELECT, COLUMN_SELECT, true),
				new ColumnOption(COLUMN_DISPLAYNAME, COLUMN_DISPLAYNAME, true),
				new ColumnOption(COLUMN_REQUESTNAME, COLUMN_REQUESTNAME, true)
			};
			_referencesDataTable = SetReferencesDataTable();
			DataTableLookupOption DataFrom = new DataTableLookupOption(_referencesDataTable, "Reference Lookup", "References", returnToTextBoxOptions, columnOptions);
			_formLookup = new FormMultiSelectLookup(DataFrom, COLUMN_DISPLAYNAME);
			RoutineHelper.CentreWindowsForm(_formLookup, this);
			_formLookup.SelectedItems = this.buttonEditReference.Text;
			_formLookup.ShowDialog();
			_formLookup.Dispose();
		}

		/// <summary>
		/// Columns are Select, RequestName and DisplayName, in that order; each process message
		/// becomes one unchecked row, in GetMetaProcesses order.
		/// </summary>
		private DataTable SetReferencesDataTable()
		{
			var processMessages = Instance.CrmHelper.GetMetaProcesses();
			DataTable table = new DataTable();
			table.Columns.Add(COLUMN_SELECT);
			table.Columns.Add(COLUMN_REQUESTNAME);
			table.Columns.Add(COLUMN_DISPLAYNAME);
			foreach(var message in processMessages)
			{
				table.Rows.Add(false,message.RequestName,message.DisplayName);
			}
			return table;
		}

		private bool HasDestinationChanged()
		{
			return false;
		}

		private void SetDefaultChange()
		{

		}

		/// <summary>
		/// Regenerates the destination's default lines, skipping the call when the instance's
		/// organization is empty. Errors are shown rather than thrown, so callers go on and restore
		/// their cursor.
		/// </summary>
		private void SetupDestinationLines()
		{
			try
			{

				if (Instance.Organization == string.Empty)
				{
					return;
				}

				this._destination.GetDefaultDestinationLines();
			}
			catch (Exception ex)
			{
				MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		private void checkEditSuppressDuplicateDetection_CheckedChanged(object sender, EventArgs e)
		{
			// Stored at once; the map is marked dirty only outside loading.
			_destination.SuppressDuplicateDetection = checkEditSuppressDuplicateDetection.Checked;
			if (!this._isLoading)
				this._destination.Map.IsDirty = true;
		}

		private void txtServerAndPort_EditValueChanged(object sender, EventArgs e)
		{
			if (!this._isLoading)
				this._destination.Map.IsDirty = true;
		}

		private void txtPath_EditValueChanged(object sender, EventArgs e)
		{
			if (!this._isLoading)
				this._destination.Map.IsDirty = true;
		}

        private void leInstance_EditValueChanged(object sender, EventArgs e)
        {
			// During loading FillInstances assigns the stored name, which matches, so this block
			// runs only for a different instance.
			string instanceName = this.leInstance.EditValue == null ? null : this.leInstance.EditValue.ToString();
			if (this._destination.InstanceName != instanceName) 
			{
				this._destination.Map.IsDirty = true;

				this._destination.InstanceName = instanceName;
				// The organization is copied from the new instance before the tenant refresh,
				// because the selection loop below compares tenants against it.
				this._destination.Organization = Instance.Organization;
				this.SetupDestinationLines();

				IList<TenantBase> tenants = new List<TenantBase>();
				foreach (var tenant in this._destination.Map.Tenants)
				{
					tenants.Add(tenant);
				}

				foreach (var tenant in tenants)
				{
					this._destination.Map.Tenants.Remove(tenant);
				}

				this._destination.HandleGetDefaultTenants(0);

				foreach (MsCrm2011Tenant tenant in this._destination.Map.Tenants)
				{
					if (tenant.TechnicalName == _destination.Organization)
					{
						tenant.Selected = true;
					}
				}
			}

        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Lays out a five-column table with one row each for instance, output path, entities,
		/// advanced messages, reference data and duplicate detection. The path, entities and
		/// reference boxes are read-only, so they change only through their buttons.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			this.lblServerPort = new ScLabel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.scLabel3 = new ScLabel();
			this.scLabel1 = new ScLabel();
			this.txtPath = new ButtonEdit();
			this.labelControl1 = new LabelControl();
			this.chkAdvanced = new CheckEdit();
			this.buttonEditEntities = new ButtonEdit();
			this.buttonEditReference = new ButtonEdit();
			this.checkEditSuppressDuplicateDetection = new CheckEdit();
			this.leInstance = new LookUpEdit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAdvanced.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditEntities.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditReference.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSuppressDuplicateDetection.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leInstance.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblServerPort
			// 
			this.lblServerPort.AutoSizeMode = LabelAutoSizeMode.None;
			this.lblServerPort.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblServerPort.Location = new System.Drawing.Point(3, 3);
			this.lblServerPort.Name = "lblServerPort";
			this.lblServerPort.Size = new System.Drawing.Size(148, 22);
			this.lblServerPort.TabIndex = 16;
			this.lblServerPort.Text = "   CRM Instance";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.scLabel3, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.scLabel1, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblServerPort, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.txtPath, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.chkAdvanced, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.buttonEditEntities, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.buttonEditReference, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.checkEditSuppressDuplicateDetection, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.leInstance, 1, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 7;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(490, 161);
			this.tableLayoutPanel1.TabIndex = 17;
			// 
			// scLabel3
			// 
			this.scLabel3.AutoSizeMode = LabelAutoSizeMode.None;
			this.scLabel3.Location = new System.Drawing.Point(3, 110);
			this.scLabel3.Name = "scLabel3";
			this.scLabel3.Size = new System.Drawing.Size(148, 20);
			this.scLabel3.TabIndex = 30;
			this.scLabel3.Text = "   Reference Data";
			// 
			// scLabel1
			// 
			this.scLabel1.AutoSizeMode = LabelAutoSizeMode.None;
			this.scLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scLabel1.Location = new System.Drawing.Point(3, 59);
			this.scLabel1.Name = "scLabel1";
			this.scLabel1.Size = new System.Drawing.Size(148, 20);
			this.scLabel1.TabIndex = 28;
			this.scLabel1.Text = "   Entities to Process";
			// 
			// txtPath
			// 
			this.txtPath.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtPath.Location = new System.Drawing.Point(157, 31);
			this.txtPath.Name = "txtPath";
			this.txtPath.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, ImageLocation.MiddleCenter, ((System.Drawing.Image)(global::lanleRa.PelroTec.Connectors.Crm2011.Properties.Resources.Folder__Adorner_in_Front_16)), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
			this.txtPath.Properties.ReadOnly = true;
			this.txtPath.Size = new System.Drawing.Size(330, 22);
			this.txtPath.TabIndex = 26;
			this.txtPath.ButtonClick += new ButtonPressedEventHandler(this.txtPath_ButtonClick);
			this.txtPath.EditValueChanged += new System.EventHandler(this.txtPath_EditValueChanged);
			this.txtPath.TextChanged += new System.EventHandler(this.txtPath_TextChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelControl1.Location = new System.Drawing.Point(3, 31);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(117, 20);
			this.labelControl1.TabIndex = 27;
			this.labelControl1.Text = "   Output Xml Path";
			// 
			// chkAdvanced
			// 
			this.chkAdvanced.Location = new System.Drawing.Point(157, 85);
			this.chkAdvanced.Name = "chkAdvanced";
			this.chkAdvanced.Properties.Caption = "Include advanced messages";
			this.chkAdvanced.Size = new System.Drawing.Size(243, 19);
			this.chkAdvanced.TabIndex = 29;
			this.chkAdvanced.CheckedChanged += new System.EventHandler(this.chkAdvanced_CheckedChanged);
			// 
			// buttonEditEntities
			// 
			this.buttonEditEntities.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonEditEntities.Location = new System.Drawing.Point(157, 59);
			this.buttonEditEntities.Name = "buttonEditEntities";
			this.buttonEditEntities.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton()});
			this.buttonEditEntities.Properties.ReadOnly = true;
			this.buttonEditEntities.Size = new System.Drawing.Size(330, 20);
			this.buttonEditEntities.TabIndex = 32;
			this.buttonEditEntities.ButtonClick += new ButtonPressedEventHandler(this.buttonEditEntities_ButtonClick);
			this.buttonEditEntities.EditValueChanged += new System.EventHandler(this.buttonEditEntities_EditValueChanged);
			// 
			// buttonEditReference
			// 
			this.buttonEditReference.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonEditReference.Location = new System.Drawing.Point(157, 110);
			this.buttonEditReference.Name = "buttonEditReference";
			this.buttonEditReference.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton()});
			this.buttonEditReference.Properties.ReadOnly = true;
			this.buttonEditReference.Size = new System.Drawing.Size(330, 20);
			this.buttonEditReference.TabIndex = 33;
			this.buttonEditReference.ButtonClick += new ButtonPressedEventHandler(this.buttonEditReference_ButtonClick);
			this.buttonEditReference.EditValueChanged += new System.EventHandler(this.buttonEditReference_EditValueChanged);
			// 
			// checkEditSuppressDuplicateDetection
			// 
			this.checkEditSuppressDuplicateDetection.Location = new System.Drawing.Point(157, 136);
			this.checkEditSuppressDuplicateDetection.Name = "checkEditSuppressDuplicateDetection";
			this.checkEditSuppressDuplicateDetection.Properties.Caption = "Ignore Duplicate Detection Rules";
			this.checkEditSuppressDuplicateDetection.Size = new System.Drawing.Size(243, 19);
			this.checkEditSuppressDuplicateDetection.TabIndex = 34;
			this.checkEditSuppressDuplicateDetection.CheckedChanged += new System.EventHandler(this.checkEditSuppressDuplicateDetection_CheckedChanged);
			// 
			// leInstance
			// 
			this.leInstance.Dock = System.Windows.Forms.DockStyle.Fill;
			this.leInstance.Location = new System.Drawing.Point(157, 3);
			this.leInstance.Name = "leInstance";
			this.leInstance.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			this.leInstance.Properties.NullText = "";
			this.leInstance.Size = new System.Drawing.Size(330, 20);
			this.leInstance.TabIndex = 35;
			this.leInstance.EditValueChanged += new System.EventHandler(this.leInstance_EditValueChanged);
			// 
			// FormMsCrm2011FileDestination
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(490, 161);
			this.ControlBox = false;
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.HelpContextKey = 700008;
			this.Name = "FormMsCrm2011FileDestination";
			this.Text = "FormMsCrm2011FileDestination";
			this.Load += new System.EventHandler(this.FormMsCrm2011FileDestination_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAdvanced.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditEntities.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditReference.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSuppressDuplicateDetection.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leInstance.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
