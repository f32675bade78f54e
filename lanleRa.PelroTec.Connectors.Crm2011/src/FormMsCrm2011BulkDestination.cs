/*
 * The form edits one bulk destination and keeps its fields and tenant list in step with what the
 * user picks. On load it fills the instance lookup, the duplicate-detection checkbox and the
 * entity text from the destination, then rebuilds the destination lines. The change handlers write
 * back to the destination and set the map dirty, except while _isLoading is set during load.
 * Entity picking goes through a multi-select lookup that writes into buttonEditEntities. That
 * editor's change handler maps the chosen display names to entity names through the cached entity
 * table. Switching instance, or a changed default from the setup dialog, clears the map's tenants,
 * reloads them and reselects the one matching the organization.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.UI;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Connectors.Crm2011.Properties;

#endregion

namespace lanleRa.PelroTec.Connectors.Crm2011
{
	/// <summary>
	/// Microsoft Dynamics CRM Form
	/// </summary>
	public class FormMsCrm2011BulkDestination : PelroTecXtraForm
	{
		#region Constants

		private const string COLUMN_SELECT = "Select";
		private const string COLUMN_DISPLAYNAME = "DisplayName";
		private const string COLUMN_ENTITY = "Entity";
		private const string COLUMN_REQUESTNAME = "RequestName";

		#endregion

		#region Class Attributes

		//Object attributes
		private string _entities = string.Empty;
		/// <summary>
		/// Cache of the CRM entity list. The entity change handler fills it only when it is empty,
		/// and EntityLookup replaces it each time it opens.
		/// </summary>
		private DataTable _entityDataTable = new DataTable();
		private DataTable _referencesDataTable = new DataTable();
		private readonly MsCrm2011Connector _connector;

		/// <summary>
		/// Value of DefaultOverridden taken just before the default-change dialog opens, so
		/// HasDestinationChanged can tell whether the dialog flipped it.
		/// </summary>
		private bool _defaultOverridden;

		//Form Attributes
		public MsCrm2011BulkDestination _destination;

		private FormMultiSelectLookup _formLookup;

		/// <summary>
		/// True only while InitialiseUI runs from Load, so handlers fired by filling the controls
		/// don't mark the map dirty.
		/// </summary>
		private bool _isLoading;

		#endregion

		#region  Constructors

		/// <summary>
		/// Initialises a new instance of the <see cref="FormMsCrm2011BulkDestination"/> class.
		/// </summary>
		/// <param name="destination">The destination.</param>
		public FormMsCrm2011BulkDestination(MsCrm2011BulkDestination destination)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_destination = destination;
			_connector = MsCrm2011Connector.Get();
		}

		#endregion

		/// <summary>
		/// Evaluated afresh on each access: it returns the default instance when InstanceName is
		/// empty and otherwise looks the instance up by name. The as-cast gives null for an
		/// instance that is not an MsCrm2011Instance.
		/// </summary>
		private MsCrm2011Instance Instance
		{
			get
			{
				if (string.IsNullOrEmpty(_destination.InstanceName))
				{
					return _connector.GetDefaultInstance() as MsCrm2011Instance;
				}
				else
				{
					return _connector.GetInstanceByName(_destination.InstanceName) as MsCrm2011Instance;
				}
			}
		}

		#region Base Class Overrides

		private void FormMsCrm2011BulkDestination_Load(object sender, EventArgs e)
		{
			_isLoading = true;
			InitialiseUI();
			_isLoading = false;
		}

		#endregion

		private void txtServerPort_EditValueChanged(object sender, EventArgs e)
		{
			if (!_isLoading)
			{
				_destination.Map.IsDirty = true;
			}
		}

		/// <summary>
		/// Shows the default-change dialog modally and waits for it to close. HasDestinationChanged
		/// then decides whether lines and tenants must be rebuilt. When the default is overridden,
		/// the hidden service URL and server/port fields are refreshed afterwards.
		/// </summary>
		private void txtServerPort_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			_defaultOverridden = _destination.DefaultOverridden;
			var form = new FormMsCrm2011DefaultChange(_connector, _destination);
			
			RoutineHelper.CentreWindowsForm(form, this);
			form.ShowDialog();
			if (HasDestinationChanged())
			{
				try
				{
					_destination.GetDefaultDestinationLines();

					//clear out all the tenants
					IList<TenantBase> tenants = new List<TenantBase>();
					// The tenants are copied into a separate list first, so removal never happens
					// while the map's own collection is being enumerated.
					foreach (var tenant in _destination.Map.Tenants)
					{
						tenants.Add(tenant);
					}
					foreach (var tenant in tenants)
					{
						_destination.Map.Tenants.Remove(tenant);
					}

					//call the handle method to reload tenants
					_destination.HandleGetDefaultTenants(0);

					//select the selected tenant if present
					foreach (MsCrm2011Tenant tenant in _destination.Map.Tenants)
					{
						// The foreach cast throws InvalidCastException if any reloaded tenant is
						// not an MsCrm2011Tenant.
						if (tenant.TechnicalName == _destination.Organization)
						{
							tenant.Selected = true;
						}
					}

				}
				catch (Exception ex)
				{
					// A failure in the reload is only reported, so the hidden fields below are
					// still refreshed.
					MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			if (_destination.DefaultOverridden)
			{
				txtServiceUrl.Text = _destination.ServiceUrl;
				txtServerPort.Text = _destination.ServerAndPort;
			}
		}

		private void buttonEditEntities_EditValueChanged(object sender, EventArgs e)
		{
			//check to see if the data table is empty
			if (_entityDataTable.Rows.Count == 0)
			{
				// Loaded only when empty. After EntityLookup the table is already filled and also
				// carries its extra Select column.
				_entityDataTable = Instance.CrmHelper.GetEntitiesDataTable(_destination.Organization);
			}
			//do the conversion
			_entities = GetString(buttonEditEntities.EditValue.ToString(), _entityDataTable, COLUMN_DISPLAYNAME, COLUMN_ENTITY);
			// Lines are reloaded and the map marked dirty only when the converted list actually
			// differs from the stored one.
			if (_entities != _destination.SelectedEntities)
			{
				_destination.SelectedEntities = _entities;

				Cursor previousCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;

				SetupDestinationLines();

				if (!_isLoading)
				{
					_destination.Map.IsDirty = true;
				}

				Cursor.Current = previousCursor;
			}
		}

		private void buttonEditEntities_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			EntityLookup();
		}

		#region Class Methods

		/// <summary>
		/// Fetches the entity table again and adds a Select column defaulting to false. It then
		/// shows a modal multi-select seeded with the current text. The selection is returned into
		/// buttonEditEntities, whose EditValueChanged handler does the conversion and the reload.
		/// </summary>
		private void EntityLookup()
		{
			List<ReturnToTextBoxOption> retvalOptions = new List<ReturnToTextBoxOption>
			{
				new ReturnToTextBoxOption(buttonEditEntities, 1)
			};

			List<ColumnOption> columnOptions = new List<ColumnOption>
			{
				new ColumnOption(COLUMN_SELECT, COLUMN_SELECT, true),
				new ColumnOption(COLUMN_DISPLAYNAME, COLUMN_DISPLAYNAME, true),
				new ColumnOption(COLUMN_ENTITY, COLUMN_ENTITY, true)
			};

			_entityDataTable = Instance.CrmHelper.GetEntitiesDataTable(_destination.Organization);
			_entityDataTable.Columns.Add(COLUMN_SELECT);
			_entityDataTable.Columns[COLUMN_SELECT].DefaultValue = false;
			var dataTableLookupOption = new DataTableLookupOption(_entityDataTable, "Entity Lookup", "Entities", retvalOptions, columnOptions);

			_formLookup = new FormMultiSelectLookup(dataTableLookupOption, COLUMN_DISPLAYNAME);
			RoutineHelper.CentreWindowsForm(_formLookup, this);
			_formLookup.SelectedItems = buttonEditEntities.Text;
			_formLookup.ShowDialog();
			// The dialog is disposed as soon as it closes; _formLookup still refers to the
			// disposed form afterwards.
			_formLookup.Dispose();
		}

		/// <summary>
		/// Splits the comma-separated text, after turning ", " into ",", and looks each value up in
		/// fromColumn. It joins the toColumn value of the first matching row with "," and no space.
		/// Empty items and values with no matching row are dropped, and an empty table gives an
		/// empty string.
		/// </summary>
		private string GetString(string text, DataTable dataTable, string fromColumn, string toColumn)
		{
			string[] texts = text.Replace(", ", ",").Split(',');
			string retval = string.Empty;
			foreach (string value in texts)
			{
				if (value != string.Empty)
				{
					// Single quotes are doubled so the value stays a string literal in the
					// DataTable.Select filter. For example, O'Brien becomes 'O''Brien'.
					string requestFilter = string.Format("{0} = '{1}'", fromColumn, value.Replace("'", "''"));
					if (dataTable.Rows.Count > 0)
					{
						DataRow[] rows = dataTable.Select(requestFilter);
						if (rows.Length > 0 && rows[0] != null)
						{
							string newValue = rows[0][toColumn].ToString();
							if (retval == string.Empty)
							{
								retval = newValue;
							}
							else
							{
								retval = retval + "," + newValue;
							}
						}
					}
				}
			}

			return retval;
		}

		/// <summary>
		/// Clears the map's tenants as a side effect whenever it returns true. That happens when
		/// the override flag changed in the dialog, or when it is still on and the stored
		/// server/port differs from the hidden field's older text.
		/// </summary>
		private bool HasDestinationChanged()
		{
			if (_defaultOverridden != _destination.DefaultOverridden)
			{
				_destination.Map.Tenants.Clear();
				return true;
			}
			if (_destination.DefaultOverridden && (txtServerPort.Text != _destination.ServerAndPort))
			{
				_destination.Map.Tenants.Clear();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Binds the lookup to the connector's instances, storing InstanceName and showing
		/// Description. The lookup is read-only unless the connector allows instances. Setting
		/// EditValue can fire leInstance_EditValueChanged, which acts only when the value differs
		/// from the destination's InstanceName.
		/// </summary>
		private void FillInstances(string instance)
		{
			IList<ConnectorInstance> instances = _connector.GetInstances();
			leInstance.Properties.ReadOnly = !_connector.AllowInstances;
			leInstance.Properties.ValueMember = "InstanceName";
			leInstance.Properties.DisplayMember = "Description";
			leInstance.Properties.DataSource = instances;
			leInstance.Properties.Columns.Clear();
			leInstance.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description") { Caption = "Instance" });

			try
			{
				leInstance.EditValue = instance;
			}
			catch
			{
				leInstance.EditValue = "";
			}
		}

		/// <summary>
		/// Stops with warning 203 when the resolved instance has no organization. Any exception
		/// while filling the controls shows message 359 and returns before the destination lines
		/// are set up.
		/// </summary>
		private void InitialiseUI()
		{
			if (string.IsNullOrEmpty(Instance.Organization))
			{
				//if there is no organization name then do not bother to try and get the entities
				MessageHelper.Show(203, MessageBoxButtons.OK, MessageBoxIcon.Warning, "Microsoft Dynamics CRM");
				return;
			}
			try
			{
				txtServiceUrl.Text = _destination.ServiceUrl;
				FillInstances(_destination.InstanceName);
				checkEditSuppressDuplicateDetection.Checked = _destination.SuppressDuplicateDetection;
				if (!string.IsNullOrEmpty(_destination.SelectedEntities))
				{
					buttonEditEntities.Text = GetString(_destination.SelectedEntities, Instance.CrmHelper.GetEntitiesDataTable(Instance.Organization), COLUMN_ENTITY, COLUMN_DISPLAYNAME);
				}
				var metaProcesses = Instance.CrmHelper.GetMetaProcesses();
				var displayNames = string.Empty;
				if (_destination.SelectedMetaData != string.Empty)
				{
					foreach (var eCrmSdkMessage in metaProcesses)
					{
						if (_destination.SelectedMetaData.Contains(eCrmSdkMessage.RequestName))
						{
							if (displayNames == string.Empty)
							{
								displayNames = eCrmSdkMessage.DisplayName;
							}
							else
							{
								displayNames = displayNames + ", " + eCrmSdkMessage.DisplayName;
							}
						}
					}
				}
				SetDefaultChange();
			}
			catch (Exception)
			{
				MessageHelper.Show(359, MessageBoxButtons.OK, MessageBoxIcon.Information, "Microsoft CRM");
				return;
			}
			SetupDestinationLines();
		}

		private void SetDefaultChange()
		{
		}

		/// <summary>
		/// The organization checked is the destination's when the default is overridden and the
		/// connector's otherwise. When it is blank, nothing is loaded. Errors are shown to the user
		/// and not rethrown.
		/// </summary>
		private void SetupDestinationLines()
		{
			try
			{//skip when the organization is blank
				if (_destination.DefaultOverridden)
				{
					if (_destination.Organization == string.Empty)
					{
						return;
					}
				}
				else
				{
					if (_connector.Organization == string.Empty)
					{
						return;
					}
				}
				 
				_destination.GetDefaultDestinationLines();
			}
			catch (Exception ex)
			{
				MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		/// <summary>
		/// The flag is written to the destination at once, including during load; only the dirty
		/// mark waits until loading ends.
		/// </summary>
		private void checkEditSuppressDuplicateDetection_CheckedChanged(object sender, EventArgs e)
		{
			_destination.SuppressDuplicateDetection = checkEditSuppressDuplicateDetection.Checked;
			if (!_isLoading)
			{
				_destination.Map.IsDirty = true;
			}
		}

		/// <summary>
		/// Acts only when the chosen instance differs from the stored name. It then marks the map
		/// dirty, updates name and organization, reloads the lines and rebuilds the tenants as the
		/// setup-dialog path does.
		/// </summary>
		private void leInstance_EditValueChanged(object sender, EventArgs e)
		{
			if (_destination.InstanceName != leInstance.EditValue.ToString())
			{
				_destination.Map.IsDirty = true;
				_destination.InstanceName = leInstance.EditValue.ToString();
				// Instance resolves by InstanceName, so the name must be assigned first for this
				// to read the newly chosen instance.
				_destination.Organization = Instance.Organization;
				SetupDestinationLines();
				//clear out all the tenants
				IList<TenantBase> tenants = new List<TenantBase>();
				foreach (var tenant in _destination.Map.Tenants)
				{
					tenants.Add(tenant);
				}
				foreach (var tenant in tenants)
				{
					_destination.Map.Tenants.Remove(tenant);
				}

				//call the handle method to reload tenants
				_destination.HandleGetDefaultTenants(0);

				//select the selected tenant if present
				foreach (MsCrm2011Tenant tenant in _destination.Map.Tenants)
				{
					if (tenant.TechnicalName == _destination.Organization)
					{
						tenant.Selected = true;
					}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonEditEntities = new DevExpress.XtraEditors.ButtonEdit();
			this.txtServerPort = new DevExpress.XtraEditors.ButtonEdit();
			this.scLabel1 = new lanleRa.PelroTec.Common.ScLabel();
			this.lblServerPort = new lanleRa.PelroTec.Common.ScLabel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.checkEditSuppressDuplicateDetection = new DevExpress.XtraEditors.CheckEdit();
			this.txtServiceUrl = new DevExpress.XtraEditors.TextEdit();
			this.leInstance = new DevExpress.XtraEditors.LookUpEdit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditEntities.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServerPort.Properties)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSuppressDuplicateDetection.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServiceUrl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leInstance.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonEditEntities
			// 
			this.buttonEditEntities.Location = new System.Drawing.Point(157, 33);
			this.buttonEditEntities.Name = "buttonEditEntities";
			this.buttonEditEntities.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.buttonEditEntities.Properties.ReadOnly = true;
			this.buttonEditEntities.Size = new System.Drawing.Size(243, 20);
			this.buttonEditEntities.TabIndex = 18;
			this.buttonEditEntities.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditEntities_ButtonClick);
			this.buttonEditEntities.EditValueChanged += new System.EventHandler(this.buttonEditEntities_EditValueChanged);
			// 
			// txtServerPort
			// 
			this.txtServerPort.Location = new System.Drawing.Point(406, 33);
			this.txtServerPort.Name = "txtServerPort";
			this.txtServerPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 16, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::lanleRa.PelroTec.Connectors.Crm2011.Properties.Resources.ico_18_administration, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "CRM Destination Setup", null, null, true)});
			this.txtServerPort.Properties.ReadOnly = true;
			this.txtServerPort.Size = new System.Drawing.Size(55, 22);
			this.txtServerPort.TabIndex = 17;
			this.txtServerPort.Visible = false;
			this.txtServerPort.EditValueChanged += new System.EventHandler(this.txtServerPort_EditValueChanged);
			this.txtServerPort.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtServerPort_ButtonClick);
			// 
			// scLabel1
			// 
			this.scLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.scLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scLabel1.Location = new System.Drawing.Point(3, 33);
			this.scLabel1.Name = "scLabel1";
			this.scLabel1.Size = new System.Drawing.Size(148, 22);
			this.scLabel1.TabIndex = 11;
			this.scLabel1.Text = "   Entities to Process";
			// 
			// lblServerPort
			// 
			this.lblServerPort.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblServerPort.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblServerPort.Location = new System.Drawing.Point(3, 3);
			this.lblServerPort.Name = "lblServerPort";
			this.lblServerPort.Size = new System.Drawing.Size(148, 22);
			this.lblServerPort.TabIndex = 8;
			this.lblServerPort.Text = "   CRM Instance";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.lblServerPort, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.scLabel1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.buttonEditEntities, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.checkEditSuppressDuplicateDetection, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.txtServiceUrl, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.txtServerPort, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.leInstance, 1, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(464, 83);
			this.tableLayoutPanel1.TabIndex = 18;
			// 
			// checkEditSuppressDuplicateDetection
			// 
			this.checkEditSuppressDuplicateDetection.Location = new System.Drawing.Point(157, 59);
			this.checkEditSuppressDuplicateDetection.Name = "checkEditSuppressDuplicateDetection";
			this.checkEditSuppressDuplicateDetection.Properties.Caption = "Ignore Duplicate Detection Rules";
			this.checkEditSuppressDuplicateDetection.Size = new System.Drawing.Size(243, 19);
			this.checkEditSuppressDuplicateDetection.TabIndex = 20;
			this.checkEditSuppressDuplicateDetection.CheckedChanged += new System.EventHandler(this.checkEditSuppressDuplicateDetection_CheckedChanged);
			// 
			// txtServiceUrl
			// 
			this.txtServiceUrl.Location = new System.Drawing.Point(3, 59);
			this.txtServiceUrl.Name = "txtServiceUrl";
			this.txtServiceUrl.Properties.ReadOnly = true;
			this.txtServiceUrl.Size = new System.Drawing.Size(85, 20);
			this.txtServiceUrl.TabIndex = 19;
			this.txtServiceUrl.Visible = false;
			// 
			// leInstance
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.leInstance, 3);
			this.leInstance.Dock = System.Windows.Forms.DockStyle.Fill;
			this.leInstance.Location = new System.Drawing.Point(157, 3);
			this.leInstance.Name = "leInstance";
			this.leInstance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.leInstance.Properties.NullText = "";
			this.leInstance.Size = new System.Drawing.Size(304, 20);
			this.leInstance.TabIndex = 21;
			this.leInstance.EditValueChanged += new System.EventHandler(this.leInstance_EditValueChanged);
			// 
			// FormMsCrm2011BulkDestination
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(464, 83);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.HelpContextKey = 700019;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "FormMsCrm2011BulkDestination";
			this.Text = "FormMsCrm2011BulkDestination";
			this.Load += new System.EventHandler(this.FormMsCrm2011BulkDestination_Load);
			((System.ComponentModel.ISupportInitialize)(this.buttonEditEntities.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServerPort.Properties)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditSuppressDuplicateDetection.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServiceUrl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leInstance.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		// Required designer variable.
		private IContainer components;
		private DevExpress.XtraEditors.ButtonEdit buttonEditEntities;
		/// <summary>
		/// Hidden field holding the server and port shown after an override. HasDestinationChanged
		/// compares its text with the destination's ServerAndPort.
		/// </summary>
		private DevExpress.XtraEditors.ButtonEdit txtServerPort;
		private ScLabel scLabel1;
		private ScLabel lblServerPort;
		private TableLayoutPanel tableLayoutPanel1;
		private TextEdit txtServiceUrl;
		private CheckEdit checkEditSuppressDuplicateDetection;
		/// <summary>
		/// Instance picker. Its value is an InstanceName, and its display column is the instance
		/// Description.
		/// </summary>
		private LookUpEdit leInstance;
	}
}
