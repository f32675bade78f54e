#pragma warning disable 1591

namespace lanleRa.PelroTec.Engine.QueryBuilder {
    partial class MetadataContainerEditorForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should
        /// be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
                        this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(lanleRa.PelroTec.Engine.QueryBuilder.MetadataContainerEditorForm));
            this.imgObjects16 = new System.Windows.Forms.ImageList(this.components);
            this.OpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.bSaveToXML = new System.Windows.Forms.Button();
            this.bLoadFromXML = new System.Windows.Forms.Button();
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.checkSynonyms = new System.Windows.Forms.CheckBox();
            this.lMetadataProps = new System.Windows.Forms.Label();
            this.bDelete = new System.Windows.Forms.Button();
            this.bLoad = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.checkProcedures = new System.Windows.Forms.CheckBox();
            this.checkViews = new System.Windows.Forms.CheckBox();
            this.checkTables = new System.Windows.Forms.CheckBox();
            this.checkUserObjects = new System.Windows.Forms.CheckBox();
            this.checkSystemObjects = new System.Windows.Forms.CheckBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeMetadata = new System.Windows.Forms.TreeView();
            this.panelFieldProps = new System.Windows.Forms.Panel();
            this.eFieldLongDescription = new System.Windows.Forms.TextBox();
            this.lFieldLongDescription = new System.Windows.Forms.Label();
            this.lFieldDescription = new System.Windows.Forms.Label();
            this.lFieldAltName = new System.Windows.Forms.Label();
            this.eFieldDescription = new System.Windows.Forms.TextBox();
            this.eFieldAltName = new System.Windows.Forms.TextBox();
            this.lFieldType = new System.Windows.Forms.Label();
            this.eFieldType = new System.Windows.Forms.TextBox();
            this.lFieldName = new System.Windows.Forms.Label();
            this.eFieldName = new System.Windows.Forms.TextBox();
            this.panelObjectProps = new System.Windows.Forms.Panel();
            this.lAltName = new System.Windows.Forms.Label();
            this.eAltName = new System.Windows.Forms.TextBox();
            this.checkVisible = new System.Windows.Forms.CheckBox();
            this.checkSystem = new System.Windows.Forms.CheckBox();
            this.eLongDescription = new System.Windows.Forms.TextBox();
            this.lLongDescription = new System.Windows.Forms.Label();
            this.lDescription = new System.Windows.Forms.Label();
            this.eDescription = new System.Windows.Forms.TextBox();
            this.gObjectName = new System.Windows.Forms.GroupBox();
            this.lObjectName = new System.Windows.Forms.Label();
            this.lObjectSchema = new System.Windows.Forms.Label();
            this.lObjectDatabase = new System.Windows.Forms.Label();
            this.eName = new System.Windows.Forms.TextBox();
            this.eSchema = new System.Windows.Forms.TextBox();
            this.eDatabase = new System.Windows.Forms.TextBox();
            this.lObjectType = new System.Windows.Forms.Label();
            this.eObjectType = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.panelButtons.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelFieldProps.SuspendLayout();
            this.panelObjectProps.SuspendLayout();
            this.gObjectName.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgObjects16
            // 
            this.imgObjects16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgObjects16.ImageStream")));
            this.imgObjects16.TransparentColor = System.Drawing.Color.Magenta;
            this.imgObjects16.Images.SetKeyName(0, "0.bmp");
            this.imgObjects16.Images.SetKeyName(1, "1.bmp");
            this.imgObjects16.Images.SetKeyName(2, "2.bmp");
            this.imgObjects16.Images.SetKeyName(3, "3.bmp");
            this.imgObjects16.Images.SetKeyName(4, "4.bmp");
            this.imgObjects16.Images.SetKeyName(5, "5.bmp");
            this.imgObjects16.Images.SetKeyName(6, "6.bmp");
            this.imgObjects16.Images.SetKeyName(7, "7.bmp");
            // 
            // OpenDialog
            // 
            this.OpenDialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.bSaveToXML);
            this.panelButtons.Controls.Add(this.bLoadFromXML);
            this.panelButtons.Controls.Add(this.bOk);
            this.panelButtons.Controls.Add(this.bCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 393);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(619, 34);
            this.panelButtons.TabIndex = 1;
            // 
            // bSaveToXML
            // 
            this.bSaveToXML.Location = new System.Drawing.Point(213, 8);
            this.bSaveToXML.Name = "bSaveToXML";
            this.bSaveToXML.Size = new System.Drawing.Size(204, 23);
            this.bSaveToXML.TabIndex = 1;
            this.bSaveToXML.Text = "Save Metadata to XML file...";
            this.bSaveToXML.UseVisualStyleBackColor = true;
            this.bSaveToXML.Click += new System.EventHandler(this.buttonSaveToXML_Click);
            // 
            // bLoadFromXML
            // 
            this.bLoadFromXML.Location = new System.Drawing.Point(3, 8);
            this.bLoadFromXML.Name = "bLoadFromXML";
            this.bLoadFromXML.Size = new System.Drawing.Size(204, 23);
            this.bLoadFromXML.TabIndex = 0;
            this.bLoadFromXML.Text = "Load Metadata from XML file...";
            this.bLoadFromXML.UseVisualStyleBackColor = true;
            this.bLoadFromXML.Click += new System.EventHandler(this.buttonLoadFromXML_Click);
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOk.Location = new System.Drawing.Point(460, 8);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 2;
            this.bOk.Text = "OK";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(541, 8);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 3;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.checkSynonyms);
            this.panelTop.Controls.Add(this.lMetadataProps);
            this.panelTop.Controls.Add(this.bDelete);
            this.panelTop.Controls.Add(this.bLoad);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.checkProcedures);
            this.panelTop.Controls.Add(this.checkViews);
            this.panelTop.Controls.Add(this.checkTables);
            this.panelTop.Controls.Add(this.checkUserObjects);
            this.panelTop.Controls.Add(this.checkSystemObjects);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(619, 33);
            this.panelTop.TabIndex = 0;
            // 
            // checkSynonyms
            // 
            this.checkSynonyms.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkSynonyms.AutoSize = true;
            this.checkSynonyms.Checked = true;
            this.checkSynonyms.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkSynonyms.Location = new System.Drawing.Point(265, 4);
            this.checkSynonyms.Name = "checkSynonyms";
            this.checkSynonyms.Size = new System.Drawing.Size(24, 23);
            this.checkSynonyms.TabIndex = 5;
            this.checkSynonyms.Text = "S";
            this.checkSynonyms.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.checkSynonyms, "Show Synonyms");
            this.checkSynonyms.UseVisualStyleBackColor = true;
            // 
            // lMetadataProps
            // 
            this.lMetadataProps.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lMetadataProps.Location = new System.Drawing.Point(440, 4);
            this.lMetadataProps.Name = "lMetadataProps";
            this.lMetadataProps.Size = new System.Drawing.Size(176, 23);
            this.lMetadataProps.TabIndex = 10;
            this.lMetadataProps.Text = "Metadata Item Properties:";
            this.lMetadataProps.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bDelete
            // 
            this.bDelete.Image = global::lanleRa.PelroTec.Engine.Properties.Resources.minus;
            this.bDelete.Location = new System.Drawing.Point(411, 4);
            this.bDelete.Name = "bDelete";
            this.bDelete.Size = new System.Drawing.Size(23, 24);
            this.bDelete.TabIndex = 7;
            this.toolTip.SetToolTip(this.bDelete, "Remove selected object/group");
            this.bDelete.UseVisualStyleBackColor = true;
            this.bDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // bLoad
            // 
            this.bLoad.Image = ((System.Drawing.Image)(resources.GetObject("bLoad.Image")));
            this.bLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bLoad.Location = new System.Drawing.Point(315, 4);
            this.bLoad.Name = "bLoad";
            this.bLoad.Size = new System.Drawing.Size(90, 24);
            this.bLoad.TabIndex = 6;
            this.bLoad.Text = "Load...";
            this.bLoad.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.bLoad, "Load Metadata Wizard...");
            this.bLoad.UseVisualStyleBackColor = true;
            this.bLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 23);
            this.label1.TabIndex = 7;
            this.label1.Text = "Metadata Container:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkProcedures
            // 
            this.checkProcedures.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkProcedures.AutoSize = true;
            this.checkProcedures.Checked = true;
            this.checkProcedures.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkProcedures.Location = new System.Drawing.Point(242, 4);
            this.checkProcedures.Name = "checkProcedures";
            this.checkProcedures.Size = new System.Drawing.Size(24, 23);
            this.checkProcedures.TabIndex = 4;
            this.checkProcedures.Text = "P";
            this.checkProcedures.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.checkProcedures, "Show Procedures");
            this.checkProcedures.UseVisualStyleBackColor = true;
            this.checkProcedures.CheckedChanged += new System.EventHandler(this.checkUserObjects_CheckedChanged);
            // 
            // checkViews
            // 
            this.checkViews.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkViews.AutoSize = true;
            this.checkViews.Checked = true;
            this.checkViews.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkViews.Location = new System.Drawing.Point(220, 4);
            this.checkViews.Name = "checkViews";
            this.checkViews.Size = new System.Drawing.Size(24, 23);
            this.checkViews.TabIndex = 3;
            this.checkViews.Text = "V";
            this.checkViews.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.checkViews, "Show Views");
            this.checkViews.UseVisualStyleBackColor = true;
            this.checkViews.CheckedChanged += new System.EventHandler(this.checkUserObjects_CheckedChanged);
            // 
            // checkTables
            // 
            this.checkTables.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkTables.AutoSize = true;
            this.checkTables.Checked = true;
            this.checkTables.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkTables.Location = new System.Drawing.Point(198, 4);
            this.checkTables.Name = "checkTables";
            this.checkTables.Size = new System.Drawing.Size(24, 23);
            this.checkTables.TabIndex = 2;
            this.checkTables.Text = "T";
            this.checkTables.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.checkTables, "Show Tables");
            this.checkTables.UseVisualStyleBackColor = true;
            this.checkTables.CheckedChanged += new System.EventHandler(this.checkUserObjects_CheckedChanged);
            // 
            // checkUserObjects
            // 
            this.checkUserObjects.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkUserObjects.AutoSize = true;
            this.checkUserObjects.Checked = true;
            this.checkUserObjects.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkUserObjects.Location = new System.Drawing.Point(142, 4);
            this.checkUserObjects.Name = "checkUserObjects";
            this.checkUserObjects.Size = new System.Drawing.Size(25, 23);
            this.checkUserObjects.TabIndex = 0;
            this.checkUserObjects.Text = "U";
            this.checkUserObjects.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.checkUserObjects, "Show User Objects");
            this.checkUserObjects.UseVisualStyleBackColor = true;
            this.checkUserObjects.CheckedChanged += new System.EventHandler(this.checkUserObjects_CheckedChanged);
            // 
            // checkSystemObjects
            // 
            this.checkSystemObjects.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkSystemObjects.AutoSize = true;
            this.checkSystemObjects.Checked = true;
            this.checkSystemObjects.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkSystemObjects.Location = new System.Drawing.Point(165, 4);
            this.checkSystemObjects.Name = "checkSystemObjects";
            this.checkSystemObjects.Size = new System.Drawing.Size(24, 23);
            this.checkSystemObjects.TabIndex = 1;
            this.checkSystemObjects.Text = "S";
            this.checkSystemObjects.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.checkSystemObjects, "Show System Objects");
            this.checkSystemObjects.UseVisualStyleBackColor = true;
            this.checkSystemObjects.CheckedChanged += new System.EventHandler(this.checkUserObjects_CheckedChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 33);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeMetadata);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelFieldProps);
            this.splitContainer1.Panel2.Controls.Add(this.panelObjectProps);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.splitContainer1.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel2_Paint);
            this.splitContainer1.Size = new System.Drawing.Size(619, 360);
            this.splitContainer1.SplitterDistance = 332;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.TabStop = false;
            // 
            // treeMetadata
            // 
            this.treeMetadata.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMetadata.HideSelection = false;
            this.treeMetadata.ImageIndex = 0;
            this.treeMetadata.ImageList = this.imgObjects16;
            this.treeMetadata.Location = new System.Drawing.Point(3, 0);
            this.treeMetadata.Name = "treeMetadata";
            this.treeMetadata.SelectedImageIndex = 0;
            this.treeMetadata.Size = new System.Drawing.Size(329, 360);
            this.treeMetadata.TabIndex = 0;
            this.treeMetadata.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeMetadata_AfterSelect);
            this.treeMetadata.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeMetadata_KeyDown);
            // 
            // panelFieldProps
            // 
            this.panelFieldProps.Controls.Add(this.eFieldLongDescription);
            this.panelFieldProps.Controls.Add(this.lFieldLongDescription);
            this.panelFieldProps.Controls.Add(this.lFieldDescription);
            this.panelFieldProps.Controls.Add(this.lFieldAltName);
            this.panelFieldProps.Controls.Add(this.eFieldDescription);
            this.panelFieldProps.Controls.Add(this.eFieldAltName);
            this.panelFieldProps.Controls.Add(this.lFieldType);
            this.panelFieldProps.Controls.Add(this.eFieldType);
            this.panelFieldProps.Controls.Add(this.lFieldName);
            this.panelFieldProps.Controls.Add(this.eFieldName);
            this.panelFieldProps.Location = new System.Drawing.Point(144, 6);
            this.panelFieldProps.Name = "panelFieldProps";
            this.panelFieldProps.Padding = new System.Windows.Forms.Padding(3);
            this.panelFieldProps.Size = new System.Drawing.Size(136, 345);
            this.panelFieldProps.TabIndex = 1;
            // 
            // eFieldLongDescription
            // 
            this.eFieldLongDescription.AcceptsReturn = true;
            this.eFieldLongDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eFieldLongDescription.Location = new System.Drawing.Point(6, 223);
            this.eFieldLongDescription.Multiline = true;
            this.eFieldLongDescription.Name = "eFieldLongDescription";
            this.eFieldLongDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.eFieldLongDescription.Size = new System.Drawing.Size(124, 116);
            this.eFieldLongDescription.TabIndex = 9;
            this.eFieldLongDescription.TextChanged += new System.EventHandler(this.fieldProps_Changed);
            // 
            // lFieldLongDescription
            // 
            this.lFieldLongDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lFieldLongDescription.Location = new System.Drawing.Point(6, 197);
            this.lFieldLongDescription.Name = "lFieldLongDescription";
            this.lFieldLongDescription.Size = new System.Drawing.Size(124, 23);
            this.lFieldLongDescription.TabIndex = 8;
            this.lFieldLongDescription.Text = "Long Description:";
            this.lFieldLongDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lFieldDescription
            // 
            this.lFieldDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lFieldDescription.Location = new System.Drawing.Point(6, 149);
            this.lFieldDescription.Name = "lFieldDescription";
            this.lFieldDescription.Size = new System.Drawing.Size(124, 22);
            this.lFieldDescription.TabIndex = 6;
            this.lFieldDescription.Text = "Description:";
            this.lFieldDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lFieldAltName
            // 
            this.lFieldAltName.Location = new System.Drawing.Point(6, 101);
            this.lFieldAltName.Name = "lFieldAltName";
            this.lFieldAltName.Size = new System.Drawing.Size(124, 22);
            this.lFieldAltName.TabIndex = 4;
            this.lFieldAltName.Text = "Alternative Name:";
            this.lFieldAltName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // eFieldDescription
            // 
            this.eFieldDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eFieldDescription.Location = new System.Drawing.Point(6, 174);
            this.eFieldDescription.Name = "eFieldDescription";
            this.eFieldDescription.Size = new System.Drawing.Size(124, 20);
            this.eFieldDescription.TabIndex = 7;
            this.eFieldDescription.TextChanged += new System.EventHandler(this.fieldProps_Changed);
            // 
            // eFieldAltName
            // 
            this.eFieldAltName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eFieldAltName.Location = new System.Drawing.Point(6, 126);
            this.eFieldAltName.Name = "eFieldAltName";
            this.eFieldAltName.Size = new System.Drawing.Size(124, 20);
            this.eFieldAltName.TabIndex = 5;
            this.eFieldAltName.TextChanged += new System.EventHandler(this.fieldProps_Changed);
            // 
            // lFieldType
            // 
            this.lFieldType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lFieldType.Location = new System.Drawing.Point(6, 55);
            this.lFieldType.Name = "lFieldType";
            this.lFieldType.Size = new System.Drawing.Size(124, 20);
            this.lFieldType.TabIndex = 2;
            this.lFieldType.Text = "Field Type:";
            this.lFieldType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // eFieldType
            // 
            this.eFieldType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eFieldType.Location = new System.Drawing.Point(6, 78);
            this.eFieldType.Name = "eFieldType";
            this.eFieldType.ReadOnly = true;
            this.eFieldType.Size = new System.Drawing.Size(124, 20);
            this.eFieldType.TabIndex = 3;
            // 
            // lFieldName
            // 
            this.lFieldName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lFieldName.Location = new System.Drawing.Point(6, 9);
            this.lFieldName.Name = "lFieldName";
            this.lFieldName.Size = new System.Drawing.Size(124, 20);
            this.lFieldName.TabIndex = 0;
            this.lFieldName.Text = "Field Name:";
            this.lFieldName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // eFieldName
            // 
            this.eFieldName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eFieldName.Location = new System.Drawing.Point(6, 32);
            this.eFieldName.Name = "eFieldName";
            this.eFieldName.ReadOnly = true;
            this.eFieldName.Size = new System.Drawing.Size(124, 20);
            this.eFieldName.TabIndex = 1;
            // 
            // panelObjectProps
            // 
            this.panelObjectProps.Controls.Add(this.lAltName);
            this.panelObjectProps.Controls.Add(this.eAltName);
            this.panelObjectProps.Controls.Add(this.checkVisible);
            this.panelObjectProps.Controls.Add(this.checkSystem);
            this.panelObjectProps.Controls.Add(this.eLongDescription);
            this.panelObjectProps.Controls.Add(this.lLongDescription);
            this.panelObjectProps.Controls.Add(this.lDescription);
            this.panelObjectProps.Controls.Add(this.eDescription);
            this.panelObjectProps.Controls.Add(this.gObjectName);
            this.panelObjectProps.Controls.Add(this.lObjectType);
            this.panelObjectProps.Controls.Add(this.eObjectType);
            this.panelObjectProps.Location = new System.Drawing.Point(3, 6);
            this.panelObjectProps.Name = "panelObjectProps";
            this.panelObjectProps.Padding = new System.Windows.Forms.Padding(3);
            this.panelObjectProps.Size = new System.Drawing.Size(135, 345);
            this.panelObjectProps.TabIndex = 0;
            // 
            // lAltName
            // 
            this.lAltName.Location = new System.Drawing.Point(5, 175);
            this.lAltName.Name = "lAltName";
            this.lAltName.Size = new System.Drawing.Size(124, 22);
            this.lAltName.TabIndex = 4;
            this.lAltName.Text = "Alternative Name:";
            this.lAltName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // eAltName
            // 
            this.eAltName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eAltName.Location = new System.Drawing.Point(6, 200);
            this.eAltName.Name = "eAltName";
            this.eAltName.Size = new System.Drawing.Size(123, 20);
            this.eAltName.TabIndex = 5;
            this.eAltName.TextChanged += new System.EventHandler(this.objectProps_Changed);
            // 
            // checkVisible
            // 
            this.checkVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkVisible.Location = new System.Drawing.Point(6, 155);
            this.checkVisible.Name = "checkVisible";
            this.checkVisible.Size = new System.Drawing.Size(123, 22);
            this.checkVisible.TabIndex = 3;
            this.checkVisible.Text = "Visible";
            this.checkVisible.UseVisualStyleBackColor = true;
            this.checkVisible.CheckedChanged += new System.EventHandler(this.objectProps_Changed);
            // 
            // checkSystem
            // 
            this.checkSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkSystem.Location = new System.Drawing.Point(6, 135);
            this.checkSystem.Name = "checkSystem";
            this.checkSystem.Size = new System.Drawing.Size(123, 22);
            this.checkSystem.TabIndex = 2;
            this.checkSystem.Text = "System";
            this.checkSystem.UseVisualStyleBackColor = true;
            this.checkSystem.CheckedChanged += new System.EventHandler(this.objectProps_Changed);
            // 
            // eLongDescription
            // 
            this.eLongDescription.AcceptsReturn = true;
            this.eLongDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eLongDescription.Location = new System.Drawing.Point(6, 297);
            this.eLongDescription.Multiline = true;
            this.eLongDescription.Name = "eLongDescription";
            this.eLongDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.eLongDescription.Size = new System.Drawing.Size(123, 42);
            this.eLongDescription.TabIndex = 9;
            this.eLongDescription.TextChanged += new System.EventHandler(this.objectProps_Changed);
            // 
            // lLongDescription
            // 
            this.lLongDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lLongDescription.Location = new System.Drawing.Point(6, 271);
            this.lLongDescription.Name = "lLongDescription";
            this.lLongDescription.Size = new System.Drawing.Size(123, 23);
            this.lLongDescription.TabIndex = 8;
            this.lLongDescription.Text = "Long Description:";
            this.lLongDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lDescription
            // 
            this.lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lDescription.Location = new System.Drawing.Point(6, 223);
            this.lDescription.Name = "lDescription";
            this.lDescription.Size = new System.Drawing.Size(123, 22);
            this.lDescription.TabIndex = 6;
            this.lDescription.Text = "Description:";
            this.lDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // eDescription
            // 
            this.eDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eDescription.Location = new System.Drawing.Point(6, 248);
            this.eDescription.Name = "eDescription";
            this.eDescription.Size = new System.Drawing.Size(123, 20);
            this.eDescription.TabIndex = 7;
            this.eDescription.TextChanged += new System.EventHandler(this.objectProps_Changed);
            // 
            // gObjectName
            // 
            this.gObjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gObjectName.Controls.Add(this.lObjectName);
            this.gObjectName.Controls.Add(this.lObjectSchema);
            this.gObjectName.Controls.Add(this.lObjectDatabase);
            this.gObjectName.Controls.Add(this.eName);
            this.gObjectName.Controls.Add(this.eSchema);
            this.gObjectName.Controls.Add(this.eDatabase);
            this.gObjectName.Location = new System.Drawing.Point(6, 32);
            this.gObjectName.Name = "gObjectName";
            this.gObjectName.Size = new System.Drawing.Size(123, 97);
            this.gObjectName.TabIndex = 1;
            this.gObjectName.TabStop = false;
            this.gObjectName.Text = "Object Name";
            // 
            // lObjectName
            // 
            this.lObjectName.Location = new System.Drawing.Point(6, 70);
            this.lObjectName.Name = "lObjectName";
            this.lObjectName.Size = new System.Drawing.Size(94, 20);
            this.lObjectName.TabIndex = 2;
            this.lObjectName.Text = "Name:";
            this.lObjectName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lObjectSchema
            // 
            this.lObjectSchema.Location = new System.Drawing.Point(6, 44);
            this.lObjectSchema.Name = "lObjectSchema";
            this.lObjectSchema.Size = new System.Drawing.Size(94, 20);
            this.lObjectSchema.TabIndex = 1;
            this.lObjectSchema.Text = "Schema:";
            this.lObjectSchema.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lObjectDatabase
            // 
            this.lObjectDatabase.Location = new System.Drawing.Point(6, 18);
            this.lObjectDatabase.Name = "lObjectDatabase";
            this.lObjectDatabase.Size = new System.Drawing.Size(94, 20);
            this.lObjectDatabase.TabIndex = 0;
            this.lObjectDatabase.Text = "Database:";
            this.lObjectDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // eName
            // 
            this.eName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eName.Location = new System.Drawing.Point(106, 71);
            this.eName.Name = "eName";
            this.eName.ReadOnly = true;
            this.eName.Size = new System.Drawing.Size(11, 20);
            this.eName.TabIndex = 2;
            // 
            // eSchema
            // 
            this.eSchema.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eSchema.Location = new System.Drawing.Point(106, 45);
            this.eSchema.Name = "eSchema";
            this.eSchema.ReadOnly = true;
            this.eSchema.Size = new System.Drawing.Size(11, 20);
            this.eSchema.TabIndex = 1;
            // 
            // eDatabase
            // 
            this.eDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eDatabase.Location = new System.Drawing.Point(106, 19);
            this.eDatabase.Name = "eDatabase";
            this.eDatabase.ReadOnly = true;
            this.eDatabase.Size = new System.Drawing.Size(11, 20);
            this.eDatabase.TabIndex = 0;
            // 
            // lObjectType
            // 
            this.lObjectType.Location = new System.Drawing.Point(6, 5);
            this.lObjectType.Name = "lObjectType";
            this.lObjectType.Size = new System.Drawing.Size(100, 20);
            this.lObjectType.TabIndex = 0;
            this.lObjectType.Text = "Object Type:";
            this.lObjectType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // eObjectType
            // 
            this.eObjectType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eObjectType.Location = new System.Drawing.Point(112, 6);
            this.eObjectType.Name = "eObjectType";
            this.eObjectType.ReadOnly = true;
            this.eObjectType.Size = new System.Drawing.Size(17, 20);
            this.eObjectType.TabIndex = 0;
            // 
            // SaveDialog
            // 
            this.SaveDialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            // 
            // MetadataContainerEditorForm
            // 
            this.AcceptButton = this.bOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(619, 427);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "MetadataContainerEditorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Metadata Container Editor";
            this.panelButtons.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panelFieldProps.ResumeLayout(false);
            this.panelFieldProps.PerformLayout();
            this.panelObjectProps.ResumeLayout(false);
            this.panelObjectProps.PerformLayout();
            this.gObjectName.ResumeLayout(false);
            this.gObjectName.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imgObjects16;
        private System.Windows.Forms.OpenFileDialog OpenDialog;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bSaveToXML;
        private System.Windows.Forms.Button bLoadFromXML;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeMetadata;
        private System.Windows.Forms.Panel panelObjectProps;
        private System.Windows.Forms.TextBox eLongDescription;
        private System.Windows.Forms.Label lLongDescription;
        private System.Windows.Forms.Label lDescription;
        private System.Windows.Forms.TextBox eDescription;
        private System.Windows.Forms.GroupBox gObjectName;
        private System.Windows.Forms.Label lObjectName;
        private System.Windows.Forms.Label lObjectSchema;
        private System.Windows.Forms.Label lObjectDatabase;
        private System.Windows.Forms.TextBox eName;
        private System.Windows.Forms.TextBox eSchema;
        private System.Windows.Forms.TextBox eDatabase;
        private System.Windows.Forms.Label lObjectType;
        private System.Windows.Forms.TextBox eObjectType;
        private System.Windows.Forms.CheckBox checkViews;
        private System.Windows.Forms.CheckBox checkTables;
        private System.Windows.Forms.CheckBox checkUserObjects;
        private System.Windows.Forms.CheckBox checkSystemObjects;
        private System.Windows.Forms.CheckBox checkProcedures;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bLoad;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button bDelete;
        private System.Windows.Forms.Label lMetadataProps;
        private System.Windows.Forms.SaveFileDialog SaveDialog;
        private System.Windows.Forms.CheckBox checkVisible;
        private System.Windows.Forms.CheckBox checkSystem;
        private System.Windows.Forms.Panel panelFieldProps;
        private System.Windows.Forms.Label lFieldType;
        private System.Windows.Forms.TextBox eFieldType;
        private System.Windows.Forms.Label lFieldName;
        private System.Windows.Forms.TextBox eFieldName;
        private System.Windows.Forms.TextBox eFieldLongDescription;
        private System.Windows.Forms.Label lFieldLongDescription;
        private System.Windows.Forms.Label lFieldDescription;
        private System.Windows.Forms.Label lFieldAltName;
        private System.Windows.Forms.TextBox eFieldDescription;
        private System.Windows.Forms.TextBox eFieldAltName;
        private System.Windows.Forms.CheckBox checkSynonyms;
        private System.Windows.Forms.Label lAltName;
        private System.Windows.Forms.TextBox eAltName;
    }
}

#pragma warning restore 1591
