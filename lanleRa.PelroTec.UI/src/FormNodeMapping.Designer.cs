using System;

namespace lanleRa.PelroTec.UI
{
    public partial class FormNodeMapping : Microsoft.Dexterity.Shell.UI.DexUIForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNodeMapping));
            this.txtMapDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMapID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.txtNode = new System.Windows.Forms.TextBox();
            this.dgvSource = new System.Windows.Forms.DataGridView();
            this.columnDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tblColumnTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this._dsTables = new lanleRa.PelroTec.Engine.dsTables();
            this.functionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tblFunctionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tblColumnsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Node = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Grouped = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Mapped = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvDestination = new System.Windows.Forms.DataGridView();
            this.parameterNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FieldTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.columnNameDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.bindingSourceParameters = new System.Windows.Forms.BindingSource(this.components);
            this.columnNameDataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkGroupDate = new System.Windows.Forms.CheckBox();
            this.chkUpdateIfExists = new System.Windows.Forms.CheckBox();
            this.btnRollingColumn = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.columnNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.groupedColumnDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCalculated = new System.Windows.Forms.Button();
            this.contextMenuAutoMatch = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.onTechnicalNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onDisplayNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chkShowRequired = new System.Windows.Forms.CheckBox();
            this.btnRestrictions = new System.Windows.Forms.Button();
            this.lblSource = new System.Windows.Forms.Label();
            this.btnAvailable = new System.Windows.Forms.Button();
            this.lblParameters = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.contextMenuSourceColumns = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rollingColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.constantToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.crmEntityLookupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.translationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSourceOptions = new SplitButtonDemo.SplitButton();
            this.btnDestinationOptions = new SplitButtonDemo.SplitButton();
            this.contextMenuDestination = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.autoMatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onTechnicalNameToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.onDisplayNameToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.chkForDelete = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnTypeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dsTables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblFunctionsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDestination)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceParameters)).BeginInit();
            this.contextMenuAutoMatch.SuspendLayout();
            this.contextMenuSourceColumns.SuspendLayout();
            this.contextMenuDestination.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtMapDescription
            // 
            this.txtMapDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtMapDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMapDescription.Enabled = false;
            this.txtMapDescription.Location = new System.Drawing.Point(122, 57);
            this.txtMapDescription.Name = "txtMapDescription";
            this.txtMapDescription.Size = new System.Drawing.Size(314, 13);
            this.txtMapDescription.TabIndex = 7;
            this.dexLabelProvider.SetLinkField(this.label2, "txtMapDescription");
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Map Description";
            // 
            // txtMapID
            // 
            this.txtMapID.BackColor = System.Drawing.SystemColors.Window;
            this.txtMapID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMapID.Enabled = false;
            this.txtMapID.Location = new System.Drawing.Point(122, 38);
            this.txtMapID.Name = "txtMapID";
            this.txtMapID.Size = new System.Drawing.Size(100, 13);
            this.txtMapID.TabIndex = 5;
            this.dexLabelProvider.SetLinkField(this.label1, "txtMapID");
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Map ID";
            // 
            // lblType
            // 
            this.dexLabelProvider.SetLinkField(this.lblType, "txtNode");
            this.lblType.Location = new System.Drawing.Point(12, 76);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(104, 13);
            this.lblType.TabIndex = 8;
            this.lblType.Text = "Node";
            // 
            // txtNode
            // 
            this.txtNode.BackColor = System.Drawing.SystemColors.Window;
            this.txtNode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNode.Enabled = false;
            this.txtNode.Location = new System.Drawing.Point(122, 76);
            this.txtNode.Name = "txtNode";
            this.txtNode.Size = new System.Drawing.Size(314, 13);
            this.txtNode.TabIndex = 9;
            // 
            // dgvSource
            // 
            this.dgvSource.AllowDrop = true;
            this.dgvSource.AllowUserToAddRows = false;
            this.dgvSource.AllowUserToDeleteRows = false;
            this.dgvSource.AllowUserToResizeRows = false;
            this.dgvSource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSource.AutoGenerateColumns = false;
            this.dgvSource.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSource.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSource.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSource.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnDataGridViewTextBoxColumn,
            this.typeDataGridViewTextBoxColumn,
            this.functionDataGridViewTextBoxColumn,
            this.groupedDataGridViewTextBoxColumn});
            this.dgvSource.DataSource = this.tblColumnsBindingSource;
            this.dgvSource.Location = new System.Drawing.Point(6, 121);
            this.dgvSource.MultiSelect = false;
            this.dgvSource.Name = "dgvSource";
            this.dgvSource.RowHeadersVisible = false;
            this.dgvSource.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSource.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvSource.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSource.Size = new System.Drawing.Size(430, 443);
            this.dgvSource.TabIndex = 19;
            this.dgvSource.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSource_CellValueChanged);
            this.dgvSource.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvSource_Scroll);
            this.dgvSource.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvSource_ColumnHeaderMouseClick);
            this.dgvSource.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvSource_RowPrePaint);
            this.dgvSource.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvSource_CellMouseDown);
            this.dgvSource.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvSource_RowsAdded);
            // 
            // columnDataGridViewTextBoxColumn
            // 
            this.columnDataGridViewTextBoxColumn.DataPropertyName = "Column";
            this.columnDataGridViewTextBoxColumn.HeaderText = "Name";
            this.columnDataGridViewTextBoxColumn.Name = "columnDataGridViewTextBoxColumn";
            this.columnDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // typeDataGridViewTextBoxColumn
            // 
            this.typeDataGridViewTextBoxColumn.DataPropertyName = "Type";
            this.typeDataGridViewTextBoxColumn.DataSource = this.tblColumnTypeBindingSource;
            this.typeDataGridViewTextBoxColumn.DisplayMember = "ColumnType";
            this.typeDataGridViewTextBoxColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.typeDataGridViewTextBoxColumn.HeaderText = "Type";
            this.typeDataGridViewTextBoxColumn.Name = "typeDataGridViewTextBoxColumn";
            this.typeDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.typeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.typeDataGridViewTextBoxColumn.ValueMember = "Value";
            // 
            // tblColumnTypeBindingSource
            // 
            this.tblColumnTypeBindingSource.DataMember = "tblColumnTypes";
            this.tblColumnTypeBindingSource.DataSource = this._dsTables;
            // 
            // _dsTables
            // 
            this._dsTables.DataSetName = "dsTables";
            this._dsTables.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // functionDataGridViewTextBoxColumn
            // 
            this.functionDataGridViewTextBoxColumn.DataPropertyName = "Function";
            this.functionDataGridViewTextBoxColumn.DataSource = this.tblFunctionsBindingSource;
            this.functionDataGridViewTextBoxColumn.DisplayMember = "Function";
            this.functionDataGridViewTextBoxColumn.HeaderText = "Function";
            this.functionDataGridViewTextBoxColumn.Name = "functionDataGridViewTextBoxColumn";
            this.functionDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.functionDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.functionDataGridViewTextBoxColumn.ValueMember = "Value";
            // 
            // tblFunctionsBindingSource
            // 
            this.tblFunctionsBindingSource.DataMember = "tblFunctions";
            this.tblFunctionsBindingSource.DataSource = this._dsTables;
            // 
            // groupedDataGridViewTextBoxColumn
            // 
            this.groupedDataGridViewTextBoxColumn.DataPropertyName = "Grouped";
            this.groupedDataGridViewTextBoxColumn.HeaderText = "Group by";
            this.groupedDataGridViewTextBoxColumn.Name = "groupedDataGridViewTextBoxColumn";
            this.groupedDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.groupedDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // tblColumnsBindingSource
            // 
            this.tblColumnsBindingSource.DataMember = "tblColumns";
            this.tblColumnsBindingSource.DataSource = this._dsTables;
            // 
            // Node
            // 
            this.Node.HeaderText = "Node";
            this.Node.Name = "Node";
            this.Node.Width = 250;
            // 
            // Grouped
            // 
            this.Grouped.HeaderText = "Grouped";
            this.Grouped.Name = "Grouped";
            // 
            // Mapped
            // 
            this.Mapped.HeaderText = "Mapped";
            this.Mapped.Name = "Mapped";
            // 
            // dgvDestination
            // 
            this.dgvDestination.AllowDrop = true;
            this.dgvDestination.AllowUserToAddRows = false;
            this.dgvDestination.AllowUserToDeleteRows = false;
            this.dgvDestination.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
            this.dgvDestination.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDestination.AutoGenerateColumns = false;
            this.dgvDestination.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDestination.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDestination.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDestination.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.parameterNameDataGridViewTextBoxColumn,
            this.FieldTypeDataGridViewTextBoxColumn,
            this.columnNameDataGridViewTextBoxColumn1});
            this.dgvDestination.DataSource = this.bindingSourceParameters;
            this.dgvDestination.Location = new System.Drawing.Point(442, 121);
            this.dgvDestination.MultiSelect = false;
            this.dgvDestination.Name = "dgvDestination";
            this.dgvDestination.RowHeadersVisible = false;
            this.dgvDestination.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDestination.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDestination.Size = new System.Drawing.Size(447, 443);
            this.dgvDestination.TabIndex = 20;
            this.dgvDestination.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDestination_CellValueChanged);
            this.dgvDestination.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvDestination_RowPrePaint);
            this.dgvDestination.DragOver += new System.Windows.Forms.DragEventHandler(this.dgvDestination_DragOver);
            this.dgvDestination.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvDestination_RowsAdded);
            this.dgvDestination.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvDestination_EditingControlShowing);
            this.dgvDestination.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDestination_DataError);
            this.dgvDestination.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDestination_CellEnter);
            this.dgvDestination.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgvDestination_DragDrop);
            // 
            // parameterNameDataGridViewTextBoxColumn
            // 
            this.parameterNameDataGridViewTextBoxColumn.DataPropertyName = "ParameterName";
            this.parameterNameDataGridViewTextBoxColumn.HeaderText = "Parameter";
            this.parameterNameDataGridViewTextBoxColumn.Name = "parameterNameDataGridViewTextBoxColumn";
            // 
            // FieldTypeDataGridViewTextBoxColumn
            // 
            this.FieldTypeDataGridViewTextBoxColumn.DataPropertyName = "FieldType";
            this.FieldTypeDataGridViewTextBoxColumn.HeaderText = "Map To";
            this.FieldTypeDataGridViewTextBoxColumn.Name = "FieldTypeDataGridViewTextBoxColumn";
            // 
            // columnNameDataGridViewTextBoxColumn1
            // 
            this.columnNameDataGridViewTextBoxColumn1.DataPropertyName = "ColumnName";
            this.columnNameDataGridViewTextBoxColumn1.HeaderText = "Name";
            this.columnNameDataGridViewTextBoxColumn1.Name = "columnNameDataGridViewTextBoxColumn1";
            // 
            // bindingSourceParameters
            // 
            this.bindingSourceParameters.DataSource = typeof(lanleRa.PelroTec.Engine.MapLineParameter);
            // 
            // columnNameDataGridViewTextBoxColumn2
            // 
            this.columnNameDataGridViewTextBoxColumn2.DataPropertyName = "ColumnName";
            this.columnNameDataGridViewTextBoxColumn2.HeaderText = "Column";
            this.columnNameDataGridViewTextBoxColumn2.Name = "columnNameDataGridViewTextBoxColumn2";
            // 
            // chkGroupDate
            // 
            this.chkGroupDate.AutoSize = true;
            this.chkGroupDate.Location = new System.Drawing.Point(654, 54);
            this.chkGroupDate.Name = "chkGroupDate";
            this.chkGroupDate.Size = new System.Drawing.Size(79, 17);
            this.chkGroupDate.TabIndex = 26;
            this.chkGroupDate.Text = "Group data";
            this.chkGroupDate.UseVisualStyleBackColor = true;
            this.chkGroupDate.CheckedChanged += new System.EventHandler(this.chkGroupDate_CheckedChanged);
            // 
            // chkUpdateIfExists
            // 
            this.chkUpdateIfExists.AutoSize = true;
            this.chkUpdateIfExists.Location = new System.Drawing.Point(654, 34);
            this.chkUpdateIfExists.Name = "chkUpdateIfExists";
            this.chkUpdateIfExists.Size = new System.Drawing.Size(99, 17);
            this.chkUpdateIfExists.TabIndex = 27;
            this.chkUpdateIfExists.Text = "Update existing";
            this.chkUpdateIfExists.UseVisualStyleBackColor = true;
            this.chkUpdateIfExists.CheckedChanged += new System.EventHandler(this.chkUpdateIfExists_CheckedChanged);
            // 
            // btnRollingColumn
            // 
            this.btnRollingColumn.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRollingColumn.BackColor = System.Drawing.Color.Transparent;
            this.btnRollingColumn.FlatAppearance.BorderSize = 0;
            this.btnRollingColumn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRollingColumn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRollingColumn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRollingColumn.Image = lanleRa.PelroTec.UI.Properties.Resources.Toolbar_Post;
            this.btnRollingColumn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRollingColumn.Location = new System.Drawing.Point(293, 0);
            this.btnRollingColumn.Name = "btnRollingColumn";
            this.btnRollingColumn.Size = new System.Drawing.Size(133, 24);
            this.btnRollingColumn.TabIndex = 28;
            this.btnRollingColumn.Text = "Add Rolling Column";
            this.btnRollingColumn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRollingColumn.UseVisualStyleBackColor = false;
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.Transparent;
            this.button4.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.button4.FlatAppearance.BorderSize = 0;
            this.button4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.Image = global::lanleRa.PelroTec.UI.Properties.Resources.HelpImage;
            this.button4.Location = new System.Drawing.Point(496, 326);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(20, 20);
            this.button4.TabIndex = 25;
            this.button4.TabStop = false;
            this.button4.UseVisualStyleBackColor = false;
            // 
            // columnNameDataGridViewTextBoxColumn
            // 
            this.columnNameDataGridViewTextBoxColumn.DataPropertyName = "Column";
            this.columnNameDataGridViewTextBoxColumn.HeaderText = "Column";
            this.columnNameDataGridViewTextBoxColumn.Name = "columnNameDataGridViewTextBoxColumn";
            this.columnNameDataGridViewTextBoxColumn.Width = 85;
            // 
            // ColumnTypeDataGridViewTextBoxColumn
            // 
            this.ColumnTypeDataGridViewTextBoxColumn.DataPropertyName = "Type";
            this.ColumnTypeDataGridViewTextBoxColumn.DataSource = this.tblColumnTypeBindingSource;
            this.ColumnTypeDataGridViewTextBoxColumn.DisplayMember = "ColumnType";
            this.ColumnTypeDataGridViewTextBoxColumn.HeaderText = "Type";
            this.ColumnTypeDataGridViewTextBoxColumn.Name = "ColumnTypeDataGridViewTextBoxColumn";
            this.ColumnTypeDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnTypeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnTypeDataGridViewTextBoxColumn.ValueMember = "Value";
            this.ColumnTypeDataGridViewTextBoxColumn.Width = 80;
            // 
            // groupedColumnDataGridViewTextBoxColumn
            // 
            this.groupedColumnDataGridViewTextBoxColumn.DataPropertyName = "Grouped";
            this.groupedColumnDataGridViewTextBoxColumn.HeaderText = "Grouped";
            this.groupedColumnDataGridViewTextBoxColumn.Name = "groupedColumnDataGridViewTextBoxColumn";
            this.groupedColumnDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.groupedColumnDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.groupedColumnDataGridViewTextBoxColumn.Width = 50;
            // 
            // btnPreview
            // 
            this.btnPreview.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnPreview, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
            this.btnPreview.FlatAppearance.BorderSize = 0;
            this.btnPreview.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPreview.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreview.Image = lanleRa.PelroTec.UI.Properties.Resources.ico_18_127;
            this.btnPreview.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPreview.Location = new System.Drawing.Point(149, 0);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(81, 24);
            this.btnPreview.TabIndex = 31;
            this.btnPreview.Text = "Preview";
            this.btnPreview.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPreview.UseVisualStyleBackColor = false;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnSave, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Image = global::lanleRa.PelroTec.UI.Properties.Resources._16_save;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(-1, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 24);
            this.btnSave.TabIndex = 29;
            this.btnSave.Text = "Save";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnCancel, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Image = global::lanleRa.PelroTec.UI.Properties.Resources._16_close;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(74, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.TabIndex = 33;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCalculated
            // 
            this.btnCalculated.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnCalculated, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
            this.btnCalculated.FlatAppearance.BorderSize = 0;
            this.btnCalculated.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCalculated.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCalculated.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCalculated.Image = global::lanleRa.PelroTec.UI.Properties.Resources._18_workrules;
            this.btnCalculated.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCalculated.Location = new System.Drawing.Point(233, 0);
            this.btnCalculated.Name = "btnCalculated";
            this.btnCalculated.Size = new System.Drawing.Size(123, 24);
            this.btnCalculated.TabIndex = 35;
            this.btnCalculated.Text = "Calculated fields";
            this.btnCalculated.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCalculated.UseVisualStyleBackColor = false;
            this.btnCalculated.Click += new System.EventHandler(this.btnCalculated_Click);
            // 
            // contextMenuAutoMatch
            // 
            this.contextMenuAutoMatch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onTechnicalNameToolStripMenuItem,
            this.onDisplayNameToolStripMenuItem});
            this.contextMenuAutoMatch.Name = "contextMenuAutoMatch";
            this.contextMenuAutoMatch.Size = new System.Drawing.Size(166, 48);
            // 
            // onTechnicalNameToolStripMenuItem
            // 
            this.onTechnicalNameToolStripMenuItem.Name = "onTechnicalNameToolStripMenuItem";
            this.onTechnicalNameToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.onTechnicalNameToolStripMenuItem.Text = "On Technical Name";
            this.onTechnicalNameToolStripMenuItem.Click += new System.EventHandler(this.onTechnicalNameToolStripMenuItem_Click);
            // 
            // onDisplayNameToolStripMenuItem
            // 
            this.onDisplayNameToolStripMenuItem.Name = "onDisplayNameToolStripMenuItem";
            this.onDisplayNameToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.onDisplayNameToolStripMenuItem.Text = "On Display Name";
            this.onDisplayNameToolStripMenuItem.Click += new System.EventHandler(this.onDisplayNameToolStripMenuItem_Click);
            // 
            // chkShowRequired
            // 
            this.chkShowRequired.AutoSize = true;
            this.chkShowRequired.Location = new System.Drawing.Point(654, 75);
            this.chkShowRequired.Name = "chkShowRequired";
            this.chkShowRequired.Size = new System.Drawing.Size(123, 17);
            this.chkShowRequired.TabIndex = 38;
            this.chkShowRequired.Text = "Show Required Only";
            this.chkShowRequired.UseVisualStyleBackColor = true;
            this.chkShowRequired.CheckedChanged += new System.EventHandler(this.chkShowRequired_CheckedChanged);
            // 
            // btnRestrictions
            // 
            this.btnRestrictions.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnRestrictions, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
            this.btnRestrictions.FlatAppearance.BorderSize = 0;
            this.btnRestrictions.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRestrictions.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRestrictions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRestrictions.Image = global::lanleRa.PelroTec.UI.Properties.Resources.ico_16_5009;
            this.btnRestrictions.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnRestrictions.Location = new System.Drawing.Point(359, 0);
            this.btnRestrictions.Name = "btnRestrictions";
            this.btnRestrictions.Size = new System.Drawing.Size(94, 24);
            this.btnRestrictions.TabIndex = 39;
            this.btnRestrictions.Text = "Restrictions";
            this.btnRestrictions.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.btnRestrictions.UseVisualStyleBackColor = false;
            this.btnRestrictions.Click += new System.EventHandler(this.btnRestrictions_Click);
            // 
            // lblSource
            // 
            this.lblSource.BackColor = System.Drawing.Color.DarkGray;
            this.lblSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSource.Location = new System.Drawing.Point(9, 105);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(295, 13);
            this.lblSource.TabIndex = 42;
            this.lblSource.Text = "Source Columns";
            // 
            // btnAvailable
            // 
            this.btnAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAvailable.BackColor = System.Drawing.Color.DarkGray;
            this.btnAvailable.Enabled = false;
            this.btnAvailable.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnAvailable.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAvailable.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAvailable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAvailable.Location = new System.Drawing.Point(6, 101);
            this.btnAvailable.Name = "btnAvailable";
            this.btnAvailable.Size = new System.Drawing.Size(430, 20);
            this.btnAvailable.TabIndex = 41;
            this.btnAvailable.TabStop = false;
            this.btnAvailable.UseVisualStyleBackColor = false;
            // 
            // lblParameters
            // 
            this.lblParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblParameters.BackColor = System.Drawing.Color.DarkGray;
            this.lblParameters.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParameters.Location = new System.Drawing.Point(442, 105);
            this.lblParameters.Name = "lblParameters";
            this.lblParameters.Size = new System.Drawing.Size(287, 13);
            this.lblParameters.TabIndex = 44;
            this.lblParameters.Text = "Parameters";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.Color.DarkGray;
            this.button1.Enabled = false;
            this.button1.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(442, 101);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(447, 20);
            this.button1.TabIndex = 43;
            this.button1.TabStop = false;
            this.button1.UseVisualStyleBackColor = false;
            // 
            // contextMenuSourceColumns
            // 
            this.contextMenuSourceColumns.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rollingColumnToolStripMenuItem,
            this.constantToolStripMenuItem,
            this.crmEntityLookupToolStripMenuItem,
            this.translationToolStripMenuItem});
            this.contextMenuSourceColumns.Name = "contextMenuSourceColumns";
            this.contextMenuSourceColumns.Size = new System.Drawing.Size(153, 114);
            // 
            // rollingColumnToolStripMenuItem
            // 
            this.rollingColumnToolStripMenuItem.Image = global::lanleRa.PelroTec.UI.Properties.Resources.uploadimportmap;
            this.rollingColumnToolStripMenuItem.Name = "rollingColumnToolStripMenuItem";
            this.rollingColumnToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.rollingColumnToolStripMenuItem.Text = "Rolling Column";
            this.rollingColumnToolStripMenuItem.Click += new System.EventHandler(this.rollingColumnToolStripMenuItem_Click);
            // 
            // constantToolStripMenuItem
            // 
            this.constantToolStripMenuItem.Image = global::lanleRa.PelroTec.UI.Properties.Resources.setregarding;
            this.constantToolStripMenuItem.Name = "constantToolStripMenuItem";
            this.constantToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.constantToolStripMenuItem.Text = "Global Constant";
            this.constantToolStripMenuItem.Click += new System.EventHandler(this.constantToolStripMenuItem_Click);
            // 
            // crmEntityLookupToolStripMenuItem
            // 
            this.crmEntityLookupToolStripMenuItem.Image = global::lanleRa.PelroTec.UI.Properties.Resources.ico_16_4230_d;
            this.crmEntityLookupToolStripMenuItem.Name = "crmEntityLookupToolStripMenuItem";
            this.crmEntityLookupToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.crmEntityLookupToolStripMenuItem.Text = "Entity Lookup";
            this.crmEntityLookupToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.crmEntityLookupToolStripMenuItem.Click += new System.EventHandler(this.crmEntityLookupToolStripMenuItem_Click);
            // 
            // translationToolStripMenuItem
            // 
            this.translationToolStripMenuItem.Image = global::lanleRa.PelroTec.UI.Properties.Resources.ico_16_4411;
            this.translationToolStripMenuItem.Name = "translationToolStripMenuItem";
            this.translationToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.translationToolStripMenuItem.Text = "Translation";
            this.translationToolStripMenuItem.Click += new System.EventHandler(this.translationToolStripMenuItem_Click);
            // 
            // btnSourceOptions
            // 
            this.btnSourceOptions.AlwaysDropDown = true;
            this.btnSourceOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSourceOptions.BackColor = System.Drawing.Color.DarkGray;
            this.btnSourceOptions.ClickedImage = "(none)";
            this.btnSourceOptions.ContextMenuStrip = this.contextMenuSourceColumns;
            this.btnSourceOptions.DisabledImage = null;
            this.btnSourceOptions.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnSourceOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSourceOptions.FocusedImage = null;
            this.btnSourceOptions.HoverImage = null;
            this.btnSourceOptions.Image = global::lanleRa.PelroTec.UI.Properties.Resources.picklist;
            this.btnSourceOptions.Location = new System.Drawing.Point(416, 101);
            this.btnSourceOptions.Name = "btnSourceOptions";
            this.btnSourceOptions.NormalImage = "(none)";
            this.btnSourceOptions.Size = new System.Drawing.Size(20, 20);
            this.btnSourceOptions.TabIndex = 47;
            this.btnSourceOptions.UseVisualStyleBackColor = false;
            // 
            // btnDestinationOptions
            // 
            this.btnDestinationOptions.AlwaysDropDown = true;
            this.btnDestinationOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDestinationOptions.BackColor = System.Drawing.Color.DarkGray;
            this.btnDestinationOptions.ClickedImage = "(none)";
            this.btnDestinationOptions.ContextMenuStrip = this.contextMenuDestination;
            this.btnDestinationOptions.DisabledImage = null;
            this.btnDestinationOptions.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnDestinationOptions.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDestinationOptions.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDestinationOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDestinationOptions.FocusedImage = null;
            this.btnDestinationOptions.HoverImage = null;
            this.btnDestinationOptions.Image = global::lanleRa.PelroTec.UI.Properties.Resources.picklist;
            this.btnDestinationOptions.Location = new System.Drawing.Point(869, 101);
            this.btnDestinationOptions.Name = "btnDestinationOptions";
            this.btnDestinationOptions.NormalImage = "(none)";
            this.btnDestinationOptions.Size = new System.Drawing.Size(20, 20);
            this.btnDestinationOptions.TabIndex = 48;
            this.btnDestinationOptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDestinationOptions.UseVisualStyleBackColor = false;
            // 
            // contextMenuDestination
            // 
            this.contextMenuDestination.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoMatchToolStripMenuItem});
            this.contextMenuDestination.Name = "contextMenuDestination";
            this.contextMenuDestination.Size = new System.Drawing.Size(130, 26);
            // 
            // autoMatchToolStripMenuItem
            // 
            this.autoMatchToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onTechnicalNameToolStripMenuItem1,
            this.onDisplayNameToolStripMenuItem1});
            this.autoMatchToolStripMenuItem.Image = global::lanleRa.PelroTec.UI.Properties.Resources.mergeduplicates;
            this.autoMatchToolStripMenuItem.Name = "autoMatchToolStripMenuItem";
            this.autoMatchToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.autoMatchToolStripMenuItem.Text = "Auto Match";
            // 
            // onTechnicalNameToolStripMenuItem1
            // 
            this.onTechnicalNameToolStripMenuItem1.Name = "onTechnicalNameToolStripMenuItem1";
            this.onTechnicalNameToolStripMenuItem1.Size = new System.Drawing.Size(165, 22);
            this.onTechnicalNameToolStripMenuItem1.Text = "On Technical Name";
            this.onTechnicalNameToolStripMenuItem1.Click += new System.EventHandler(this.onTechnicalNameToolStripMenuItem1_Click);
            // 
            // onDisplayNameToolStripMenuItem1
            // 
            this.onDisplayNameToolStripMenuItem1.Name = "onDisplayNameToolStripMenuItem1";
            this.onDisplayNameToolStripMenuItem1.Size = new System.Drawing.Size(165, 22);
            this.onDisplayNameToolStripMenuItem1.Text = "On Display Name";
            this.onDisplayNameToolStripMenuItem1.Click += new System.EventHandler(this.onDisplayNameToolStripMenuItem1_Click);
            // 
            // chkForDelete
            // 
            this.chkForDelete.AutoSize = true;
            this.chkForDelete.Location = new System.Drawing.Point(812, 35);
            this.chkForDelete.Name = "chkForDelete";
            this.chkForDelete.Size = new System.Drawing.Size(75, 17);
            this.chkForDelete.TabIndex = 49;
            this.chkForDelete.Text = "For Delete";
            this.chkForDelete.UseVisualStyleBackColor = true;
            this.chkForDelete.CheckedChanged += new System.EventHandler(this.chkForDelete_CheckedChanged);
            // 
            // FormNodeMapping
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 593);
            this.Controls.Add(this.btnDestinationOptions);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.lblParameters);
            this.Controls.Add(this.btnCalculated);
            this.Controls.Add(this.chkForDelete);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkShowRequired);
            this.Controls.Add(this.btnRestrictions);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnSourceOptions);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dgvSource);
            this.Controls.Add(this.txtNode);
            this.Controls.Add(this.chkUpdateIfExists);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.chkGroupDate);
            this.Controls.Add(this.txtMapDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMapID);
            this.Controls.Add(this.dgvDestination);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnAvailable);
            this.Controls.Add(this.button1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(400, 200);
            this.MinimizeBox = false;
            this.Name = "FormNodeMapping";
            this.Text = "Node Mapping";
            this.Load += new System.EventHandler(this.FormNodeMapping_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNodeMapping_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnTypeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dsTables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblFunctionsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDestination)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceParameters)).EndInit();
            this.contextMenuAutoMatch.ResumeLayout(false);
            this.contextMenuSourceColumns.ResumeLayout(false);
            this.contextMenuDestination.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox txtMapDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMapID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.TextBox txtNode;
        private System.Windows.Forms.DataGridView dgvSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn Node;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Grouped;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Mapped;
        private System.Windows.Forms.DataGridView dgvDestination;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.CheckBox chkGroupDate;
        private System.Windows.Forms.CheckBox chkUpdateIfExists;
        private System.Windows.Forms.Button btnRollingColumn;
        private System.Windows.Forms.BindingSource tblColumnsBindingSource;
        private Engine.dsTables _dsTables;
        private System.Windows.Forms.BindingSource tblColumnTypeBindingSource;
        private System.Windows.Forms.BindingSource tblFunctionsBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnTypeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn FieldTypeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn groupedColumnDataGridViewTextBoxColumn;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnCalculated;
        private System.Windows.Forms.ContextMenuStrip contextMenuAutoMatch;
        private System.Windows.Forms.ToolStripMenuItem onTechnicalNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onDisplayNameToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkShowRequired;
        private System.Windows.Forms.Button btnRestrictions;
        private System.Windows.Forms.BindingSource bindingSourceParameters;
        private System.Windows.Forms.DataGridViewTextBoxColumn parameterDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn parameterNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn columnNameDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnNameDataGridViewTextBoxColumn2;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.Button btnAvailable;
        private System.Windows.Forms.Label lblParameters;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ContextMenuStrip contextMenuSourceColumns;
        private SplitButtonDemo.SplitButton btnSourceOptions;
        private System.Windows.Forms.ToolStripMenuItem rollingColumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem constantToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem crmEntityLookupToolStripMenuItem;
        private SplitButtonDemo.SplitButton btnDestinationOptions;
        private System.Windows.Forms.ContextMenuStrip contextMenuDestination;
        private System.Windows.Forms.ToolStripMenuItem autoMatchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onTechnicalNameToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem onDisplayNameToolStripMenuItem1;
        private System.Windows.Forms.CheckBox chkForDelete;
        private System.Windows.Forms.ToolStripMenuItem translationToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn typeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn functionDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn groupedDataGridViewTextBoxColumn;
    }
}
