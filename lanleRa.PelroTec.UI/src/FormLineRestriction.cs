/*
 * Edits and checks the script that decides whether one map line is processed, and writes every
 * edit straight into that line's RestrictionString. The base form calls these overrides.
 * HandleSetupVisual loads the script, or a default, and records it as OriginalScript.
 * HandleScriptChanged then copies each edit into the line, and HandleCancel puts the recorded text
 * back. HandleSetupTree lists the map's calculated columns, and HandleValidate checks the stored
 * text before it is accepted. Both executer factories build the same remote context and differ
 * only in the assembly option they pass.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.RemoteLoader;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace lanleRa.PelroTec.UI
{
  public class FormLineRestriction : FormCalculatedBase
  {
    /// <summary>
    /// Parent node for the calculated columns. It is created in HandleSetupTree.
    /// </summary>
    private TreeListNode _calculatedNode;
    private FormNodeMapping _formNodeMapping;
    /// <summary>
    /// The line being edited. It is changed in place, so edits take effect before any save.
    /// </summary>
    private MapLine _mapLine;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// The name box shows the line description and is read-only, so HandleNameChanged has nothing
    /// to handle.
    /// </summary>
    public FormLineRestriction(MapLine mapLine)
      : base(mapLine.Map, false)
    {
      this.InitializeComponent();
      this._mapLine = mapLine;
      this.txtName.Enabled = false;
      this.txtName.Text = mapLine.Description;
      this.lblName.Text = "Name";
      this.Text = "Line Restriction for " + mapLine.Description;
    }

    public override void AddVariableClick()
    {
    }

    public override void DeleteClick()
    {
    }

    public override void HandleCancel()
    {
      // HandleScriptChanged has already written edits into the line, so cancelling must restore
      // the text captured in HandleSetupVisual.
      this._mapLine.RestrictionString = this.OriginalScript;
    }

    public override bool HandleCheckChanged()
    {
      return true;
    }

    public override void HandleClear()
    {
      // Resets to the script that allows every line. C# gets a trailing semicolon ("return
      // true;"); other languages keep "return true".
      this.txtSyntax.Text = "return true";
      if (this.es.ScriptLanguage == Map.ScriptOptions.CSharp)
        this.txtSyntax.Text += ";";
    }

    public override void HandleClose(FormClosingEventArgs e)
    {
    }

    public override IRemoteInterface HandleCreateFullExecuter()
    {
      // Gathers the global variables and the map context and passes AssemblyOptions.None to get
      // the full executer.
      List<GlobalVariable> globalVariables = SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().ToList<GlobalVariable>();
      var namespaces = this.Namespaces;
      var referencedAssemblies = this.ReferencedAssemblies;
      var connections = this.Connections;
      Map.ScriptOptions scriptOptions = this.es.ScriptLanguage;
      var mapLines = this.MapLines;
      var destinationDefinition = this.es.DestinationDefinition;
      var mapColumns = this.MapColumns;
      var mapTasks = this.MapTasks;
      return RemoteFactory.Create(globalVariables, namespaces, referencedAssemblies, AssemblyOptions.None, null, connections, scriptOptions, mapLines, destinationDefinition, mapColumns, mapTasks);
    }

    public override IRemoteInterface HandleCreateFunctionOnlyExecuter()
    {
      List<GlobalVariable> globalVariables = SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().ToList<GlobalVariable>();
      var namespaces = this.Namespaces;
      var referencedAssemblies = this.ReferencedAssemblies;
      var connections = this.Connections;
      Map.ScriptOptions scriptOptions = this.es.ScriptLanguage;
      var mapLines = this.MapLines;
      var destinationDefinition = this.es.DestinationDefinition;
      var mapColumns = this.MapColumns;
      var mapTasks = this.MapTasks;
      // Same arguments as the full executer except AssemblyOptions.FunctionsOnly.
      return RemoteFactory.Create(globalVariables, namespaces, referencedAssemblies, AssemblyOptions.FunctionsOnly, null, connections, scriptOptions, mapLines, destinationDefinition, mapColumns, mapTasks);
    }

    public override void HandleNameChanged()
    {
    }

    public override bool HandleSave()
    {
      return true;
    }

    public override void HandleScriptChanged()
    {
      // Strips carriage returns so the stored script keeps only line feeds, e.g. "a\r\nb" is
      // stored as "a\nb".
      this._mapLine.RestrictionString = this.txtSyntax.Text.Replace("\r", "");
    }

    public override string HandleSetOriginalScript()
    {
      return this._mapLine.RestrictionString.Replace("\r", "");
    }

    public override void HandleSetupTree()
    {
      this._calculatedNode = this.tlSource.AppendNode(new object[] { "Calculated Fields" }, (TreeListNode) null);
      // The exact-type test skips subclasses of CalculationColumn. Each column is shown with an
      // underscore prefix, so a column named Total appears as "_Total".
      foreach (CalculationColumn calculationColumn in Enumerable.Where<ColumnBase>(this._mapLine.Map.Columns, w => w.GetType() == typeof (CalculationColumn)))
        this.tlSource.AppendNode(new object[] { "_" + calculationColumn.Name }, this._calculatedNode);
    }

    public override void HandleSetupVisual()
    {
      this.txtName.Text = this._mapLine.Description;
      this.txtSyntax.Text = this._mapLine.RestrictionString;
      // An empty script is replaced with the allow-all default and written back, so the line never
      // keeps a blank restriction.
      if (this.txtSyntax.Text == string.Empty)
      {
        this.txtSyntax.Text = "return true";
        if (this._mapLine.Map.ScriptLanguage == Map.ScriptOptions.CSharp)
          this.txtSyntax.Text += ";";
        this._mapLine.RestrictionString = this.txtSyntax.Text;
      }
      // Captured after the default is applied, so cancel restores the default and not an empty
      // string.
      this.OriginalScript = this._mapLine.RestrictionString;
    }

    public override void HandleTreeDoubleClick()
    {
    }

    public override bool HandleValidate(bool isSilent)
    {
      // Checks the stored RestrictionString, not the editor text, so carriage returns are already
      // removed.
      if (this._mapLine.RestrictionString.Trim() == string.Empty)
      {
        MessageHelper.Show(86, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      // A plain case-insensitive text search with no parsing: "return  true" with two spaces
      // fails, while text that only mentions "return false" passes.
      if (!this._mapLine.RestrictionString.ToUpper().Contains("RETURN FALSE") && !this._mapLine.RestrictionString.ToUpper().Contains("RETURN TRUE"))
      {
        MessageHelper.Show(87, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      // Only warns, so validation still returns true. This check reads the editor text, not the
      // stored string.
      if ((this.Map.DataSource is RealTimeDataSourceAssociationBase || this.Map.DataSource is RealTimeDataSourceBase) && (this.txtSyntax.Text.ToLower().Contains("messagebox") || this.txtSyntax.Text.ToLower().Contains("msgbox")))
      {
        MessageHelper.Show(338, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      return true;
    }

    public override bool ShowScriptGlobal()
    {
      return true;
    }

    protected override void Dispose(bool disposing)
    {
      // Disposes designer components only when called from Dispose, not from the finalizer.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(908, 629);
      this.HelpContextKey = 100005;
      this.Name = "FormNodeRestriction";
      this.Text = "Restriction";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
