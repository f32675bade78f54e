namespace lanleRa.PelroTec.Connectors.WebService
{
  partial class FormWebDestinationDataSource
  {
    private System.ComponentModel.IContainer components = null;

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
      this.txtDestinationName = new DevExpress.XtraEditors.ButtonEdit();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.txtReturnType = new DevExpress.XtraEditors.TextEdit();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.chkOnsuccess = new DevExpress.XtraEditors.CheckEdit();
      this.chkOnFail = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.txtDestinationName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtReturnType.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkOnsuccess.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkOnFail.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // txtDestinationName
      // 
      this.txtDestinationName.Location = new System.Drawing.Point(133, 12);
      this.txtDestinationName.Name = "txtDestinationName";
      this.txtDestinationName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.txtDestinationName.Properties.ReadOnly = true;
      this.txtDestinationName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      this.txtDestinationName.Size = new System.Drawing.Size(232, 20);
      this.txtDestinationName.TabIndex = 0;
      this.txtDestinationName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
      this.txtDestinationName.EditValueChanged += new System.EventHandler(this.txtDestinationName_EditValueChanged);
      // 
      // labelControl1
      // 
      this.labelControl1.Location = new System.Drawing.Point(13, 15);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(54, 13);
      this.labelControl1.TabIndex = 4;
      this.labelControl1.Text = "Destination";
      // 
      // txtReturnType
      // 
      this.txtReturnType.Location = new System.Drawing.Point(133, 39);
      this.txtReturnType.Name = "txtReturnType";
      this.txtReturnType.Properties.ReadOnly = true;
      this.txtReturnType.Size = new System.Drawing.Size(232, 20);
      this.txtReturnType.TabIndex = 5;
      this.txtReturnType.EditValueChanged += new System.EventHandler(this.txtReturnType_EditValueChanged);
      // 
      // labelControl2
      // 
      this.labelControl2.Location = new System.Drawing.Point(13, 42);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(99, 13);
      this.labelControl2.TabIndex = 6;
      this.labelControl2.Text = "Method Return Type";
      // 
      // chkOnsuccess
      // 
      this.chkOnsuccess.Location = new System.Drawing.Point(131, 65);
      this.chkOnsuccess.Name = "chkOnsuccess";
      this.chkOnsuccess.Properties.Caption = "Run Map on Destination Document Success";
      this.chkOnsuccess.Size = new System.Drawing.Size(234, 19);
      this.chkOnsuccess.TabIndex = 7;
      this.chkOnsuccess.CheckedChanged += new System.EventHandler(this.chkOnsuccess_CheckedChanged);
      // 
      // chkOnFail
      // 
      this.chkOnFail.Location = new System.Drawing.Point(131, 90);
      this.chkOnFail.Name = "chkOnFail";
      this.chkOnFail.Properties.Caption = "Run Map on Destination Document Fail";
      this.chkOnFail.Size = new System.Drawing.Size(234, 19);
      this.chkOnFail.TabIndex = 8;
      this.chkOnFail.CheckedChanged += new System.EventHandler(this.chkOnFail_CheckedChanged);
      // 
      // FormWebDestinationDataSource
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(395, 123);
      this.Controls.Add(this.chkOnFail);
      this.Controls.Add(this.chkOnsuccess);
      this.Controls.Add(this.labelControl2);
      this.Controls.Add(this.txtReturnType);
      this.Controls.Add(this.labelControl1);
      this.Controls.Add(this.txtDestinationName);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.HelpContextKey = 200000;
      this.Name = "FormWebDestinationDataSource";
      this.Text = "FormWebServiceQueryDataSource";
      this.Load += new System.EventHandler(this.FormWebServiceQueryDataSource_Load);
      ((System.ComponentModel.ISupportInitialize)(this.txtDestinationName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtReturnType.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkOnsuccess.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkOnFail.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private DevExpress.XtraEditors.ButtonEdit txtDestinationName;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.TextEdit txtReturnType;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.CheckEdit chkOnsuccess;
    private DevExpress.XtraEditors.CheckEdit chkOnFail;
  }
}
