/*
 * Edits the XSD schema path of an InfoPathDataSource through a borderless form with a label, a
 * disabled text box and a browse button. The constructor stores the data source, and the Load
 * event then copies its Path into the text box. Confirming the file dialog marks the data source's
 * map dirty and writes the chosen file name to both the text box and Path.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;


using lanleRa.PelroTec.Connectors.Generic.Properties;
using lanleRa.PelroTec.Engine;

#endregion // Using Directives

namespace lanleRa.PelroTec.Connectors.Generic
	{
	/// <summary>
	/// Borderless panel holding the XSD schema path for an InfoPathDataSource. The text box is
	/// disabled, so the path can only be set by browsing.
	/// </summary>
	public class FormInfoPathDataSource : PelroTecXtraForm
		{
		/// <summary>
		/// Set once in the constructor and then used by every handler, none of which checks it for
		/// null.
		/// </summary>
		private InfoPathDataSource _infoPathDataSource;

		private IContainer components;
		private TextBox txtConnectionString;
		private Label lblConnection;
		private Button btnLookup;
		private BindingSource tblColumnsBindinSource;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private Label label1;

		public FormInfoPathDataSource(InfoPathDataSource infoPathDataSource, bool creatingNew)
			{

			InitializeComponent();

			_infoPathDataSource = infoPathDataSource;
			}


		private void FormInfoPathDataSource_Load(object sender, EventArgs e)
			{
			InitializeUI();
			}


		private void InitializeUI()
			{
			// Called from Load, after the constructor has assigned _infoPathDataSource.
			ShowExisting();
			}

		private void Clear()
			{
			_infoPathDataSource.Path = String.Empty;

			_infoPathDataSource.DisplayingExistingRecord = false;
			}

		private void HandleChanges()
			{
			// Clear drops DisplayingExistingRecord to false before the trimmed path is written.
			Clear();

			_infoPathDataSource.Path = txtConnectionString.Text.Trim();
			}

		/// <summary>
		/// Runs only from Load, so later changes to Path do not refresh the text box.
		/// </summary>
		private void ShowExisting()
			{
			txtConnectionString.Text = _infoPathDataSource.Path;
			}

		private void btnLookup_Click(object sender, EventArgs e)
			{
			OpenFileDialog schemaFileBrowser = new OpenFileDialog();

			// The bar separates the description from the pattern, so the dialog lists only .xsd
			// files.
			schemaFileBrowser.Filter = "Schema File (*.xsd) | *.xsd";

			if (schemaFileBrowser.ShowDialog() == DialogResult.OK)
				{
				// Changed is set only when the dialog is confirmed. Cancelling leaves the data
				// source untouched.
				_infoPathDataSource.Map.IsDirty = true;

				txtConnectionString.Text = schemaFileBrowser.FileName;

				// The text box has no TextChanged handler, so Path must be copied here explicitly.
				_infoPathDataSource.Path = txtConnectionString.Text;
				}

			// Reached after either dialog result, so the dialog is released whether or not a file
			// was chosen.
			schemaFileBrowser.Dispose();
			}

		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		/// <summary>
		/// Places the label, the text box and the 20-pixel button side by side in a 501 by 20
		/// client area; no control uses the binding source.
		/// </summary>
		private void InitializeComponent()
			{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormInfoPathDataSource));
			txtConnectionString = new TextBox();
			btnLookup = new Button();
			tblColumnsBindinSource = new BindingSource(components);
			label1 = new Label();
			((ISupportInitialize)tblColumnsBindinSource).BeginInit();
			SuspendLayout();

			txtConnectionString.BackColor = SystemColors.Window;
			txtConnectionString.Enabled = false;
			txtConnectionString.Location = new Point(132, 0);
			txtConnectionString.Name = "txtConnectionString";
			txtConnectionString.Size = new Size(347, 20);
			txtConnectionString.TabIndex = 1;

			btnLookup.BackColor = Color.Transparent;
			btnLookup.FlatAppearance.BorderColor = Color.FromArgb(150, 150, 150);
			btnLookup.FlatAppearance.MouseOverBackColor = Color.Transparent;
			btnLookup.FlatStyle = FlatStyle.Flat;
			btnLookup.Image = Resources.Field_Lookup;
			btnLookup.Location = new Point(481, 0);
			btnLookup.Name = "btnLookup";
			btnLookup.Size = new Size(20, 20);
			btnLookup.TabIndex = 5;
			btnLookup.TabStop = false;
			btnLookup.UseVisualStyleBackColor = false;
			btnLookup.Click += new EventHandler(btnLookup_Click);

			label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			label1.Location = new Point(2, 2);
			label1.Name = "label1";
			label1.Size = new Size(104, 15);
			label1.TabIndex = 6;
			label1.Text = "XSD File";

			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(501, 20);
			Controls.Add(label1);
			Controls.Add(txtConnectionString);
			Controls.Add(btnLookup);
			FormBorderStyle = FormBorderStyle.None;
			Icon = ((Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormInfoPathDataSource";
			Text = "Datasource";
			Load += new EventHandler(FormInfoPathDataSource_Load);
			((ISupportInitialize)tblColumnsBindinSource).EndInit();
			ResumeLayout(false);
			PerformLayout();
			}
		}
	}
