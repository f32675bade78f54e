namespace lanleRa.PelroTec.UI
{
    partial class FormMapSetup
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///     Clean up any resources being used.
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMapSetup));
            this.btnAvailable = new System.Windows.Forms.Button();
            this.tblColumnsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this._dsTables = new lanleRa.PelroTec.Engine.dsTables();
            this.btnMapNode = new System.Windows.Forms.Button();
            this.btnDeleteMapping = new System.Windows.Forms.Button();
            this.dgvNodes = new System.Windows.Forms.DataGridView();
            this.bindingSourceNodes = new System.Windows.Forms.BindingSource(this.components);
            this.tblNodeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Node = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Grouped = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Mapped = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.txtDestinationPath = new System.Windows.Forms.TextBox();
            this.lblDestPath = new System.Windows.Forms.Label();
            this.cmbDestination = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbNodeType = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.lblGroup = new System.Windows.Forms.Label();
            this.txtMapDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMapID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.bntDelete = new System.Windows.Forms.Button();
            this.btnDestinationLookup = new System.Windows.Forms.Button();
            this.btnMapIDLookup = new System.Windows.Forms.Button();
            this.txtTempControlNumber = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.splitButton1 = new SplitButtonDemo.SplitButton();
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tasksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beforeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.afterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.successToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.failToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beforeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.afterToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.successToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.failToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.scheduleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.companiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.errorFilePathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDatasource = new System.Windows.Forms.Button();
            this.listBoxKeys = new System.Windows.Forms.ListBox();
            this.btnKeyFields = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.btnAddKeyField = new System.Windows.Forms.Button();
            this.btnClearKeyField = new System.Windows.Forms.Button();
            this.txtKeyTemp = new System.Windows.Forms.TextBox();
            this.btnPathDummy = new System.Windows.Forms.Button();
            this.btnNodeDummy = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblAvailable = new System.Windows.Forms.Label();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnBottom = new System.Windows.Forms.Button();
            this.btnTop = new System.Windows.Forms.Button();
            this.linkLabelAvailable = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dsTables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceNodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblNodeBindingSource)).BeginInit();
            this.cmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAvailable
            // 
            this.btnAvailable.BackColor = System.Drawing.Color.DarkGray;
            this.btnAvailable.Enabled = false;
            this.btnAvailable.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnAvailable.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
            this.btnAvailable.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGray;
            this.btnAvailable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAvailable.Location = new System.Drawing.Point(7, 170);
            this.btnAvailable.Name = "btnAvailable";
            this.btnAvailable.Size = new System.Drawing.Size(468, 20);
            this.btnAvailable.TabIndex = 34;
            this.btnAvailable.TabStop = false;
            this.btnAvailable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAvailable.UseVisualStyleBackColor = false;
            // 
            // tblColumnsBindingSource
            // 
            this.tblColumnsBindingSource.DataMember = "tblColumns";
            this.tblColumnsBindingSource.DataSource = this._dsTables;
            // 
            // _dsTables
            // 
            this._dsTables.DataSetName = "dsTables";
            this._dsTables.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnMapNode
            // 
            this.btnMapNode.BackColor = System.Drawing.SystemColors.Control;
            this.btnMapNode.Location = new System.Drawing.Point(400, 416);
            this.btnMapNode.Name = "btnMapNode";
            this.btnMapNode.Size = new System.Drawing.Size(75, 23);
            this.btnMapNode.TabIndex = 14;
            this.btnMapNode.Text = "Map Node";
            this.btnMapNode.UseVisualStyleBackColor = false;
            this.btnMapNode.Paint += new System.Windows.Forms.PaintEventHandler(this.btnMapNode_Paint);
            this.btnMapNode.Click += new System.EventHandler(this.btnMapNode_Click);
            // 
            // btnDeleteMapping
            // 
            this.btnDeleteMapping.BackColor = System.Drawing.SystemColors.Control;
            this.btnDeleteMapping.Location = new System.Drawing.Point(293, 416);
            this.btnDeleteMapping.Name = "btnDeleteMapping";
            this.btnDeleteMapping.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteMapping.TabIndex = 13;
            this.btnDeleteMapping.Text = "Delete Mapping";
            this.btnDeleteMapping.UseVisualStyleBackColor = false;
            this.btnDeleteMapping.Paint += new System.Windows.Forms.PaintEventHandler(this.btnDeleteMapping_Paint);
            this.btnDeleteMapping.Click += new System.EventHandler(this.btnDeleteMapping_Click);
            // 
            // dgvNodes
            // 
            this.dgvNodes.AllowDrop = true;
            this.dgvNodes.AllowUserToAddRows = false;
            this.dgvNodes.AllowUserToDeleteRows = false;
            this.dgvNodes.AllowUserToResizeColumns = false;
            this.dgvNodes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
            this.dgvNodes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvNodes.AutoGenerateColumns = false;
            this.dgvNodes.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvNodes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvNodes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNodes.DataSource = this.bindingSourceNodes;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNodes.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvNodes.Location = new System.Drawing.Point(7, 190);
            this.dgvNodes.MultiSelect = false;
            this.dgvNodes.Name = "dgvNodes";
            this.dgvNodes.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvNodes.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvNodes.RowHeadersVisible = false;
            this.dgvNodes.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNodes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvNodes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNodes.Size = new System.Drawing.Size(468, 220);
            this.dgvNodes.TabIndex = 14;
            this.dgvNodes.DoubleClick += new System.EventHandler(this.dgvNodes_DoubleClick);
            // 
            // tblNodeBindingSource
            // 
            this.tblNodeBindingSource.DataMember = "tblNode";
            this.tblNodeBindingSource.DataSource = this._dsTables;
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
            // txtDestinationPath
            // 
            this.txtDestinationPath.BackColor = System.Drawing.SystemColors.Window;
            this.txtDestinationPath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDestinationPath.Location = new System.Drawing.Point(117, 148);
            this.txtDestinationPath.Name = "txtDestinationPath";
            this.txtDestinationPath.Size = new System.Drawing.Size(336, 13);
            this.txtDestinationPath.TabIndex = 5;
            this.txtDestinationPath.TextChanged += new System.EventHandler(this.txtDestinationPath_TextChanged);
            // 
            // lblDestPath
            // 
            this.lblDestPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dexLabelProvider.SetLinkField(this.lblDestPath, "txtDestinationPath");
            this.lblDestPath.Location = new System.Drawing.Point(7, 148);
            this.lblDestPath.Name = "lblDestPath";
            this.lblDestPath.Size = new System.Drawing.Size(105, 13);
            this.lblDestPath.TabIndex = 19;
            this.lblDestPath.Text = "Destination Path";
            // 
            // cmbDestination
            // 
            this.cmbDestination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDestination.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbDestination.FormattingEnabled = true;
            this.cmbDestination.Items.AddRange(new object[] {
            "Microsoft Dynamics GP - Message Queue",
            "Microsoft Dynamics GP - File",
            "Microsoft Dynamics GP",
            "Microsoft Dynamics CRM",
            "Microsoft Dynamics CRM - File"});
            this.cmbDestination.Location = new System.Drawing.Point(115, 79);
            this.cmbDestination.Name = "cmbDestination";
            this.cmbDestination.Size = new System.Drawing.Size(212, 21);
            this.cmbDestination.TabIndex = 2;
            this.cmbDestination.SelectionChangeCommitted += new System.EventHandler(this.cmbDestination_SelectionChangeCommitted);
            this.cmbDestination.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.cmbDestination_PreviewKeyDown);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dexLabelProvider.SetLinkField(this.label5, "cmbDestination");
            this.label5.Location = new System.Drawing.Point(7, 85);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(103, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "Destination";
            // 
            // cmbNodeType
            // 
            this.cmbNodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNodeType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbNodeType.FormattingEnabled = true;
            this.cmbNodeType.Location = new System.Drawing.Point(115, 123);
            this.cmbNodeType.Name = "cmbNodeType";
            this.cmbNodeType.Size = new System.Drawing.Size(212, 21);
            this.cmbNodeType.TabIndex = 4;
            this.cmbNodeType.SelectionChangeCommitted += new System.EventHandler(this.cmbNodeType_SelectionChangeCommitted);
            // 
            // lblType
            // 
            this.lblType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dexLabelProvider.SetLinkField(this.lblType, "cmbNodeType");
            this.lblType.Location = new System.Drawing.Point(7, 129);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(105, 13);
            this.lblType.TabIndex = 17;
            this.lblType.Text = "Node Type";
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(115, 101);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(212, 21);
            this.cmbGroup.TabIndex = 3;
            this.cmbGroup.SelectionChangeCommitted += new System.EventHandler(this.cmbGroup_SelectionChangeCommitted);
            // 
            // lblGroup
            // 
            this.lblGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dexLabelProvider.SetLinkField(this.lblGroup, "cmbGroup");
            this.lblGroup.Location = new System.Drawing.Point(7, 107);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(104, 13);
            this.lblGroup.TabIndex = 16;
            this.lblGroup.Text = "Group";
            // 
            // txtMapDescription
            // 
            this.txtMapDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtMapDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMapDescription.Location = new System.Drawing.Point(117, 63);
            this.txtMapDescription.Name = "txtMapDescription";
            this.txtMapDescription.Size = new System.Drawing.Size(208, 13);
            this.txtMapDescription.TabIndex = 1;
            this.txtMapDescription.TextChanged += new System.EventHandler(this.txtMapDescription_TextChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dexLabelProvider.SetLinkField(this.label2, "txtMapDescription");
            this.label2.Location = new System.Drawing.Point(7, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Map Description";
            // 
            // txtMapID
            // 
            this.txtMapID.BackColor = System.Drawing.SystemColors.Window;
            this.txtMapID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMapID.Location = new System.Drawing.Point(117, 44);
            this.txtMapID.MaxLength = 15;
            this.txtMapID.Name = "txtMapID";
            this.txtMapID.Size = new System.Drawing.Size(189, 13);
            this.txtMapID.TabIndex = 0;
            this.txtMapID.TextChanged += new System.EventHandler(this.txtMapID_TextChanged);
            this.txtMapID.Leave += new System.EventHandler(this.txtMapID_Leave);
            this.txtMapID.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMapID_KeyUp);
            this.txtMapID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMapID_KeyPress);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dexLabelProvider.SetLinkField(this.label1, "txtMapID");
            this.label1.Location = new System.Drawing.Point(7, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Map ID";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Node";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 250;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "Grouped";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            // 
            // dataGridViewCheckBoxColumn2
            // 
            this.dataGridViewCheckBoxColumn2.HeaderText = "Mapped";
            this.dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
            // 
            // bntDelete
            // 
            this.bntDelete.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.bntDelete.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.bntDelete, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
            this.bntDelete.FlatAppearance.BorderSize = 0;
            this.bntDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bntDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.bntDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bntDelete.Image = global::lanleRa.PelroTec.UI.Properties.Resources.ico_16_delete;
            this.bntDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bntDelete.Location = new System.Drawing.Point(142, 0);
            this.bntDelete.Name = "bntDelete";
            this.bntDelete.Size = new System.Drawing.Size(72, 24);
            this.bntDelete.TabIndex = 17;
            this.bntDelete.Text = "Delete";
            this.bntDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bntDelete.UseVisualStyleBackColor = false;
            this.bntDelete.Click += new System.EventHandler(this.bntDelete_Click);
            // 
            // btnDestinationLookup
            // 
            this.btnDestinationLookup.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnDestinationLookup, Microsoft.Dexterity.Shell.UI.DexButtonType.Field);
            this.btnDestinationLookup.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnDestinationLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDestinationLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDestinationLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDestinationLookup.Image = global::lanleRa.PelroTec.UI.Properties.Resources.FileBrowse;
            this.btnDestinationLookup.Location = new System.Drawing.Point(455, 144);
            this.btnDestinationLookup.Name = "btnDestinationLookup";
            this.btnDestinationLookup.Size = new System.Drawing.Size(20, 20);
            this.btnDestinationLookup.TabIndex = 6;
            this.btnDestinationLookup.TabStop = false;
            this.btnDestinationLookup.UseVisualStyleBackColor = false;
            this.btnDestinationLookup.Click += new System.EventHandler(this.btnDestinationLookup_Click);
            // 
            // btnMapIDLookup
            // 
            this.btnMapIDLookup.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnMapIDLookup, Microsoft.Dexterity.Shell.UI.DexButtonType.Field);
            this.btnMapIDLookup.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnMapIDLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMapIDLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMapIDLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMapIDLookup.Image = global::lanleRa.PelroTec.UI.Properties.Resources.Field_Lookup;
            this.btnMapIDLookup.Location = new System.Drawing.Point(308, 40);
            this.btnMapIDLookup.Name = "btnMapIDLookup";
            this.btnMapIDLookup.Size = new System.Drawing.Size(20, 20);
            this.btnMapIDLookup.TabIndex = 1;
            this.btnMapIDLookup.TabStop = false;
            this.btnMapIDLookup.UseVisualStyleBackColor = false;
            this.btnMapIDLookup.Click += new System.EventHandler(this.btnMapIDLookup_Click);
            // 
            // txtTempControlNumber
            // 
            this.txtTempControlNumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtTempControlNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTempControlNumber.Location = new System.Drawing.Point(117, 44);
            this.txtTempControlNumber.MaxLength = 15;
            this.txtTempControlNumber.Name = "txtTempControlNumber";
            this.txtTempControlNumber.Size = new System.Drawing.Size(189, 13);
            this.txtTempControlNumber.TabIndex = 0;
            this.txtTempControlNumber.TabStop = false;
            this.txtTempControlNumber.Visible = false;
            this.txtTempControlNumber.TextChanged += new System.EventHandler(this.txtTempControlNumber_TextChanged);
            this.txtTempControlNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTempControlNumber_KeyPress);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnSave, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Image = global::lanleRa.PelroTec.UI.Properties.Resources._16_save;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(-2, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 24);
            this.btnSave.TabIndex = 15;
            this.btnSave.Text = "Save";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnRun
            // 
            this.btnRun.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRun.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnRun, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
            this.btnRun.FlatAppearance.BorderSize = 0;
            this.btnRun.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRun.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRun.Image = global::lanleRa.PelroTec.UI.Properties.Resources._18_import;
            this.btnRun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRun.Location = new System.Drawing.Point(217, 0);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(73, 24);
            this.btnRun.TabIndex = 18;
            this.btnRun.Text = "Run";
            this.btnRun.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRun.UseVisualStyleBackColor = false;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnClear.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnClear, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
            this.btnClear.FlatAppearance.BorderSize = 0;
            this.btnClear.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClear.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.Location = new System.Drawing.Point(73, 0);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(66, 24);
            this.btnClear.TabIndex = 16;
            this.btnClear.Text = "Clear";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // splitButton1
            // 
            this.splitButton1.AlwaysDropDown = true;
            this.splitButton1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.splitButton1.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.splitButton1, Microsoft.Dexterity.Shell.UI.DexButtonType.Toolbar);
            this.splitButton1.ClickedImage = "GOTO.gif";
            this.splitButton1.ContextMenuStrip = this.cmsMenu;
            this.splitButton1.DisabledImage = "GOTO.gif";
            this.splitButton1.FlatAppearance.BorderSize = 0;
            this.splitButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.splitButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.splitButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.splitButton1.FocusedImage = "GOTO.gif";
            this.splitButton1.HoverImage = "GOTO.gif";
            this.splitButton1.Image = global::lanleRa.PelroTec.UI.Properties.Resources.picklist;
            this.splitButton1.Location = new System.Drawing.Point(455, 0);
            this.splitButton1.Name = "splitButton1";
            this.splitButton1.NormalImage = "GOTO.gif";
            this.splitButton1.Size = new System.Drawing.Size(29, 24);
            this.splitButton1.TabIndex = 20;
            this.splitButton1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.splitButton1.UseVisualStyleBackColor = false;
            // 
            // cmsMenu
            // 
            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tasksToolStripMenuItem,
            this.scheduleToolStripMenuItem,
            this.companiesToolStripMenuItem,
            this.errorFilePathToolStripMenuItem});
            this.cmsMenu.Name = "DataSource";
            this.cmsMenu.Size = new System.Drawing.Size(127, 92);
            // 
            // tasksToolStripMenuItem
            // 
            this.tasksToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mapToolStripMenuItem,
            this.documentToolStripMenuItem});
            this.tasksToolStripMenuItem.Image = global::lanleRa.PelroTec.UI.Properties.Resources._18_activities;
            this.tasksToolStripMenuItem.Name = "tasksToolStripMenuItem";
            this.tasksToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.tasksToolStripMenuItem.Text = "Tasks";
            // 
            // mapToolStripMenuItem
            // 
            this.mapToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.beforeToolStripMenuItem,
            this.afterToolStripMenuItem});
            this.mapToolStripMenuItem.Name = "mapToolStripMenuItem";
            this.mapToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.mapToolStripMenuItem.Text = "Map";
            // 
            // beforeToolStripMenuItem
            // 
            this.beforeToolStripMenuItem.Name = "beforeToolStripMenuItem";
            this.beforeToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.beforeToolStripMenuItem.Text = "Before";
            this.beforeToolStripMenuItem.Click += new System.EventHandler(this.beforeToolStripMenuItem_Click);
            // 
            // afterToolStripMenuItem
            // 
            this.afterToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.successToolStripMenuItem,
            this.failToolStripMenuItem});
            this.afterToolStripMenuItem.Name = "afterToolStripMenuItem";
            this.afterToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.afterToolStripMenuItem.Text = "After";
            // 
            // successToolStripMenuItem
            // 
            this.successToolStripMenuItem.Name = "successToolStripMenuItem";
            this.successToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.successToolStripMenuItem.Text = "Success";
            this.successToolStripMenuItem.Click += new System.EventHandler(this.successToolStripMenuItem_Click);
            // 
            // failToolStripMenuItem
            // 
            this.failToolStripMenuItem.Name = "failToolStripMenuItem";
            this.failToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.failToolStripMenuItem.Text = "Fail";
            this.failToolStripMenuItem.Click += new System.EventHandler(this.failToolStripMenuItem_Click);
            // 
            // documentToolStripMenuItem
            // 
            this.documentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.beforeToolStripMenuItem1,
            this.afterToolStripMenuItem1});
            this.documentToolStripMenuItem.Name = "documentToolStripMenuItem";
            this.documentToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.documentToolStripMenuItem.Text = "Document";
            // 
            // beforeToolStripMenuItem1
            // 
            this.beforeToolStripMenuItem1.Name = "beforeToolStripMenuItem1";
            this.beforeToolStripMenuItem1.Size = new System.Drawing.Size(106, 22);
            this.beforeToolStripMenuItem1.Text = "Before";
            this.beforeToolStripMenuItem1.Click += new System.EventHandler(this.beforeToolStripMenuItem1_Click);
            // 
            // afterToolStripMenuItem1
            // 
            this.afterToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.successToolStripMenuItem1,
            this.failToolStripMenuItem1});
            this.afterToolStripMenuItem1.Name = "afterToolStripMenuItem1";
            this.afterToolStripMenuItem1.Size = new System.Drawing.Size(106, 22);
            this.afterToolStripMenuItem1.Text = "After";
            // 
            // successToolStripMenuItem1
            // 
            this.successToolStripMenuItem1.Name = "successToolStripMenuItem1";
            this.successToolStripMenuItem1.Size = new System.Drawing.Size(112, 22);
            this.successToolStripMenuItem1.Text = "Success";
            this.successToolStripMenuItem1.Click += new System.EventHandler(this.successToolStripMenuItem1_Click);
            // 
            // failToolStripMenuItem1
            // 
            this.failToolStripMenuItem1.Name = "failToolStripMenuItem1";
            this.failToolStripMenuItem1.Size = new System.Drawing.Size(112, 22);
            this.failToolStripMenuItem1.Text = "Fail";
            this.failToolStripMenuItem1.Click += new System.EventHandler(this.failToolStripMenuItem1_Click);
            // 
            // scheduleToolStripMenuItem
            // 
            this.scheduleToolStripMenuItem.Image = global::lanleRa.PelroTec.UI.Properties.Resources._18_calendar;
            this.scheduleToolStripMenuItem.Name = "scheduleToolStripMenuItem";
            this.scheduleToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.scheduleToolStripMenuItem.Text = "Schedule";
            this.scheduleToolStripMenuItem.Click += new System.EventHandler(this.scheduleToolStripMenuItem_Click);
            // 
            // companiesToolStripMenuItem
            // 
            this.companiesToolStripMenuItem.Image = global::lanleRa.PelroTec.UI.Properties.Resources.Companies;
            this.companiesToolStripMenuItem.Name = "companiesToolStripMenuItem";
            this.companiesToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.companiesToolStripMenuItem.Text = "Companies";
            this.companiesToolStripMenuItem.Click += new System.EventHandler(this.companiesToolStripMenuItem_Click);
            // 
            // errorFilePathToolStripMenuItem
            // 
            this.errorFilePathToolStripMenuItem.Image = global::lanleRa.PelroTec.UI.Properties.Resources._18_settings;
            this.errorFilePathToolStripMenuItem.Name = "errorFilePathToolStripMenuItem";
            this.errorFilePathToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.errorFilePathToolStripMenuItem.Text = "Options";
            this.errorFilePathToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.errorFilePathToolStripMenuItem.Click += new System.EventHandler(this.errorFilePathToolStripMenuItem_Click);
            // 
            // btnDatasource
            // 
            this.btnDatasource.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnDatasource.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnDatasource, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
            this.btnDatasource.FlatAppearance.BorderSize = 0;
            this.btnDatasource.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDatasource.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDatasource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDatasource.Image = global::lanleRa.PelroTec.UI.Properties.Resources.ico_18_datamanagement;
            this.btnDatasource.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDatasource.Location = new System.Drawing.Point(292, 0);
            this.btnDatasource.Name = "btnDatasource";
            this.btnDatasource.Size = new System.Drawing.Size(97, 24);
            this.btnDatasource.TabIndex = 19;
            this.btnDatasource.Text = "Data Source";
            this.btnDatasource.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDatasource.UseVisualStyleBackColor = false;
            this.btnDatasource.Click += new System.EventHandler(this.btnDatasource_Click);
            // 
            // listBoxKeys
            // 
            this.listBoxKeys.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxKeys.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxKeys.FormattingEnabled = true;
            this.listBoxKeys.Location = new System.Drawing.Point(330, 60);
            this.listBoxKeys.Name = "listBoxKeys";
            this.listBoxKeys.Size = new System.Drawing.Size(146, 52);
            this.listBoxKeys.TabIndex = 8;
            this.listBoxKeys.SelectedIndexChanged += new System.EventHandler(this.listBoxKeys_SelectedIndexChanged);
            // 
            // btnKeyFields
            // 
            this.btnKeyFields.BackColor = System.Drawing.Color.DarkGray;
            this.dexButtonProvider.SetButtonType(this.btnKeyFields, Microsoft.Dexterity.Shell.UI.DexButtonType.Field);
            this.btnKeyFields.Enabled = false;
            this.btnKeyFields.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnKeyFields.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnKeyFields.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnKeyFields.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKeyFields.Location = new System.Drawing.Point(329, 40);
            this.btnKeyFields.Name = "btnKeyFields";
            this.btnKeyFields.Size = new System.Drawing.Size(146, 20);
            this.btnKeyFields.TabIndex = 26;
            this.btnKeyFields.TabStop = false;
            this.btnKeyFields.UseVisualStyleBackColor = false;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.DarkGray;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(332, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(79, 13);
            this.label8.TabIndex = 27;
            this.label8.Text = "Key Fields";
            // 
            // btnAddKeyField
            // 
            this.btnAddKeyField.BackColor = System.Drawing.Color.DarkGray;
            this.btnAddKeyField.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnAddKeyField.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddKeyField.Image = global::lanleRa.PelroTec.UI.Properties.Resources.Add;
            this.btnAddKeyField.Location = new System.Drawing.Point(441, 40);
            this.btnAddKeyField.Name = "btnAddKeyField";
            this.btnAddKeyField.Size = new System.Drawing.Size(19, 20);
            this.btnAddKeyField.TabIndex = 6;
            this.btnAddKeyField.UseVisualStyleBackColor = false;
            this.btnAddKeyField.Click += new System.EventHandler(this.btnAddKeyField_Click);
            // 
            // btnClearKeyField
            // 
            this.btnClearKeyField.BackColor = System.Drawing.Color.DarkGray;
            this.btnClearKeyField.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnClearKeyField.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnClearKeyField.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnClearKeyField.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearKeyField.Image = global::lanleRa.PelroTec.UI.Properties.Resources.Subtract1;
            this.btnClearKeyField.Location = new System.Drawing.Point(459, 40);
            this.btnClearKeyField.Name = "btnClearKeyField";
            this.btnClearKeyField.Size = new System.Drawing.Size(18, 20);
            this.btnClearKeyField.TabIndex = 7;
            this.btnClearKeyField.UseVisualStyleBackColor = false;
            this.btnClearKeyField.Click += new System.EventHandler(this.btnClearKeyField_Click);
            // 
            // txtKeyTemp
            // 
            this.txtKeyTemp.BackColor = System.Drawing.SystemColors.Window;
            this.txtKeyTemp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtKeyTemp.Location = new System.Drawing.Point(333, 78);
            this.txtKeyTemp.Name = "txtKeyTemp";
            this.txtKeyTemp.Size = new System.Drawing.Size(100, 13);
            this.txtKeyTemp.TabIndex = 30;
            this.txtKeyTemp.Visible = false;
            this.txtKeyTemp.TextChanged += new System.EventHandler(this.txtKeyTemp_TextChanged);
            // 
            // btnPathDummy
            // 
            this.btnPathDummy.BackColor = System.Drawing.SystemColors.Control;
            this.btnPathDummy.Location = new System.Drawing.Point(117, 126);
            this.btnPathDummy.Name = "btnPathDummy";
            this.btnPathDummy.Size = new System.Drawing.Size(75, 23);
            this.btnPathDummy.TabIndex = 31;
            this.btnPathDummy.Text = "button1";
            this.btnPathDummy.UseVisualStyleBackColor = false;
            this.btnPathDummy.Visible = false;
            // 
            // btnNodeDummy
            // 
            this.btnNodeDummy.BackColor = System.Drawing.SystemColors.Control;
            this.btnNodeDummy.Location = new System.Drawing.Point(185, 269);
            this.btnNodeDummy.Name = "btnNodeDummy";
            this.btnNodeDummy.Size = new System.Drawing.Size(75, 23);
            this.btnNodeDummy.TabIndex = 32;
            this.btnNodeDummy.Text = "button1";
            this.btnNodeDummy.UseVisualStyleBackColor = false;
            this.btnNodeDummy.Visible = false;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(363, 451);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(106, 13);
            this.lblStatus.TabIndex = 33;
            // 
            // lblAvailable
            // 
            this.lblAvailable.BackColor = System.Drawing.Color.DarkGray;
            this.lblAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvailable.Location = new System.Drawing.Point(10, 174);
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.Size = new System.Drawing.Size(280, 13);
            this.lblAvailable.TabIndex = 35;
            this.lblAvailable.Text = "Available Nodes";
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.BackColor = System.Drawing.Color.DarkGray;
            this.btnDown.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnDown.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnDown.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDown.Image = global::lanleRa.PelroTec.UI.Properties.Resources.MoveDown;
            this.btnDown.Location = new System.Drawing.Point(440, 170);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(18, 20);
            this.btnDown.TabIndex = 11;
            this.btnDown.UseVisualStyleBackColor = false;
            this.btnDown.Visible = false;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.BackColor = System.Drawing.Color.DarkGray;
            this.btnUp.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnUp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnUp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUp.Image = global::lanleRa.PelroTec.UI.Properties.Resources.MoveUp;
            this.btnUp.Location = new System.Drawing.Point(424, 170);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(18, 20);
            this.btnUp.TabIndex = 10;
            this.btnUp.UseVisualStyleBackColor = false;
            this.btnUp.Visible = false;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnBottom
            // 
            this.btnBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBottom.BackColor = System.Drawing.Color.DarkGray;
            this.btnBottom.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnBottom.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnBottom.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnBottom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBottom.Image = global::lanleRa.PelroTec.UI.Properties.Resources.MoveBottom;
            this.btnBottom.Location = new System.Drawing.Point(457, 170);
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.Size = new System.Drawing.Size(18, 20);
            this.btnBottom.TabIndex = 12;
            this.btnBottom.UseVisualStyleBackColor = false;
            this.btnBottom.Visible = false;
            this.btnBottom.Click += new System.EventHandler(this.btnBottom_Click);
            // 
            // btnTop
            // 
            this.btnTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTop.BackColor = System.Drawing.Color.DarkGray;
            this.btnTop.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnTop.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnTop.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTop.Image = global::lanleRa.PelroTec.UI.Properties.Resources.MoveTop;
            this.btnTop.Location = new System.Drawing.Point(407, 170);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(18, 20);
            this.btnTop.TabIndex = 9;
            this.btnTop.UseVisualStyleBackColor = false;
            this.btnTop.Visible = false;
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // linkLabelAvailable
            // 
            this.linkLabelAvailable.BackColor = System.Drawing.Color.DarkGray;
            this.linkLabelAvailable.Location = new System.Drawing.Point(12, 174);
            this.linkLabelAvailable.Name = "linkLabelAvailable";
            this.linkLabelAvailable.Size = new System.Drawing.Size(202, 13);
            this.linkLabelAvailable.TabIndex = 42;
            this.linkLabelAvailable.Visible = false;
            this.linkLabelAvailable.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAvailable_LinkClicked);
            // 
            // FormMapSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(481, 470);
            this.Controls.Add(this.linkLabelAvailable);
            this.Controls.Add(this.btnBottom);
            this.Controls.Add(this.btnTop);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.lblAvailable);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtTempControlNumber);
            this.Controls.Add(this.txtMapID);
            this.Controls.Add(this.txtKeyTemp);
            this.Controls.Add(this.btnAddKeyField);
            this.Controls.Add(this.btnDatasource);
            this.Controls.Add(this.btnClearKeyField);
            this.Controls.Add(this.btnKeyFields);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.splitButton1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMapDescription);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnMapIDLookup);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.bntDelete);
            this.Controls.Add(this.dgvNodes);
            this.Controls.Add(this.btnDestinationLookup);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cmbGroup);
            this.Controls.Add(this.txtDestinationPath);
            this.Controls.Add(this.btnDeleteMapping);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblDestPath);
            this.Controls.Add(this.btnMapNode);
            this.Controls.Add(this.cmbDestination);
            this.Controls.Add(this.cmbNodeType);
            this.Controls.Add(this.btnPathDummy);
            this.Controls.Add(this.btnNodeDummy);
            this.Controls.Add(this.listBoxKeys);
            this.Controls.Add(this.btnAvailable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMapSetup";
            this.Text = "Map Setup";
            this.Load += new System.EventHandler(this.FormMapSetup_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMapSetup_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dsTables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceNodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblNodeBindingSource)).EndInit();
            this.cmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnMapNode;
        private System.Windows.Forms.Button btnDeleteMapping;
        private System.Windows.Forms.DataGridView dgvNodes;
        private System.Windows.Forms.DataGridViewTextBoxColumn Node;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Grouped;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Mapped;
        private System.Windows.Forms.TextBox txtDestinationPath;
        private System.Windows.Forms.Label lblDestPath;
        private System.Windows.Forms.ComboBox cmbDestination;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbNodeType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.TextBox txtMapDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMapID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private System.Windows.Forms.Button bntDelete;
        private lanleRa.PelroTec.Engine.dsTables _dsTables;
        private System.Windows.Forms.BindingSource tblColumnsBindingSource;
        private System.Windows.Forms.BindingSource tblNodeBindingSource;
        private System.Windows.Forms.Button btnDestinationLookup;
        private System.Windows.Forms.Button btnMapIDLookup;
        private System.Windows.Forms.TextBox txtTempControlNumber;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Button btnClear;
        private SplitButtonDemo.SplitButton splitButton1;
        private System.Windows.Forms.ContextMenuStrip cmsMenu;
        private System.Windows.Forms.ToolStripMenuItem tasksToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scheduleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem companiesToolStripMenuItem;
        private System.Windows.Forms.Button btnDatasource;
        private System.Windows.Forms.ListBox listBoxKeys;
        private System.Windows.Forms.Button btnKeyFields;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnAddKeyField;
        private System.Windows.Forms.Button btnClearKeyField;
        private System.Windows.Forms.TextBox txtKeyTemp;
        private System.Windows.Forms.ToolStripMenuItem errorFilePathToolStripMenuItem;
        private System.Windows.Forms.BindingSource bindingSourceNodes;
        private System.Windows.Forms.ToolStripMenuItem mapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem documentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beforeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem afterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem successToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem failToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beforeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem afterToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem successToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem failToolStripMenuItem1;
        private System.Windows.Forms.Button btnPathDummy;
        private System.Windows.Forms.Button btnNodeDummy;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblAvailable;
        private System.Windows.Forms.Button btnAvailable;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnBottom;
        private System.Windows.Forms.Button btnTop;
        private System.Windows.Forms.LinkLabel linkLabelAvailable;
    }
}
