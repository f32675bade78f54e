/*
 * Edits the file path of a caller-supplied XmlDataSource in a borderless one-row form. On load the
 * source's current Path fills the text box. After that, typing or picking a file in the browse
 * dialog writes the path back to the same object, and text edits also mark its Map dirty.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Data.Common;

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Connectors.Generic.Properties;

#endregion // Using Directives

namespace lanleRa.PelroTec.Connectors.Generic
	{
	public class FormXmlDataSource : PelroTecXtraForm
		{
		private IContainer components;
		private Label label1;
		private TextBox txtFilePath;
		private Button btnFile;

		/// <summary>
		/// Every path edit made in this form is written into this object's Path.
		/// </summary>
		private XmlDataSource _xmlDataSource;

		public FormXmlDataSource(XmlDataSource xmlDataSource, bool creatingNew)
			{
			InitializeComponent();

			_xmlDataSource = xmlDataSource;
			}

		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		private void InitializeComponent()
			{
			label1 = new Label();
			txtFilePath = new TextBox();
			btnFile = new Button();
			SuspendLayout();

			label1.Location = new Point(3, 4);
			label1.Name = "label1";
			label1.Size = new Size(85, 13);
			label1.TabIndex = 0;
			label1.Text = "XML File Path";

			txtFilePath.BackColor = SystemColors.Window;
			txtFilePath.Location = new Point(102, 0);
			txtFilePath.Name = "txtFilePath";
			txtFilePath.Size = new Size(376, 20);
			txtFilePath.TabIndex = 1;
			txtFilePath.TextChanged += new EventHandler(txtFilePath_TextChanged);

			btnFile.BackColor = Color.Transparent;
			btnFile.FlatAppearance.BorderColor = Color.FromArgb(150, 150, 150);
			btnFile.FlatAppearance.MouseDownBackColor = Color.Transparent;
			btnFile.FlatAppearance.MouseOverBackColor = Color.Transparent;
			btnFile.FlatStyle = FlatStyle.Flat;
			btnFile.Image = Resources.FileBrowse;
			btnFile.Location = new Point(480, 0);
			btnFile.Name = "btnFile";
			btnFile.Size = new Size(20, 20);
			btnFile.TabIndex = 2;
			btnFile.TabStop = false;
			btnFile.UseVisualStyleBackColor = false;
			btnFile.Click += new EventHandler(btnFile_Click);

			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(501, 21);
			Controls.Add(btnFile);
			Controls.Add(txtFilePath);
			Controls.Add(label1);
			FormBorderStyle = FormBorderStyle.None;
			Name = "FormXmlDataSource";
			Text = "FormDatasourceXml";
			Load += new EventHandler(FormDataSourceXml_Load);
			ResumeLayout(false);
			PerformLayout();
			}

		private void FormDataSourceXml_Load(object sender, EventArgs e)
			{
			InitializeUI();
			}

		private void InitializeUI()
			{
			ShowExisting();
			}

		private void Clear()
			{
			_xmlDataSource.Path = String.Empty;

			_xmlDataSource.DisplayingExistingRecord = false;
			}

		/// <summary>
		/// Resets Path and DisplayingExistingRecord before storing the trimmed text, so the source
		/// no longer counts as showing an existing record.
		/// </summary>
		private void HandleChanges()
			{
			Clear();

			_xmlDataSource.Path = txtFilePath.Text.Trim();
			}

		private void ShowExisting()
			{
			txtFilePath.Text = _xmlDataSource.Path;
			}

		private void btnFile_Click(object sender, EventArgs e)
			{
			OpenFileDialog fileBrowser = new OpenFileDialog();
			fileBrowser.Filter = "xml files (*.xml)|*.xml";
			// Lets the user name a file that does not exist yet, as long as its folder does.
			fileBrowser.CheckFileExists = false;
			fileBrowser.CheckPathExists = true;
			fileBrowser.Title = "Select a xml file.";
			if (fileBrowser.ShowDialog() == DialogResult.OK)
				{
				txtFilePath.Text = fileBrowser.FileName;
				_xmlDataSource.Path = txtFilePath.Text;
				}
			fileBrowser.Dispose();
			}

		private void txtFilePath_TextChanged(object sender, EventArgs e)
			{
			// Any text change flags the map as dirty, even one that leaves the text equal to Path.
			_xmlDataSource.Map.IsDirty = true;
			if (!(txtFilePath.Text == _xmlDataSource.Path))
				{
				_xmlDataSource.Path = txtFilePath.Text;
				}
			}
		}
	}
