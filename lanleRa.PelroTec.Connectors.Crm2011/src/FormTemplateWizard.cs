/*
 * Lets the user choose a CRM header entity, a details entity and key fields, and writes the
 * choices into the shared connector's ExcelTemplateObject. Each entity button opens a lookup over
 * the organization's entities, sorted by display name, leaving out the entity already picked for
 * the other side. The chosen display name goes to a visible box and the technical name to a hidden
 * box, and the header or details object and its field list are then built from those. The key
 * field button merges both sides' attribute tables and stores the chosen technical names as
 * KeyFields. IncludeHeader, IncludeDetails and CreateMap drive control visibility on every layout
 * pass and edit change.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
  public class FormTemplateWizard : PelroTecXtraForm
  {
    /// <summary>
    /// Filled lazily by the Connector property and then reused, so every handler writes into the
    /// same ExcelTemplateObject.
    /// </summary>
    private MsCrm2011Connector _connector;
    /// <summary>
    /// Replaced on each PopulateHeaderFields run with a fresh attribute table of the header entity
    /// plus the added columns.
    /// </summary>
    private DataTable _headerDataTable;
    private DataTable _detailsDataTable;

    // Setup constants for column names
    private const string COLUMN_SELECT = "Select";

    /// <summary>
    /// Column names read from the entity and attribute tables returned by CrmHelper, or added to
    /// them here.
    /// </summary>
    private const string COLUMN_DISPLAYNAME = "DisplayName";
    private const string COLUMN_ORDER = "Order";
    private const string COLUMN_COPYFROMHEADER = "Copy From Header";
    private const string COLUMN_TYPE = "Type";
    private const string COLUMN_FIELDNAME = "Field Name";
    private const string COLUMN_ATTRIBUTE = "Attribute";
    private const string COLUMN_REQUIRED = "Required";
    private const string COLUMN_MAKEREQUIRED = "MakeRequired";

    private System.ComponentModel.IContainer components;
    private TableLayoutPanel tableLayoutPanel5;
    private DevExpress.XtraEditors.GroupControl groupControlDetailsEntity;
    private TableLayoutPanel tableLayoutPanel13;
    private DevExpress.XtraEditors.LabelControl labelControl10;
    private DevExpress.XtraEditors.ButtonEdit buttonEditDetailsEntity;
    private DevExpress.XtraEditors.GroupControl groupControlHeaderEntity;
    private TableLayoutPanel tableLayoutPanel15;
    private DevExpress.XtraEditors.LabelControl labelControl14;
    private DevExpress.XtraEditors.ButtonEdit buttonEditHeaderEntity;
    /// <summary>
    /// Hidden box that receives the technical entity name from the lookup, while the button edit
    /// shows the display name.
    /// </summary>
    private DevExpress.XtraEditors.TextEdit textEditDetailsEntity;
    private DevExpress.XtraEditors.TextEdit textEditHeaderEntity;
    public Timer timer;
    private DevExpress.XtraEditors.GroupControl groupControl1;
    private TableLayoutPanel tableLayoutPanel1;
    private DevExpress.XtraEditors.LabelControl labelControl5;
    private DevExpress.XtraEditors.ButtonEdit buttonEditKeyFields;
    /// <summary>
    /// Hidden box that receives the technical key field names, while buttonEditKeyFields shows the
    /// display names.
    /// </summary>
    private DevExpress.XtraEditors.TextEdit textEditKeyFields;

    /// <summary>
    /// Looks up the first registered MsCrm2011Connector once and caches it. If none is registered
    /// it stays null, and the handlers' first use of it throws into their catch blocks.
    /// </summary>
    private MsCrm2011Connector Connector
    {
      get
      {
        if (this._connector == null)
        {
          foreach (Connector connector in SessionFactory.GetConnectors().RegisteredConnectors)
          {
            if (connector is MsCrm2011Connector)
            {
              this._connector = (MsCrm2011Connector)connector;
              break;
            }
          }
        }
        return this._connector;
      }
    }

    /// <summary>
    /// Read on every layout pass, so it must be set before the form is shown for the header group
    /// to appear.
    /// </summary>
    public bool IncludeHeader { get; set; }

    public bool IncludeDetails { get; set; }

    /// <summary>
    /// When false, the key field button stays disabled even after an entity is chosen.
    /// </summary>
    public bool CreateMap { get; set; }

    public FormTemplateWizard()
    {
      this.InitializeComponent();

      this._headerDataTable = new DataTable();
      this._detailsDataTable = new DataTable();
    }

    /// <summary>
    /// Runs on each layout pass: an excluded side has its display and technical boxes cleared, so
    /// stale names from an earlier pass are not used when the template is built.
    /// </summary>
    private void FormTemplateWizard_Layout(object sender, LayoutEventArgs e)
    {
      if (!this.IncludeHeader)
      {
        this.buttonEditHeaderEntity.Text = string.Empty;
        this.textEditHeaderEntity.Text = string.Empty;
      }

      if (!this.IncludeDetails)
      {
        this.buttonEditDetailsEntity.Text = string.Empty;
        this.textEditDetailsEntity.Text = string.Empty;
      }
      this.SetFormControls();
    }

    /// <summary>
    /// Opens the entity lookup for the details side, then rebuilds DetailsObject from the boxes the
    /// lookup filled, resets key fields if the entity changed, copies connection settings and
    /// rebuilds the details field list.
    /// </summary>
    private void buttonEditDetailsEntity_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      try
      {
        // Kept to detect a changed choice after the dialog closes; cancelling leaves the text
        // equal, so key fields survive.
        string previousEntity = this.buttonEditDetailsEntity.Text;

        DataTable entitiesDataTable = ((MsCrm2011Instance)Connector.GetDefaultInstance()).CrmHelper.GetEntitiesDataTable(Connector.Organization);
        RoutineHelper.SortDataTable(entitiesDataTable, COLUMN_DISPLAYNAME);

        // Create a new table to exclude
        DataTable excludeTable = new DataTable();
        // With header entity "account" picked, the filter drops only that row, so a list of 40
        // entities becomes 39 in excludeTable.
        if (this.IncludeHeader && !string.IsNullOrEmpty(this.textEditHeaderEntity.Text))
        {
          string rowFilter = string.Format("[Entity] <> '{0}'", this.textEditHeaderEntity.Text);
          entitiesDataTable.DefaultView.RowFilter = rowFilter;

          excludeTable = entitiesDataTable.DefaultView.ToTable();
        }
        // DataTable.Rows.Count ignores the view filter. When nothing was excluded, excludeTable
        // has no rows and the full sorted table is shown instead; with a single entity that is
        // also the header, the empty table is shown.
        using (FormLookup form = new FormLookup(
            new DataTableLookupOption(excludeTable.Rows.Count == 0 && entitiesDataTable.Rows.Count > 1 ? entitiesDataTable : excludeTable,
            "Entity Lookup", "Entities",
            new List<ReturnToTextBoxOption>
                {
                  new ReturnToTextBoxOption(buttonEditDetailsEntity, (int)ColumnOption.Positions.DisplayName),
                  new ReturnToTextBoxOption(textEditDetailsEntity, (int)ColumnOption.Positions.Technical)
                }
                ,
            new List<ColumnOption>
              {
                new ColumnOption("Entity", "Entity", true), //technical=entity nice=displayname
                new ColumnOption(COLUMN_DISPLAYNAME, COLUMN_DISPLAYNAME, true)
              })))
        {
          RoutineHelper.CentreWindowsForm(form, this);
          form.ShowDialog();
        }

        // Set after the dialog so the wait cursor covers the CRM attribute fetch, not the time the
        // user spends in the lookup.
        this.Cursor = Cursors.WaitCursor;

        // Set up the details object
        Connector.ExcelTemplateObject.DetailsObject = new DestinationObject();
        Connector.ExcelTemplateObject.DetailsObjectName = this.textEditDetailsEntity.Text;
        Connector.ExcelTemplateObject.DetailsObject.TechnicalName = this.textEditDetailsEntity.Text;
        Connector.ExcelTemplateObject.DetailsObject.UniqueTechnicalName = this.textEditDetailsEntity.Text;
        // For display name "Account" and technical name "account" this gives "Account(account)".
        Connector.ExcelTemplateObject.DetailsObject.NiceName = string.Format("{0}({1})", this.buttonEditDetailsEntity.Text, this.textEditDetailsEntity.Text);

        // Key fields may name attributes of the old entity, so they are cleared both on screen and
        // in the template.
        if (this.buttonEditDetailsEntity.Text != previousEntity)
        {
          // Entity changed, reset key fields
          this.buttonEditKeyFields.Text = string.Empty;
          Connector.ExcelTemplateObject.KeyFields = string.Empty;
          this.SetFormControls();
        }

        // Only this handler copies the connection settings, trimmed of surrounding spaces, into
        // the template.
        Connector.ExcelTemplateObject.DestinationWebPassword = Connector.WebPassword.Trim();
        Connector.ExcelTemplateObject.DestinationWebUsername = Connector.WebUsername.Trim();
        Connector.ExcelTemplateObject.DestinationDomain = Connector.WebDomain.Trim();
        Connector.ExcelTemplateObject.DestinationWebServiceUrl = Connector.WebUrl.Trim();

        //fill the fields in the template with correct values
        this.PopulateDetailsFields();
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, ex.Message);
      }
      finally
      {
        // Runs even after an exception or early exit, so the cursor never stays in the wait state.
        this.Cursor = Cursors.Default;
      }
    }

    private void buttonEditDetailsEntity_EditValueChanged(object sender, EventArgs e)
    {
      this.SetFormControls();
    }

    /// <summary>
    /// Mirrors the details handler for the header side, filtering out the chosen details entity,
    /// but copies no connection settings.
    /// </summary>
    private void buttonEditHeaderEntity_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      try
      {
        string previousEntity = this.buttonEditHeaderEntity.Text;
        DataTable entitiesDataTable = ((MsCrm2011Instance)Connector.GetDefaultInstance()).CrmHelper.GetEntitiesDataTable(Connector.Organization);

        // Create a new table to exclude
        DataTable excludeTable = new DataTable();
        RoutineHelper.SortDataTable(entitiesDataTable, COLUMN_DISPLAYNAME);

        // Create a new table to exclude
        if (this.IncludeDetails && !string.IsNullOrEmpty(this.textEditDetailsEntity.Text))
        {
          string rowFilter = string.Format("[Entity] <> '{0}'", this.textEditDetailsEntity.Text);
          entitiesDataTable.DefaultView.RowFilter = rowFilter;

          excludeTable = entitiesDataTable.DefaultView.ToTable();
        }

        using (FormLookup form = new FormLookup(
            new DataTableLookupOption(excludeTable.Rows.Count == 0 && entitiesDataTable.Rows.Count > 1 ? entitiesDataTable : excludeTable,
            "Entity Lookup", "Entities",
            new List<ReturnToTextBoxOption>
                {
                    new ReturnToTextBoxOption(buttonEditHeaderEntity, (int)ColumnOption.Positions.DisplayName),
                    new ReturnToTextBoxOption(textEditHeaderEntity, (int)ColumnOption.Positions.Technical)
                }
                ,
            new List<ColumnOption>
              {
                new ColumnOption("Entity", "Entity", true),
                new ColumnOption(COLUMN_DISPLAYNAME, COLUMN_DISPLAYNAME, true)
              })))
        {
          RoutineHelper.CentreWindowsForm(form, this);
          form.ShowDialog();
        }

        this.Cursor = Cursors.WaitCursor;

        // Set up the header object
        Connector.ExcelTemplateObject.HeaderObject = new DestinationObject();
        Connector.ExcelTemplateObject.HeaderObjectName = this.textEditHeaderEntity.Text;
        Connector.ExcelTemplateObject.HeaderObject.TechnicalName = this.textEditHeaderEntity.Text;
        Connector.ExcelTemplateObject.HeaderObject.UniqueTechnicalName = this.textEditHeaderEntity.Text;
        Connector.ExcelTemplateObject.HeaderObject.NiceName = string.Format("{0}({1})", this.buttonEditHeaderEntity.Text, this.textEditHeaderEntity.Text);

        if (this.buttonEditHeaderEntity.Text != previousEntity)
        {
          // Entity changed, reset key fields
          this.buttonEditKeyFields.Text = string.Empty;
          Connector.ExcelTemplateObject.KeyFields = string.Empty;
          this.SetFormControls();
        }

        this.PopulateHeaderFields();

      }
      catch (Exception ex)
      {
        MessageBox.Show(this, ex.Message);
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    private void buttonEditHeaderEntity_EditValueChanged(object sender, EventArgs e)
    {
      this.SetFormControls();
    }

    /// <summary>
    /// Builds one lookup table of key field candidates from the included sides. If an included side
    /// has no entity chosen, it returns before any dialog and the finally block restores the
    /// cursor.
    /// </summary>
    private void buttonEditKeyFields_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;

        DataTable headerTable = new DataTable();
        DataTable detailsTable = new DataTable();

        if (this.IncludeHeader)
        {
          if (this.buttonEditHeaderEntity.Text == string.Empty)
          {
            return;
          }
          headerTable = ((MsCrm2011Instance)Connector.GetDefaultInstance()).CrmHelper.GetAttributesDataTable(Connector.Organization, this.textEditHeaderEntity.Text);
          // The primary key on the first column lets Merge below match rows by that column.
          headerTable.PrimaryKey = new DataColumn[] { headerTable.Columns[0] };
        }

        if (this.IncludeDetails)
        {
          if (this.buttonEditDetailsEntity.Text == string.Empty)
          {
            return;
          }
          detailsTable = ((MsCrm2011Instance)Connector.GetDefaultInstance()).CrmHelper.GetAttributesDataTable(Connector.Organization, this.textEditDetailsEntity.Text);
          detailsTable.PrimaryKey = new DataColumn[] { detailsTable.Columns[0] };

          if (this.IncludeHeader)
          {
            //Adding a prefix, there can be the same fields in both, header and details.
            foreach (DataRow dr in detailsTable.Rows)
            {
              // Keeps header and detail attribute names apart in the merged list: a "name"
              // attribute on both sides becomes "name" and "D_name".
              dr[COLUMN_ATTRIBUTE] = "D_" + dr[COLUMN_ATTRIBUTE];
            }
          }
        }

        //if Target Entity column names are equal then only the header table will populated
        headerTable.Merge(detailsTable);

        // When IncludeHeader is false headerTable starts with no columns, and the merge copies the
        // details schema and rows into it.
        RoutineHelper.SortDataTable(headerTable, COLUMN_DISPLAYNAME);

        // The added column has no type, so its default false is held as a string.
        headerTable.Columns.Add(new DataColumn(COLUMN_SELECT) { DefaultValue = false });

        using (FormMultiSelectLookup form = new FormMultiSelectLookup(
          new DataTableLookupOption(
            headerTable,
            "Key Field Lookup",
            "Key Field",
            new List<ReturnToTextBoxOption>
              {
                new ReturnToTextBoxOption(this.textEditKeyFields, (int)ColumnOption.Positions.Technical),
                new ReturnToTextBoxOption(this.buttonEditKeyFields, (int)ColumnOption.Positions.DisplayName)
              },
            new List<ColumnOption>
              {
                new ColumnOption(COLUMN_SELECT, COLUMN_SELECT, true),
                new ColumnOption(COLUMN_DISPLAYNAME, COLUMN_DISPLAYNAME, true),
                new ColumnOption(COLUMN_COPYFROMHEADER, COLUMN_COPYFROMHEADER, true),
                new ColumnOption(COLUMN_ATTRIBUTE, COLUMN_ATTRIBUTE, true),
                new ColumnOption(COLUMN_TYPE, COLUMN_TYPE, true)
              }), COLUMN_DISPLAYNAME))
        {
          RoutineHelper.CentreWindowsForm(form, this);
          // Passes the current display text so the dialog receives the key fields chosen earlier.
          form.SelectedItems = buttonEditKeyFields.Text;
          form.ShowDialog();
        }

        // The dialog writes the technical names into the hidden box, and those become the
        // template's KeyFields.
        Connector.ExcelTemplateObject.KeyFields = this.textEditKeyFields.Text;
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, ex.Message);
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    private void buttonEditKeyFields_EditValueChanged(object sender, EventArgs e)
    {
      this.SetFormControls();
    }

    /// <summary>
    /// Replaces DetailsFields with one DestinationField per attribute of the details entity,
    /// reading each attribute's name, required flag and type from a fresh CRM attribute table.
    /// </summary>
    private void PopulateDetailsFields()
    {
      if (this.IncludeDetails)
      {
        if (this.buttonEditDetailsEntity.Text == string.Empty)
        {
          return;
        }

        int order = 0;

        Connector.ExcelTemplateObject.DetailsFields = new List<DestinationField>();

        this._detailsDataTable = ((MsCrm2011Instance)Connector.GetDefaultInstance()).CrmHelper.GetAttributesDataTable(Connector.Organization, this.textEditDetailsEntity.Text);
        // The second column is renamed so it can be read under COLUMN_FIELDNAME below as the
        // field's nice name.
        this._detailsDataTable.Columns[1].ColumnName = COLUMN_FIELDNAME;

        //Add extra columns
        this._detailsDataTable.Columns.Add(COLUMN_SELECT);
        this._detailsDataTable.Columns.Add(COLUMN_MAKEREQUIRED);

        this._detailsDataTable.Columns.Add(COLUMN_COPYFROMHEADER);
        this._detailsDataTable.Columns.Add(COLUMN_ORDER, typeof(int));

        foreach (DataRow dr in this._detailsDataTable.Rows)
        {
          dr[COLUMN_SELECT] = false;
          dr[COLUMN_COPYFROMHEADER] = false;
          // Copies the attribute's required flag as the starting value of MakeRequired.
          dr[COLUMN_MAKEREQUIRED] = dr[COLUMN_REQUIRED];
          // Orders follow row order from zero: three attributes get 0, 1 and 2.
          dr[COLUMN_ORDER] = order;
          order++;

          DestinationField field = new DestinationField();
          field.FieldType = (dr[COLUMN_COPYFROMHEADER].ToString() == "True"
                              ? DestinationField.Type.CopyFromHeader
                              : (dr[COLUMN_SELECT].ToString() == "True"
                                  ? DestinationField.Type.Select
                                  : DestinationField.Type.Ignore));

          field.NiceName = dr[COLUMN_FIELDNAME].ToString();
          // The cast needs COLUMN_REQUIRED to hold booleans; any other value throws into the
          // caller's catch.
          field.IsRequired = (bool)dr[COLUMN_REQUIRED];
          field.MakeRequired = (bool)dr[COLUMN_REQUIRED];

          // Uses the same D_ prefix as the key field lookup when a header is included, so detail
          // field names match the key field names.
          field.TechnicalName = (this.IncludeHeader ? "D_" + dr[COLUMN_ATTRIBUTE] : dr[COLUMN_ATTRIBUTE].ToString());
          field.ParrentObject = Connector.ExcelTemplateObject.DetailsObject;

          field.Order = Convert.ToInt32(dr[COLUMN_ORDER]);
          field.DataType = dr[COLUMN_TYPE].ToString();

          Connector.ExcelTemplateObject.DetailsFields.Add(field);
        }
      }
    }

    /// <summary>
    /// Header counterpart of PopulateDetailsFields: no copy-from-header column and no D_ prefix, so
    /// technical names are the raw attribute names.
    /// </summary>
    private void PopulateHeaderFields()
    {
      if (this.IncludeHeader)
      {
        if (this.buttonEditHeaderEntity.Text == string.Empty)
        {
          return;
        }

        Connector.ExcelTemplateObject.HeaderFields = new List<DestinationField>();

        int order = 0;

        this._headerDataTable = ((MsCrm2011Instance)Connector.GetDefaultInstance()).CrmHelper.GetAttributesDataTable(Connector.Organization, this.textEditHeaderEntity.Text);
        this._headerDataTable.Columns[1].ColumnName = COLUMN_FIELDNAME;

        //Add extra columns
        this._headerDataTable.Columns.Add(COLUMN_SELECT);
        this._headerDataTable.Columns.Add(COLUMN_MAKEREQUIRED);
        // Order is typed int, unlike the untyped columns added before it.
        this._headerDataTable.Columns.Add(COLUMN_ORDER, typeof(int));

        foreach (DataRow dr in this._headerDataTable.Rows)
        {
          dr[COLUMN_SELECT] = false;
          dr[COLUMN_ORDER] = order;

          dr[COLUMN_MAKEREQUIRED] = dr[COLUMN_REQUIRED];

          order++;

          DestinationField field = new DestinationField();
          field.FieldType = (dr[COLUMN_SELECT].ToString() == "True"
                                  ? DestinationField.Type.Select
                                  : DestinationField.Type.Ignore);
          // Nice name = display name
          field.NiceName = dr[COLUMN_FIELDNAME].ToString();
          // Technical Name = logical name
          field.TechnicalName = dr[COLUMN_ATTRIBUTE].ToString();

          field.IsRequired = (bool)dr[COLUMN_REQUIRED];
          field.MakeRequired = (bool)dr[COLUMN_REQUIRED];

          field.ParrentObject = Connector.ExcelTemplateObject.HeaderObject;
          field.Order = Convert.ToInt32(dr[COLUMN_ORDER]);
          field.DataType = dr[COLUMN_TYPE].ToString();

          Connector.ExcelTemplateObject.HeaderFields.Add(field);
        }
      }
    }

    /// <summary>
    /// Shows or hides each entity group from the Include flags and enables the key field button
    /// only when CreateMap is set and an entity has been picked.
    /// </summary>
    private void SetFormControls()
    {
      if (this.IncludeHeader)
      {
        this.groupControlHeaderEntity.Visible = true;
        this.buttonEditKeyFields.Enabled = this.CreateMap && this.buttonEditHeaderEntity.Text != string.Empty;
      }
      else
      {
        this.groupControlHeaderEntity.Visible = false;
      }
      if (this.IncludeDetails)
      {
        this.groupControlDetailsEntity.Visible = true;
        this.buttonEditKeyFields.Enabled = this.CreateMap && this.buttonEditDetailsEntity.Text != string.Empty && (!this.IncludeHeader || this.buttonEditHeaderEntity.Text != string.Empty);
      }
      else
      {
        this.groupControlDetailsEntity.Visible = false;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the header, details and key field groups as rows 1 to 3 of one column, with the
    /// technical-name boxes hidden, and hooks up the button, edit-change and layout handlers.
    /// </summary>
    private void InitializeComponent()
    {
      this.tableLayoutPanel5 = new TableLayoutPanel();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
      this.buttonEditKeyFields = new DevExpress.XtraEditors.ButtonEdit();
      this.textEditKeyFields = new DevExpress.XtraEditors.TextEdit();
      this.groupControlDetailsEntity = new DevExpress.XtraEditors.GroupControl();
      this.tableLayoutPanel13 = new TableLayoutPanel();
      this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
      this.buttonEditDetailsEntity = new DevExpress.XtraEditors.ButtonEdit();
      this.textEditDetailsEntity = new DevExpress.XtraEditors.TextEdit();
      this.groupControlHeaderEntity = new DevExpress.XtraEditors.GroupControl();
      this.tableLayoutPanel15 = new TableLayoutPanel();
      this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
      this.buttonEditHeaderEntity = new DevExpress.XtraEditors.ButtonEdit();
      this.textEditHeaderEntity = new DevExpress.XtraEditors.TextEdit();
      this.timer = new Timer();
      this.tableLayoutPanel5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditKeyFields.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditKeyFields.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControlDetailsEntity)).BeginInit();
      this.groupControlDetailsEntity.SuspendLayout();
      this.tableLayoutPanel13.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditDetailsEntity.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditDetailsEntity.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControlHeaderEntity)).BeginInit();
      this.groupControlHeaderEntity.SuspendLayout();
      this.tableLayoutPanel15.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditHeaderEntity.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditHeaderEntity.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // tableLayoutPanel5
      // 
      this.tableLayoutPanel5.ColumnCount = 1;
      this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel5.Controls.Add(this.groupControl1, 0, 3);
      this.tableLayoutPanel5.Controls.Add(this.groupControlDetailsEntity, 0, 2);
      this.tableLayoutPanel5.Controls.Add(this.groupControlHeaderEntity, 0, 1);
      this.tableLayoutPanel5.Dock = DockStyle.Fill;
      this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel5.Name = "tableLayoutPanel5";
      this.tableLayoutPanel5.RowCount = 4;
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel5.Size = new System.Drawing.Size(315, 206);
      this.tableLayoutPanel5.TabIndex = 0;
      // 
      // groupControl1
      // 
      this.groupControl1.Controls.Add(this.tableLayoutPanel1);
      this.groupControl1.Dock = DockStyle.Fill;
      this.groupControl1.Location = new System.Drawing.Point(3, 116);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.ShowCaption = false;
      this.groupControl1.Size = new System.Drawing.Size(309, 87);
      this.groupControl1.TabIndex = 2;
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 2;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.labelControl5, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.buttonEditKeyFields, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.textEditKeyFields, 1, 1);
      this.tableLayoutPanel1.Dock = DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 2;
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(305, 83);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // labelControl5
      // 
      this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl5.Dock = DockStyle.Fill;
      this.labelControl5.Location = new System.Drawing.Point(3, 3);
      this.labelControl5.Name = "labelControl5";
      this.labelControl5.Size = new System.Drawing.Size(80, 20);
      this.labelControl5.TabIndex = 0;
      this.labelControl5.Text = "Key Fields";
      // 
      // buttonEditKeyFields
      // 
      this.buttonEditKeyFields.Dock = DockStyle.Fill;
      this.buttonEditKeyFields.Location = new System.Drawing.Point(89, 3);
      this.buttonEditKeyFields.Name = "buttonEditKeyFields";
      this.buttonEditKeyFields.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.buttonEditKeyFields.Properties.ReadOnly = true;
      this.buttonEditKeyFields.Size = new System.Drawing.Size(213, 20);
      this.buttonEditKeyFields.TabIndex = 1;
      this.buttonEditKeyFields.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditKeyFields_ButtonClick);
      this.buttonEditKeyFields.EditValueChanged += new EventHandler(this.buttonEditKeyFields_EditValueChanged);
      // 
      // textEditKeyFields
      // 
      this.textEditKeyFields.Location = new System.Drawing.Point(89, 29);
      this.textEditKeyFields.Name = "textEditKeyFields";
      this.textEditKeyFields.Size = new System.Drawing.Size(213, 20);
      this.textEditKeyFields.TabIndex = 2;
      this.textEditKeyFields.Visible = false;
      // 
      // groupControlDetailsEntity
      // 
      this.groupControlDetailsEntity.Controls.Add(this.tableLayoutPanel13);
      this.groupControlDetailsEntity.Dock = DockStyle.Fill;
      this.groupControlDetailsEntity.Location = new System.Drawing.Point(3, 59);
      this.groupControlDetailsEntity.Name = "groupControlDetailsEntity";
      this.groupControlDetailsEntity.Size = new System.Drawing.Size(309, 51);
      this.groupControlDetailsEntity.TabIndex = 1;
      this.groupControlDetailsEntity.Text = "Details";
      // 
      // tableLayoutPanel13
      // 
      this.tableLayoutPanel13.ColumnCount = 2;
      this.tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel13.Controls.Add(this.labelControl10, 0, 0);
      this.tableLayoutPanel13.Controls.Add(this.buttonEditDetailsEntity, 1, 0);
      this.tableLayoutPanel13.Controls.Add(this.textEditDetailsEntity, 1, 1);
      this.tableLayoutPanel13.Dock = DockStyle.Fill;
      this.tableLayoutPanel13.Location = new System.Drawing.Point(2, 21);
      this.tableLayoutPanel13.Name = "tableLayoutPanel13";
      this.tableLayoutPanel13.RowCount = 3;
      this.tableLayoutPanel13.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel13.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel13.Size = new System.Drawing.Size(305, 28);
      this.tableLayoutPanel13.TabIndex = 0;
      // 
      // labelControl10
      // 
      this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl10.Dock = DockStyle.Fill;
      this.labelControl10.Location = new System.Drawing.Point(3, 3);
      this.labelControl10.Name = "labelControl10";
      this.labelControl10.Size = new System.Drawing.Size(80, 20);
      this.labelControl10.TabIndex = 0;
      this.labelControl10.Text = "Entity";
      // 
      // buttonEditDetailsEntity
      // 
      this.buttonEditDetailsEntity.Dock = DockStyle.Fill;
      this.buttonEditDetailsEntity.Location = new System.Drawing.Point(89, 3);
      this.buttonEditDetailsEntity.Name = "buttonEditDetailsEntity";
      this.buttonEditDetailsEntity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.buttonEditDetailsEntity.Properties.ReadOnly = true;
      this.buttonEditDetailsEntity.Size = new System.Drawing.Size(213, 20);
      this.buttonEditDetailsEntity.TabIndex = 1;
      this.buttonEditDetailsEntity.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditDetailsEntity_ButtonClick);
      this.buttonEditDetailsEntity.EditValueChanged += new EventHandler(this.buttonEditDetailsEntity_EditValueChanged);
      // 
      // textEditDetailsEntity
      // 
      this.textEditDetailsEntity.Dock = DockStyle.Fill;
      this.textEditDetailsEntity.Location = new System.Drawing.Point(89, 29);
      this.textEditDetailsEntity.Name = "textEditDetailsEntity";
      this.textEditDetailsEntity.Properties.ReadOnly = true;
      this.textEditDetailsEntity.Size = new System.Drawing.Size(213, 20);
      this.textEditDetailsEntity.TabIndex = 2;
      this.textEditDetailsEntity.Visible = false;
      // 
      // groupControlHeaderEntity
      // 
      this.groupControlHeaderEntity.Controls.Add(this.tableLayoutPanel15);
      this.groupControlHeaderEntity.Dock = DockStyle.Fill;
      this.groupControlHeaderEntity.Location = new System.Drawing.Point(3, 3);
      this.groupControlHeaderEntity.Name = "groupControlHeaderEntity";
      this.groupControlHeaderEntity.Size = new System.Drawing.Size(309, 50);
      this.groupControlHeaderEntity.TabIndex = 0;
      this.groupControlHeaderEntity.Text = "Header";
      // 
      // tableLayoutPanel15
      // 
      this.tableLayoutPanel15.ColumnCount = 2;
      this.tableLayoutPanel15.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel15.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel15.Controls.Add(this.labelControl14, 0, 0);
      this.tableLayoutPanel15.Controls.Add(this.buttonEditHeaderEntity, 1, 0);
      this.tableLayoutPanel15.Controls.Add(this.textEditHeaderEntity, 1, 1);
      this.tableLayoutPanel15.Dock = DockStyle.Fill;
      this.tableLayoutPanel15.Location = new System.Drawing.Point(2, 21);
      this.tableLayoutPanel15.Name = "tableLayoutPanel15";
      this.tableLayoutPanel15.RowCount = 3;
      this.tableLayoutPanel15.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel15.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel15.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel15.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel15.Size = new System.Drawing.Size(305, 27);
      this.tableLayoutPanel15.TabIndex = 0;
      // 
      // labelControl14
      // 
      this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl14.Dock = DockStyle.Fill;
      this.labelControl14.Location = new System.Drawing.Point(3, 3);
      this.labelControl14.Name = "labelControl14";
      this.labelControl14.Size = new System.Drawing.Size(80, 20);
      this.labelControl14.TabIndex = 0;
      this.labelControl14.Text = "Entity";
      // 
      // buttonEditHeaderEntity
      // 
      this.buttonEditHeaderEntity.Dock = DockStyle.Fill;
      this.buttonEditHeaderEntity.Location = new System.Drawing.Point(89, 3);
      this.buttonEditHeaderEntity.Name = "buttonEditHeaderEntity";
      this.buttonEditHeaderEntity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.buttonEditHeaderEntity.Properties.ReadOnly = true;
      this.buttonEditHeaderEntity.Size = new System.Drawing.Size(213, 20);
      this.buttonEditHeaderEntity.TabIndex = 1;
      this.buttonEditHeaderEntity.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditHeaderEntity_ButtonClick);
      this.buttonEditHeaderEntity.EditValueChanged += new EventHandler(this.buttonEditHeaderEntity_EditValueChanged);
      // 
      // textEditHeaderEntity
      // 
      this.textEditHeaderEntity.Dock = DockStyle.Fill;
      this.textEditHeaderEntity.Location = new System.Drawing.Point(89, 29);
      this.textEditHeaderEntity.Name = "textEditHeaderEntity";
      this.textEditHeaderEntity.Properties.ReadOnly = true;
      this.textEditHeaderEntity.Size = new System.Drawing.Size(213, 20);
      this.textEditHeaderEntity.TabIndex = 2;
      this.textEditHeaderEntity.Visible = false;
      // 
      // timer
      // 
      this.timer.Interval = 200;
      // 
      // FormTemplateWizard
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(315, 206);
      this.Controls.Add(this.tableLayoutPanel5);
      this.FormBorderStyle = FormBorderStyle.None;
      this.HelpContextKey = 700017;
      this.Name = "FormTemplateWizard";
      this.Text = "FormTemplateWizard";
      this.Layout += new LayoutEventHandler(this.FormTemplateWizard_Layout);
      this.tableLayoutPanel5.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditKeyFields.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditKeyFields.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControlDetailsEntity)).EndInit();
      this.groupControlDetailsEntity.ResumeLayout(false);
      this.tableLayoutPanel13.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditDetailsEntity.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditDetailsEntity.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControlHeaderEntity)).EndInit();
      this.groupControlHeaderEntity.ResumeLayout(false);
      this.tableLayoutPanel15.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditHeaderEntity.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditHeaderEntity.Properties)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
