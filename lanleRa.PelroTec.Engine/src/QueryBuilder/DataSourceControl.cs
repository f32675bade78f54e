/*
 * Shows one data source as a child tool window on the query diagram, listing its fields in a
 * checkable list and sizing, snapping and clamping itself inside the diagram pane. ReloadFieldList
 * fills the list from metadata, UpdateChecks sets its checks, and CalcFieldRect maps a field's
 * item back to window coordinates. Moves and size changes make the parent lay out again and
 * repaint the pane. Caption clicks focus the window, edit the data source or open its menu.
 * Closing disposes the data source inside a query update unless a deleting handler cancels it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraEditors;

using System.Windows.Forms;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
  /// <summary>
  /// <para>Represents a data source window on the query diagram.</para>
  /// </summary>
  public sealed class DataSourceControl : XtraForm, IDataSourceControl {
    private DataSource _dataSource;
    private IDiagramPane _diagramPane;
    private readonly DataSourceFieldList _fieldList;
    /// <summary>
    /// Set when disposal starts, so the sizing, rectangle and reload methods return early instead
    /// of touching a list being torn down.
    /// </summary>
    private bool _isDisposing;

    internal IDiagramPane DiagramPane { 
      get { return _diagramPane; } 
      set { _diagramPane = value; } 
    }

    /// <summary>
    /// <para>Gets the field list contained in this data source.</para>
    /// </summary>
    public DataSourceFieldList FieldList {
      get { return _fieldList; }
    }

    /// <summary>
    /// <para>Gets the data source represented by this control.</para>
    /// </summary>
    public DataSource DataSource {
      get { return _dataSource; }
      set { _dataSource = value; }  
    }

    string IDataSourceControl.Caption {
      get {
        return Text;
      }
      set {
        Text = value;
      }
    }

    Color IDataSourceControl.FieldListBackColor {
      get {
        return _fieldList.BackColor;
      }
      set {
        _fieldList.BackColor = value;
      }
    }

    Font IDataSourceControl.FieldListFont {
      get {
        return _fieldList.Font;
      }
      set {
        _fieldList.Font = value;
      }
    }

    public DataSourceControl(DataSource owner, IDiagramPane diagramPane) {
      _dataSource = owner;
      _diagramPane = diagramPane;

      // The DataSource property reads _dataSource, so _dataSource must be assigned first; the
      // builder's field-list options configure the list.
      _fieldList = new DataSourceFieldList(this, DataSource.QueryBuilder.FieldListOptions);
      Controls.Add(_fieldList);
      FormBorderStyle = FormBorderStyle.SizableToolWindow;
      MinimumSize = new Size(20, 20);
      Name = "DataSourceControl";
      // Not top-level, so the form can sit inside the diagram pane as a child control.
      TopLevel = false;
      ClientSize = new Size(_dataSource.QueryBuilder.DefaultDiagramObjectWidth, ClientSize.Height);

      // Replaces the 20x20 minimum set above with one that fits the frame, the tool-window caption
      // and one list item.
      UpdateMinHeight();
    }

    Control IDataSourceControl.GetControl() {
      return this;
    }

    protected override void Dispose(bool disposing) {
      _isDisposing = true;
      base.Dispose(disposing);
    }

    protected override void OnCreateControl() {
      base.OnCreateControl();
      BringToFront();
    }

    private void UpdateMinHeight() {
      // Example: frame height 4, caption 16 and item height 15 give a minimum height of 36, with
      // width 64.
      MinimumSize = new Size(64, SystemInformation.FrameBorderSize.Height +
                                 SystemInformation.ToolWindowCaptionHeight +
                                 _fieldList.ItemHeight + 1);
    }

    int IDataSourceControl.SetOptimalHeight() {
      if (_isDisposing || _dataSource.QueryBuilder.IsDisposing)
        return 0;        
      int optimalHeight;
      try {
        // Any failure while reading the list counts as height 0.
        optimalHeight = _fieldList.ItemHeight * _fieldList.Items.Count;
      }catch {
        optimalHeight = 0;
      }
      // A MaxDiagramObjectHeight of -1 means no cap. Example: 20 items of height 15 give 300, and
      // a cap of 200 limits the client area to 200.
      if (_dataSource.QueryBuilder.MaxDiagramObjectHeight == -1) {
        ClientSize = new Size(ClientSize.Width, optimalHeight);
      } else {
        if (optimalHeight < _dataSource.QueryBuilder.MaxDiagramObjectHeight)
          ClientSize = new Size(ClientSize.Width, optimalHeight);
        else
          ClientSize = new Size(ClientSize.Width, _dataSource.QueryBuilder.MaxDiagramObjectHeight);
      }
      // Returns the full window height, frame and caption included, not the client height just
      // set.
      return Height;
    }

    Rectangle IDataSourceControl.CalcFieldRect(SQLQualifiedName field, bool withWindowFrame) {
      if (_isDisposing || _dataSource.QueryBuilder.IsDisposing)
        return new Rectangle(0, 0, 0, 0);
      Rectangle rect;
      int ind = -1;
      // Matches by qualified name through the SQL context or, for a single-part identifier, by
      // alternate name ignoring case; the asterisk item holds no field and is skipped.
      if (field != null)
        for (int i = 0; i < _fieldList.Items.Count; i++) {
          MetadataField metaDataField = (MetadataField)((TextAndObject)(_fieldList.Items[i])).obj;
          if (metaDataField != null && (_dataSource.SQLContext.IsQualifiedNamesEqual(field, metaDataField.Name) ||
                (field.Count == 1 && !String.IsNullOrEmpty(metaDataField.AltName) && field[0] is AstTokenIdentifier && 
                (field[0] as AstTokenIdentifier).Token.ToUpper() == metaDataField.AltName.ToUpper()))) {
                ind = i; break;
            }
        }
      if (ind != -1) {
        // The item rectangle is widened to the whole list width, its top and bottom are clamped
        // between 0 and the list's bottom, and it is then converted from list coordinates to
        // window client coordinates.
        LTRBRectangle itemRect = new LTRBRectangle(_fieldList.GetItemRectangle(ind));
        itemRect.Left = _fieldList.Left;
        itemRect.Right = itemRect.Left + _fieldList.Width;
        if (itemRect.Top < 0) itemRect.Top = 0;
        if (itemRect.Bottom < 0) itemRect.Bottom = 0;
        if (itemRect.Bottom > _fieldList.Top + _fieldList.Height) itemRect.Bottom = _fieldList.Top + _fieldList.Height;
        if (itemRect.Top > _fieldList.Top + _fieldList.Height) itemRect.Top = _fieldList.Top + _fieldList.Height;
        rect = Rectangle.FromLTRB(itemRect.Left, itemRect.Top, itemRect.Right, itemRect.Bottom);
        rect = _fieldList.RectangleToScreen(rect);
        rect = RectangleToClient(rect);
      } else {
          // With no match, the caption strip above the client area is returned.
          rect = Rectangle.FromLTRB(0, -SystemInformation.ToolWindowCaptionHeight, ClientSize.Width, 0);
      }
      if (withWindowFrame) {
        // Example: rect width 100 in a window 110 wide moves X left by 5 and sets the width to
        // 110.
        rect.X -= (Width - rect.Width)/2;
        rect.Width = Width;
      }
      return rect;
    }

    void IDataSourceControl.UpdateCaption() {
      Text = _dataSource.Caption;
    }

    protected override void OnMove(EventArgs e) {
      Point newLocation = new Point(Location.X, Location.Y);
      // IsScrolling counts moves caused by pane scrolling; each such move uses up one count and
      // skips snapping.
      if (this.DiagramPane.IsScrolling > 0)
        this.DiagramPane.IsScrolling--;
      else
        if (_dataSource != null && _dataSource.QueryBuilder.SnapDiagramObjects) {
          if (!_dataSource.QueryBuilder.SnapSize.IsEmpty) {
            // Example: X 107 with snap width 10 gives remainder 7 and snaps to 100; a zero snap
            // dimension uses 1, so that axis stays unchanged.
            int moduleX = Location.X % (_dataSource.QueryBuilder.SnapSize.Width == 0 ? 1 : _dataSource.QueryBuilder.SnapSize.Width);
            int moduleY = Location.Y % (_dataSource.QueryBuilder.SnapSize.Height == 0 ? 1 : _dataSource.QueryBuilder.SnapSize.Height);
            newLocation = new Point(Location.X - moduleX, Location.Y - moduleY);
          }
        }
      if (this.DiagramPane != null) {
        // Keeps the window from starting left of or above the pane's display rectangle.
        if (newLocation.X < this.DiagramPane.GetControl().DisplayRectangle.Left)
          newLocation.X = this.DiagramPane.GetControl().DisplayRectangle.Left;
        if (newLocation.Y < this.DiagramPane.GetControl().DisplayRectangle.Top)
          newLocation.Y = this.DiagramPane.GetControl().DisplayRectangle.Top;
      }
      // Setting Location only when it differs avoids re-entering OnMove with the same position.
      if (Location != newLocation)
        Location = newLocation;
      base.OnMove(e);
    }

    protected override void OnSizeChanged(EventArgs e) {
      RequestAlign();
      if (this.DiagramPane != null )
        this.DiagramPane.GetControl().Invalidate();
      base.OnSizeChanged(e);
    }

    protected override void OnLocationChanged(EventArgs e) {
      RequestAlign();
      if (this.DiagramPane != null)
        this.DiagramPane.GetControl().Invalidate();
      base.OnLocationChanged(e);
    }

    public void RequestAlign() {
      // Layout is requested only once the parent's handle exists.
      if (Parent != null && Parent.IsHandleCreated)
        Parent.PerformLayout();
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
      QueryBuilder queryBuilder = _dataSource.QueryBuilder;
      bool Cancel = false;
      // Handlers may veto; on cancel the window stays open and the data source is kept.
      queryBuilder.OnDiagramObjectDeleting(_dataSource.Query, _dataSource, ref Cancel);
      if (Cancel) {
        e.Cancel = true;
        return;
      }
      // Moves focus to the pane so it does not stay on the closing window, and clears the pane's
      // reference to this window.
      if (this.ContainsFocus)
        this.DiagramPane.GetControl().Focus();
      if (DiagramPane.FocusedControl == (IDataSourceControl)this)
        DiagramPane.FocusedControl = null;
      // EndUpdate runs in finally, so the query leaves update mode even if disposal throws.
      queryBuilder.Query.BeginUpdate();
      try {
        _dataSource.Dispose();
        _dataSource = null;
      } finally{
        queryBuilder.Query.EndUpdate();
      }
      base.OnClosing(e);
    }

    private string GetFieldNameStr(MetadataField field) {
      // The alternate name is shown only when the builder enables alternate names and the field
      // has one; otherwise the unquoted name is shown.
      if (!String.IsNullOrEmpty(field.AltName) && _dataSource.QueryBuilder.UseAltNames)
        return field.AltName;
      return field.NameStrNotQuoted;
    }

    void IDataSourceControl.ReloadFieldList(BaseSQLContext sqlContext, MetadataFieldList metadataFields) {
      if (_isDisposing || _dataSource.QueryBuilder.IsDisposing)
        return;
      FieldList.BeginUpdate();
      try {
        FieldList.Items.Clear();
        // The asterisk row comes first and holds no field object, and only when options allow it
        // and the syntax supports selecting all fields; field rows follow in metadata order.
        if (!DataSource.QueryBuilder.FieldListOptions.HideAsteriskItem && sqlContext.SyntaxProvider.IsSupportAllTableFieldsSelection())
          FieldList.Items.Add(new TextAndObject("*", null));
        for (int i = 0; i < metadataFields.Count; i++)
          FieldList.Items.Add(
            new TextAndObject(
            GetFieldNameStr(metadataFields[i]),
            metadataFields[i]));
      } finally {
        FieldList.EndUpdate();
      }
      RequestAlign();
    }
    
    void IDataSourceControl.UpdateChecks(IList checkedFields) {
      // Each item is checked exactly when its object is in checkedFields.
      for (int i = 0; i < FieldList.Items.Count; i++)
        FieldList.SetItemChecked(i, checkedFields.IndexOf(((TextAndObject)FieldList.Items[i]).obj) != -1);
    }

		protected override void WndProc(ref Message m) {
      const int WM_NCLBUTTONDOWN = 0x00A1;
      const int WM_NCLBUTTONDBLCLK = 0x00A3;
      const int WM_NCRBUTTONDOWN = 0x00A5;
			switch (m.Msg) {
				// Caption press focuses the field list, raises the window and marks it as the
				// pane's focused control, then passes on to the base.
				case WM_NCLBUTTONDOWN:
					_fieldList.Select();
					_fieldList.Focus();
					BringToFront();
					DiagramPane.FocusedControl = this;
					DiagramPane.GetControl().Invalidate();
					break;
				// Caption double-click makes a subquery source the active subquery and opens
				// properties for any other source, then returns without calling the base.
				case WM_NCLBUTTONDBLCLK:
					if (_dataSource is DataSourceQuery) {
						_dataSource.QueryBuilder.ActiveSubQuery = ((DataSourceQuery)_dataSource).Query;
					} else _dataSource.EditProps();
					return;
				case WM_NCRBUTTONDOWN:
					// Caption right-click shows the popup menu at the cursor, in window client
					// coordinates.
					_dataSource.GetPopupMenu();
					_dataSource.QueryBuilder.PopupMenuPopup(this, _dataSource, this.PointToClient(Cursor.Position));
					break;
			}
      base.WndProc(ref m);
    }

    #region IDataSourceControl Members

    bool IDataSourceControl.Disposing {
      get { return Disposing; }
    }

    int IDataSourceControl.Top {
      get {
        return Top;
      }
      set {
        Top = value;
      }
    }

    int IDataSourceControl.Left {
      get {
        return Left;
      }
      set {
        Left = value;
      }
    }

    int IDataSourceControl.Width {
      get {
        return Width;
      }
      set {
        Width = value;
      }
    }

    int IDataSourceControl.Height {
      get {
        return Height;
      }
      set {
        Height = value;
      }
    }

    Rectangle IDataSourceControl.RectangleToScreen(Rectangle r) {
      return this.RectangleToScreen(r);
    }
    #endregion
  }
}
