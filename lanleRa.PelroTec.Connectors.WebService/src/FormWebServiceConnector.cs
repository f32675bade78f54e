/*
 * Edits the folder path where the web service connector keeps its generated proxy libraries. On
 * load the text box shows the connector's DllFilePath, the browse button opens a folder dialog
 * seeded with that path, and every change to the box writes straight back to the connector. Save
 * persists the connector, clears its instance and closes the window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    public class FormWebServiceConnector : PelroTecXtraForm
    {
        /// <summary>
        /// The one connector every handler reads and writes; it is set once in the constructor, so
        /// each path change lands on this same object before Save stores it.
        /// </summary>
        private WebServiceConnector _connector;
        private IContainer components;
        private ImageCollection imageCollection1;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem btnSave;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private ButtonEdit txtFilePath;
        private LabelControl labelControl1;
                
        /// <summary>
        /// The connector must be a WebServiceConnector; any other type leaves _connector null, and
        /// the Load handler then fails.
        /// </summary>
        public FormWebServiceConnector(Connector connector)
        {
            InitializeComponent();
            _connector = connector as WebServiceConnector;            
        }

        private void FormWebServiceConnector_Load(object sender, EventArgs e)
        {
            // Assigning Text here raises EditValueChanged, which writes the same path straight
            // back to the connector.
            txtFilePath.Text = _connector.DllFilePath;
        }

        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Saving comes before ClearInstance, so the stored record holds the path edited in
            // this window.
            _connector.Save();
            _connector.ClearInstance();
            Close();
        }

        private void txtFilePath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            FolderBrowserDialogEx folderBrowser = new FolderBrowserDialogEx()
            {
                ShowNewFolderButton = true,
                RootFolder = Environment.SpecialFolder.Desktop,
                Description = "PelroTec Folder Dialog",
                ShowEditBox = true,
                ShowFullPathInEditBox = true,
                DontIncludeNetworkFoldersBelowDomainLevel = false,
                NewStyle = true,
            };
            // Seeding the dialog with the current path makes it open at the folder already set.
            folderBrowser.SelectedPath = _connector.DllFilePath;
            // Cancelling the dialog leaves both the box and the connector unchanged.
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                // Setting Text also raises EditValueChanged, so the connector receives this same
                // path twice with the same value.
                txtFilePath.Text = folderBrowser.SelectedPath;
                _connector.DllFilePath = folderBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// The box has its text editor disabled, so this runs only when code sets Text, such as
        /// after a folder is chosen.
        /// </summary>
        private void txtFilePath_EditValueChanged(object sender, EventArgs e)
        {
            _connector.DllFilePath = txtFilePath.Text;
        }

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and owns the image collection and bar
            // manager, so disposing it releases both along with the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar with its Save button, the read-only path box with one browse button,
        /// and its label, then wires up their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormWebServiceConnector));
            this.components = new Container();
            this.imageCollection1 = new ImageCollection(this.components);
            this.barManager1 = new BarManager(this.components);
            this.bar1 = new Bar();
            this.btnSave = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.txtFilePath = new ButtonEdit();
            this.labelControl1 = new LabelControl();
            ((ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            ((ISupportInitialize)(this.txtFilePath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "16_l_remove.gif");
            this.imageCollection1.Images.SetKeyName(1, "16_save.gif");
            this.imageCollection1.Images.SetKeyName(2, "clear1.gif");
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new BarItem[] { this.btnSave });
            this.barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.btnSave) });
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.RotateWhenVertical = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnSave
            // 
            this.btnSave.Caption = "Save";
            this.btnSave.Id = 0;
            this.btnSave.ImageIndex = 1;
            this.btnSave.Name = "btnSave";
            this.btnSave.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.btnSave.ItemClick += new ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(506, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 133);
            this.barDockControlBottom.Size = new System.Drawing.Size(506, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 102);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(506, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 102);
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new System.Drawing.Point(150, 47);
            this.txtFilePath.MenuManager = this.barManager1;
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.txtFilePath.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.txtFilePath.Size = new System.Drawing.Size(344, 20);
            this.txtFilePath.TabIndex = 4;
            this.txtFilePath.ButtonClick += new ButtonPressedEventHandler(this.txtFilePath_ButtonClick);
            this.txtFilePath.EditValueChanged += new EventHandler(this.txtFilePath_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 50);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(61, 13);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "DLL File Path";
            // 
            // FormWebServiceConnector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 133);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtFilePath);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.HelpContextKey = 200008;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWebServiceConnector";
            this.Text = "Web Service Connector";
            this.Load += new EventHandler(this.FormWebServiceConnector_Load);
            ((ISupportInitialize)(this.imageCollection1)).EndInit();
            ((ISupportInitialize)(this.barManager1)).EndInit();
            ((ISupportInitialize)(this.txtFilePath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
    }
}
