/*
 * Interfaces through which the QueryBuilder control talks to its visual parts (data source
 * windows, diagram, criteria grid, trees, tabs, splitters, union buttons); the members are the
 * ones the parts implement and the control calls.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Top, Left, Width, Height, Disposing and RectangleToScreen match public members of Control,
    /// so a Control subclass that declares this interface satisfies them with its inherited
    /// members; GetControl hands over the control itself for hosting.
    /// </summary>
    public interface IDataSourceControl
    {
        string Caption { get; set; }
        Color FieldListBackColor { get; set; }
        Font FieldListFont { get; set; }
        bool Disposing { get; }
        int Top { get; set; }
        int Left { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        Control GetControl();
        int SetOptimalHeight();
        Rectangle CalcFieldRect(SQLQualifiedName field, bool withWindowFrame);
        void UpdateCaption();
        void ReloadFieldList(BaseSQLContext sqlContext, MetadataFieldList metadataFields);
        void UpdateChecks(IList checkedFields);
        Rectangle RectangleToScreen(Rectangle r);
    }

    public interface IDiagramPane
    {
        int IsScrolling { get; set; }
        bool FlatBorder { get; set; }
        Control FocusedControl { get; set; }
        Control GetControl();
        Point FindPositionForNewDataSource(IDataSourceControl c);
        void PerformLayout();
    }

    public interface ICriteriaListControl
    {
        int CurrentRow { get; set; }
        int CurrentColumn { get; set; }
        void FillList();
        void UpdateHeaders();
        void SetColumnWidth(int index, int width);
        void SetAutoSizeColumns(bool autoSize);
        Font Font { get; set; }
        void SetCurrentCell(int column, int row);
        void BeforeCriteriaListChanges();
        void AfterCriteriaListChanges();
        Control GetControl();
    }

    /// <summary>
    /// AddMetadataObject is what AddObjectForm calls for each selected object; AddMetadataObjectAt
    /// is the variant that also takes a point.
    /// </summary>
    public interface IMetadataTree
    {
        bool FlatBorder { get; set; }
        Font Font { get; set; }
        bool IsEmpty { get; }
        MetadataContainer MetadataContainer { get; set; }
        void ReloadNodes();
        void ReloadNodes(bool forceReload);
        ImageList ImageList { get; set; }
        Control GetControl();
        DataSource AddMetadataObject(MetadataObject metadataObject);
        DataSource AddMetadataObjectAt(MetadataObject metadataObject, Point point);
        void Clear();
        void AllowEditing(bool allow);
        void BeginUpdate();
        void EndUpdate();
    }

    public interface IQueryTabPage
    {
        SubQuery Query { get; }
        UnionNavBar UnionNavBar { get; }
        string Text { get; set; }
        Control GetControl();
        void PerformLayout();
    }

    /// <summary>
    /// Dock, RightToLeft, RightToLeftLayout and SelectedIndex have the same names and types as
    /// TabControl's, so a TabControl subclass can satisfy them by inheritance, while SelectedTab
    /// works with IQueryTabPage rather than TabPage.
    /// </summary>
    public interface ICustomTabControl
    {
        IQueryTabPage SelectedTab { get; set; }
        TabAppearance TabsAppearance { get; set; }
        int SelectedIndex { get; set; }
        DockStyle Dock { get; set; }
        RightToLeft RightToLeft { get; set; }
        bool RightToLeftLayout { get; set; }
        Control GetControl();
        void OnSelectedTabChanged();
        void AddPage(IQueryTabPage page);
    }

    public interface IQueryStructureTree
    {
        bool FlatBorder { get; set; }
        Font Font { get; set; }
        ImageList ImageList { get; set; }
        Control GetControl();
        void UpdateTreePosition(ControlOwner ownerObject);
        void UpdateTree();
    }

    /// <summary>
    /// Visible, Left and Dock match Control's properties, so any Control subclass provides them by
    /// inheritance.
    /// </summary>
    public interface ICustomSplitter
    {
        bool Visible { get; set; }
        int Left { get; set; }
        DockStyle Dock { get; set; }
        Control GetControl();
    }

    /// <summary>
    /// Both events use the plain EventHandler signature; SuspendLayout and ResumeLayout match
    /// Control's methods of the same names.
    /// </summary>
    public interface ICustomSplitContainer
    {
        event System.EventHandler ForwardedMouseUp;
        event System.EventHandler ForwardedSplitterMoved;
        Control GetControl();
        void AddBottomPanelControl(Control c);
        void AddTopPanelControl(Control c);
        int GetSplitterPosition();
        void SetBottomPanelVisible(bool visible);
        void SetSplitterPosition(int position);
        void SuspendLayout();
        void ResumeLayout();
    }

    /// <summary>
    /// Each button exposes the UnionSubQuery it stands for as a read-only property, next to a
    /// settable Checked state.
    /// </summary>
    public interface IUnionButton
    {
        bool Checked { get; set; }
        UnionSubQuery UnionSubQuery { get; }
        Control GetControl();
        void ReAlign();
    }
}

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>The dialog the control opens to add objects from the metadata container.</summary>
    public interface IAddObjectForm
    {
        /// <summary>
        /// AddObjectForm declares no ShowDialog of its own; the parameterless ShowDialog it
        /// inherits from Form satisfies this member.
        /// </summary>
        DialogResult ShowDialog();
        Form GetForm();
        /// <summary>
        /// Its parameters match System.EventHandler, so the method can be subscribed directly to an
        /// event of that type.
        /// </summary>
        void OptionsUpdatedEventHandler(object sender, System.EventArgs e);
    }

    /// <summary>A grid editing control that carries an extra button.</summary>
    public interface IEditingControlWithAdditionalButton
    {
        /// <summary>
        /// The property is named after its type, which C# allows; it exposes the extra button
        /// itself.
        /// </summary>
        Button Button { get; }
    }
}
