/*
 * Edits one SalesForceChangeDataSource in place: every control handler writes straight into it and
 * marks its map dirty, except while the Load handler sets _isLoading. InitialiseUI copies the data
 * source into the controls, and setting the entity text raises EditValueChanged, which builds and
 * caches the entity table. Choosing an entity goes through a lookup over name/label rows built
 * from the connector's global describe, and a new entity clears the query, the parsed query and
 * the column filter. Check SOQL creates the change table and parses the query once, caches the
 * result in ParsedSFQuery, shows the check dialog and then reloads the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
  public class FormSalesForceChangeDataSource : PelroTecXtraForm
  {
    /// <summary>
    /// Shared with the caller and with the child dialogs, so every edit made here lands directly on
    /// the caller's object.
    /// </summary>
    private SalesForceChangeDataSource _dataSource;

    /// <summary>
    /// Name/label rows of selectable entities. EditValueChanged builds this once, and each lookup
    /// replaces it.
    /// </summary>
    private DataTable _entitiesDataTable;
    private FormLookup _formLookup;
    private string _selectedEntityName = string.Empty;
    /// <summary>
    /// True only while the Load handler runs InitialiseUI, so handlers raised by those programmatic
    /// updates leave the map clean.
    /// </summary>
    private bool _isLoading;

    private IContainer components;
    private ScLabel label1;
    private CheckEdit cbEnabled;
    private ScLabel label2;
    private GroupControl groupBox1;
    private CheckEdit cbUpdate;
    private CheckEdit cbCreate;
    private SimpleButton btnCheckSoql;
    private VistaDBSyntaxProvider vistaDBSyntaxProvider1;
    private TableLayoutPanel tableLayoutPanel1;
    private ButtonEdit buttonEditEntity;
    private SimpleButton btnFilterColumns;

    public FormSalesForceChangeDataSource(SalesForceChangeDataSource changeDataSource, bool creatingNew)
    {
      InitializeComponent();
      _dataSource = changeDataSource;
    }

    #region Events

    private void FormSalesForceChangeDataSource_Load(object sender, EventArgs e)
    {
      _isLoading = true;
      InitialiseUI();
      _isLoading = false;
    }

    private void btnCheckSoql_Click(object sender, EventArgs e)
    {
      if (_dataSource.SObject == string.Empty)
      {
        XtraMessageBox.Show("Please select a SalesForce entity before clicking on Check Soql.", "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      // ParsedSFQuery works as a cache: parsing runs only when it is empty, and an entity change
      // or a parse error empties it again.
      if (_dataSource.ParsedSFQuery == string.Empty)
      {
        string errorMessage;
        SalesForceConnector connector = _dataSource.Connector as SalesForceConnector;

        // A failure returns before parsing and leaves ParsedSFQuery empty, so the next click tries
        // again.
        if (!_dataSource.CreateChangeTable(out errorMessage))
        {
          XtraMessageBox.Show("Error creating change table", "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return;
        }

        SoqlHelper soqlHelper = new SoqlHelper(connector);
        // Line breaks become spaces so the query reaches the parser as one line, e.g. "SELECT
        // Id\r\nFROM X" becomes "SELECT Id  FROM X".
        string parsedQuery = soqlHelper.ParseSql(_dataSource.QueryText.Replace("\n", " ").Replace("\r", " "), out errorMessage);

        if (errorMessage != string.Empty)
        {
          _dataSource.ParsedSFQuery = string.Empty;
          XtraMessageBox.Show("Could not open SOQL window. Error parsing Sql query : " + errorMessage, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return;
        }
        else
        {
          _dataSource.ParsedSFQuery = parsedQuery;
        }
      }

      Form f = new FormCheckSoql(_dataSource);
      RoutineHelper.CentreWindowsForm(f, this);
      f.ShowDialog();
      f.Dispose();
      // _isLoading is false here, so any control whose value changes during this refresh marks the
      // map dirty.
      InitialiseUI();
    }

    private void btnFilterColumns_Click(object sender, EventArgs e)
    {
      // The fields dialog edits the same data source, and this form does not reload afterwards.
      using (FormSalesForceChangeDataSourceFields form = new FormSalesForceChangeDataSourceFields(_dataSource))
      {
        RoutineHelper.CentreWindowsForm(form, this);
        form.ShowDialog();
      }
    }

    private void buttonEditEntity_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      try
      {
        Cursor = Cursors.WaitCursor;

        EntityLookup();
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    private void buttonEditEntity_EditValueChanged(object sender, EventArgs e)
    {
      try
      {
        Cursor = Cursors.WaitCursor;

        // A cleared entity box returns before the dirty flag, so the data source stays unchanged.
        if (string.IsNullOrEmpty(buttonEditEntity.Text))
          return;

        if (_entitiesDataTable == null)
        {
          _entitiesDataTable = CreateEntitiesDataTable();
        }

        // The box text is matched against the label column and turned into the API name. No match
        // gives an empty name, and the data source is not changed.
        _selectedEntityName = GetString(buttonEditEntity.Text, _entitiesDataTable, "label", "name");

        // Only a different entity resets the query, parsed query and column filter. Choosing the
        // same entity again keeps them.
        if (_selectedEntityName != string.Empty && _dataSource.SObject != _selectedEntityName)
        {
          _dataSource.UpdateSoql = true;
          _dataSource.QueryText = string.Empty;
          _dataSource.ParsedSFQuery = String.Empty;
          _dataSource.SObject = _selectedEntityName;
          _dataSource.EntityTechnicalName = _dataSource.SObject;
          _dataSource.EntityDescription = buttonEditEntity.Text;
          _dataSource.FilterFields = string.Empty;
        }

        // Make map dirty i.e. ask user to save changes when exiting SC.
        if (!_isLoading)
        {
          _dataSource.Map.IsDirty = true;
        }
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    private void cbEnabled_CheckedChanged(object sender, EventArgs e)
    {
      // Create and Update can only be edited while tracking is enabled. Unchecking Enabled clears
      // both, which raises their handlers and writes false to ForCreate and ForUpdate.
      cbCreate.Enabled = cbEnabled.Checked;
      cbUpdate.Enabled = cbEnabled.Checked;

      if (!cbEnabled.Checked)
      {
        cbCreate.Checked = false;
        cbUpdate.Checked = false;
      }
      _dataSource.Enabled = cbEnabled.Checked;
      // Make map dirty i.e. ask user to save changes when exiting SC.
      if (!_isLoading)
      {
        _dataSource.Map.IsDirty = true;
      }
    }

    private void cbCreate_CheckedChanged(object sender, EventArgs e)
    {
      _dataSource.ForCreate = cbCreate.Checked;
      
      // Make map dirty i.e. ask user to save changes when exiting SC.
      if (!_isLoading)
      {
        _dataSource.Map.IsDirty = true;
      }
    }

    private void cbUpdate_CheckedChanged(object sender, EventArgs e)
    {
      _dataSource.ForUpdate = cbUpdate.Checked;
      
      // Make map dirty i.e. ask user to save changes when exiting SC.
      if (!_isLoading)
      {
        _dataSource.Map.IsDirty = true;
      }
    }

    #endregion

    #region Functions

    /// <summary>
    /// Returns toColumn of the first row where fromColumn equals text, or empty when the table has
    /// no rows or nothing matches.
    /// </summary>
    private string GetString(string text, DataTable dataTable, string fromColumn, string toColumn)
    {
      string ret = string.Empty;

      // Doubling single quotes keeps the Select filter valid, e.g. Partner's becomes label =
      // 'Partner''s'.
      string expression = string.Format("{0} = '{1}'", fromColumn, text.Replace("'", "''"));

      if (dataTable.Rows.Count > 0)
      {
        DataRow[] rows = dataTable.Select(expression);

        DataRow row = rows.Length > 0 ? rows[0] : null;

        if (row != null)
        {
          var content = row[toColumn].ToString();

          if (ret == string.Empty)
          {
            ret = content;
          }
          else
          {
            ret = ret + ", " + content;
          }
        }
      }
      return ret;
    }

    /// <summary>
    /// Any exception, including a failed describe call, shows the connection message and returns
    /// before UpdateSoql is reset.
    /// </summary>
    private void InitialiseUI()
    {
      try
      {
        LoadEntities(_dataSource.SObject);

        cbCreate.Checked = _dataSource.ForCreate;
        cbCreate.Enabled = _dataSource.Enabled;
        cbUpdate.Checked = _dataSource.ForUpdate;
        cbUpdate.Enabled = _dataSource.Enabled;
        // Enabled is set last, and its handler re-applies the Enabled state of Create and Update.
        // When it is false, the handler also clears them.
        cbEnabled.Checked = _dataSource.Enabled;
      }
      catch
      {
        XtraMessageBox.Show("Could not connect to SalesForce."
          , "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }
      // Loading can raise EditValueChanged, which sets UpdateSoql to true on an entity change, so
      // it is reset after a successful load.
      _dataSource.UpdateSoql = false;
    }

    private void EntityLookup()
    {
      List<ReturnToTextBoxOption> returnToTextBoxOptionList = new List<ReturnToTextBoxOption>
      {
        new ReturnToTextBoxOption(buttonEditEntity, 1)
      };

      List<ColumnOption> columnList = new List<ColumnOption>
      {
          new ColumnOption("name", "name", true)
        , new ColumnOption("label", "label", true)
      };

      // Each lookup rebuilds the table from a fresh describe call instead of reusing the cache.
      _entitiesDataTable = CreateEntitiesDataTable().Copy();

      // buttonEditEntity is passed as the return target, so a selection that changes its text is
      // handled by buttonEditEntity_EditValueChanged.
      DataTableLookupOption lookupOption = new DataTableLookupOption
        (_entitiesDataTable, "Entity Lookup", "Entity", returnToTextBoxOptionList, columnList);

      _formLookup = new FormLookup(lookupOption);
      RoutineHelper.CentreWindowsForm(_formLookup, this);
      _formLookup.ShowDialog();
      _formLookup.Dispose();
    }

    private DataTable CreateEntitiesDataTable()
    {
      try
      {
        Cursor = Cursors.WaitCursor;

        string errorMessage;

        // && binds looser than |, so this keeps non-custom objects that are updateable or
        // createable. For example, updateable false, createable true and custom false is kept.
        List<DescribeGlobalSObjectResult> allEntities = _dataSource.Help.GetDescribeGlobalSObjectResultList(out errorMessage).Where(x => x.updateable | x.createable && x.custom == false).ToList();

        IList<DescribeGlobalSObjectResult> entitiesExcludingDuplicates = new List<DescribeGlobalSObjectResult>();

        // Sorted by API name, then narrowed to entities listed in the connector's ChangeEntities,
        // or to names starting with "lanlera" that are both updateable and createable.
        foreach (DescribeGlobalSObjectResult describeGlobalSObjectResult in allEntities
          .OrderBy(x => x.name).Where(describeGlobalSObjectResult => ((SalesForceConnector)_dataSource.Connector).ChangeEntities.Where(x => x.EntityAPIName == describeGlobalSObjectResult.name).Count() > 0 ||
          (describeGlobalSObjectResult.name.StartsWith("lanlera") && describeGlobalSObjectResult.updateable && describeGlobalSObjectResult.createable)))
        {
          // No entity is dropped here. Entities listed in DuplicateEntities only get the
          // connector's label in place of their describe label.
          if (((SalesForceConnector)_dataSource.Connector).DuplicateEntities.Where(x => x.EntityName == describeGlobalSObjectResult.name).Count() > 0)
          {
            describeGlobalSObjectResult.label = ((SalesForceConnector)_dataSource.Connector).DuplicateEntities.Where(x => x.EntityName == describeGlobalSObjectResult.name).First().EntityLabel;
          }
          entitiesExcludingDuplicates.Add(describeGlobalSObjectResult);
        }

        // The column names "name" and "label" must match the lookup's ColumnOptions and the
        // columns GetString reads.
        DataTable entityDataTable = new DataTable();
        entityDataTable.Columns.Add("name");
        entityDataTable.Columns.Add("label");

        foreach (DescribeGlobalSObjectResult e in entitiesExcludingDuplicates)
        {
          entityDataTable.Rows.Add(e.name, e.label);
        }
        return entityDataTable;
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Shows the API name of the stored SObject after confirming it through the global describe. An
    /// empty entity, a failed call or no match all leave the box empty.
    /// </summary>
    private void LoadEntities(string entity)
    {
      if (entity != string.Empty)
      {
        try
        {
          string errorMessage;
          DescribeGlobalSObjectResult dt = _dataSource.Help.GetDescribeGlobalSObjectResultList(out errorMessage).Where(c => c.name == entity).First();

          buttonEditEntity.Text = dt.name;
        }
        catch
        {
          buttonEditEntity.Text = string.Empty;
        }
      }
      else
      {
        buttonEditEntity.Text = string.Empty;
      }
    }

    #endregion

    #region Designer

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// buttonEditEntity is read-only, so its text changes only through the lookup or LoadEntities.
    /// cbCreate and cbUpdate start disabled until InitialiseUI or the Enabled handler enables them.
    /// </summary>
    private void InitializeComponent()
    {
      this.label1 = new ScLabel();
      this.cbEnabled = new CheckEdit();
      this.label2 = new ScLabel();
      this.groupBox1 = new GroupControl();
      this.cbUpdate = new CheckEdit();
      this.cbCreate = new CheckEdit();
      this.btnCheckSoql = new SimpleButton();
      this.vistaDBSyntaxProvider1 = new VistaDBSyntaxProvider();
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.btnFilterColumns = new SimpleButton();
      this.buttonEditEntity = new ButtonEdit();
      ((ISupportInitialize)(this.cbEnabled.Properties)).BeginInit();
      ((ISupportInitialize)(this.groupBox1)).BeginInit();
      this.groupBox1.SuspendLayout();
      ((ISupportInitialize)(this.cbUpdate.Properties)).BeginInit();
      ((ISupportInitialize)(this.cbCreate.Properties)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      ((ISupportInitialize)(this.buttonEditEntity.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSizeMode = LabelAutoSizeMode.Horizontal;
      this.label1.Dock = DockStyle.Fill;
      this.label1.Location = new Point(3, 3);
      this.label1.Name = "label1";
      this.label1.Size = new Size(175, 20);
      this.label1.TabIndex = 1;
      this.label1.Text = "SalesForce Entity";
      // 
      // cbEnabled
      // 
      this.tableLayoutPanel1.SetColumnSpan(this.cbEnabled, 2);
      this.cbEnabled.Dock = DockStyle.Fill;
      this.cbEnabled.Location = new Point(184, 29);
      this.cbEnabled.Name = "cbEnabled";
      this.cbEnabled.Size = new Size(20, 19);
      this.cbEnabled.TabIndex = 2;
      this.cbEnabled.CheckedChanged += new EventHandler(this.cbEnabled_CheckedChanged);
      // 
      // label2
      // 
      this.label2.AutoSizeMode = LabelAutoSizeMode.Horizontal;
      this.label2.Dock = DockStyle.Fill;
      this.label2.Location = new Point(3, 29);
      this.label2.Name = "label2";
      this.label2.Size = new Size(175, 19);
      this.label2.TabIndex = 3;
      this.label2.Text = "Enabled";
      // 
      // groupBox1
      // 
      this.tableLayoutPanel1.SetColumnSpan(this.groupBox1, 6);
      this.groupBox1.Controls.Add(this.cbUpdate);
      this.groupBox1.Controls.Add(this.cbCreate);
      this.groupBox1.Dock = DockStyle.Fill;
      this.groupBox1.Location = new Point(3, 54);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new Size(476, 53);
      this.groupBox1.TabIndex = 70;
      this.groupBox1.Text = "Track";
      // 
      // cbUpdate
      // 
      this.cbUpdate.Enabled = false;
      this.cbUpdate.Location = new Point(226, 26);
      this.cbUpdate.Name = "cbUpdate";
      this.cbUpdate.Properties.Caption = "Track Updates";
      this.cbUpdate.Size = new Size(97, 19);
      this.cbUpdate.TabIndex = 1;
      this.cbUpdate.CheckedChanged += new EventHandler(this.cbUpdate_CheckedChanged);
      // 
      // cbCreate
      // 
      this.cbCreate.Enabled = false;
      this.cbCreate.Location = new Point(9, 26);
      this.cbCreate.Name = "cbCreate";
      this.cbCreate.Properties.Caption = "Track Inserts";
      this.cbCreate.Size = new Size(88, 19);
      this.cbCreate.TabIndex = 0;
      this.cbCreate.CheckedChanged += new EventHandler(this.cbCreate_CheckedChanged);
      // 
      // btnCheckSoql
      // 
      this.btnCheckSoql.Dock = DockStyle.Fill;
      this.btnCheckSoql.Location = new Point(382, 113);
      this.btnCheckSoql.Name = "btnCheckSoql";
      this.btnCheckSoql.Size = new Size(97, 23);
      this.btnCheckSoql.TabIndex = 71;
      this.btnCheckSoql.Text = "Check SOQL";
      this.btnCheckSoql.Click += new EventHandler(this.btnCheckSoql_Click);
      // 
      // vistaDBSyntaxProvider1
      // 
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 6;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 4F));
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.btnFilterColumns, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.btnCheckSoql, 5, 3);
      this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.buttonEditEntity, 2, 0);
      this.tableLayoutPanel1.Controls.Add(this.cbEnabled, 1, 1);
      this.tableLayoutPanel1.Dock = DockStyle.Fill;
      this.tableLayoutPanel1.Location = new Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 5;
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel1.Size = new Size(482, 144);
      this.tableLayoutPanel1.TabIndex = 72;
      // 
      // btnFilterColumns
      // 
      this.btnFilterColumns.Location = new Point(3, 113);
      this.btnFilterColumns.Name = "btnFilterColumns";
      this.btnFilterColumns.Size = new Size(175, 23);
      this.btnFilterColumns.TabIndex = 73;
      this.btnFilterColumns.Text = "Restrict Columns ...";
      this.btnFilterColumns.Click += new EventHandler(this.btnFilterColumns_Click);
      // 
      // buttonEditEntity
      // 
      this.tableLayoutPanel1.SetColumnSpan(this.buttonEditEntity, 4);
      this.buttonEditEntity.Dock = DockStyle.Fill;
      this.buttonEditEntity.Location = new Point(188, 3);
      this.buttonEditEntity.Name = "buttonEditEntity";
      this.buttonEditEntity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
      this.buttonEditEntity.Properties.ReadOnly = true;
      this.buttonEditEntity.Size = new Size(291, 20);
      this.buttonEditEntity.TabIndex = 72;
      this.buttonEditEntity.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditEntity_ButtonClick);
      this.buttonEditEntity.EditValueChanged += new EventHandler(this.buttonEditEntity_EditValueChanged);
      // 
      // FormSalesForceChangeDataSource
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(482, 144);
      this.Controls.Add(this.tableLayoutPanel1);
      this.FormBorderStyle = FormBorderStyle.None;
      this.HelpContextKey = 900001;
      this.LookAndFeel.SkinName = "Money Twins";
      this.Name = "FormSalesForceChangeDataSource";
      this.Text = "FormSalesForceChangeDataSource";
      this.Load += new EventHandler(this.FormSalesForceChangeDataSource_Load);
      ((ISupportInitialize)(this.cbEnabled.Properties)).EndInit();
      ((ISupportInitialize)(this.groupBox1)).EndInit();
      this.groupBox1.ResumeLayout(false);
      ((ISupportInitialize)(this.cbUpdate.Properties)).EndInit();
      ((ISupportInitialize)(this.cbCreate.Properties)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      ((ISupportInitialize)(this.buttonEditEntity.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
