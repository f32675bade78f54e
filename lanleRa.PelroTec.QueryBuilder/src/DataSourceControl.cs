/*
 * Shows one query data source as a small tool-window form inside a DiagramPane, listing its fields
 * in a checked list. DataSourceControl sizes the form from the list's item count and the
 * QueryBuilder's height limit, snaps and clamps its position, and finds a field's rectangle in its
 * own client coordinates. It also turns caption clicks into focus changes, property editing and
 * the popup menu. DataSourceFieldList turns clicks on an item's check box into criteria changes in
 * the query, and drags between two lists of the same pane into Query.AddLink calls. The two
 * classes point to each other: the constructor gives the list its DataSourceControl, and the
 * list's handlers rely on it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// List item that pairs display text with a MetadataField; obj is null for the "*" entry that
    /// stands for all of the table's fields.
    /// </summary>
    internal struct TextAndObject
    {
        public string text;
        public Object obj;

        public TextAndObject(string _text, Object _obj)
        {
            this.text = _text;
            this.obj = _obj;
        }

        /// <summary>
        /// CheckedListBox displays items through ToString, so this text is what each row shows.
        /// </summary>
        public override string ToString()
        {
            return this.text;
        }
    }

    public class DataSourceControl : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by the constructor and set to null in OnClosing, right after the data source is
        /// disposed.
        /// </summary>
        internal DataSource fDataSource;
        private lanleRa.PelroTec.QueryBuilder.DiagramPane fDiagramPane;

        DataSourceFieldList fFieldList;
        /// <summary>
        /// Set when Dispose starts; SetOptimalHeight, CalcFieldRect and ReloadFieldList check it
        /// and return early during teardown.
        /// </summary>
        private bool fIsDisposing = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        internal lanleRa.PelroTec.QueryBuilder.DiagramPane DiagramPane
        {
            get { return this.fDiagramPane; }
            set { this.fDiagramPane = value; }
        }

        internal DataSourceFieldList FieldList
        {
            get { return this.fFieldList; }
        }

        /// <summary>
        /// InitializeComponent must run first because it creates fFieldList, which the next lines
        /// configure. TopLevel is false so the form can be placed as a child of the diagram pane.
        /// The width comes from DefaultDiagramObjectWidth and the designer height is kept.
        /// </summary>
        public DataSourceControl(DataSource AOwner)
        {
            this.InitializeComponent();

            this.TopLevel = false;
            this.fDataSource = AOwner;
            this.fFieldList.DataSourceControl = this;
            this.fFieldList.Sorted = fDataSource.QueryBuilder.SortDiagramObjectFields;
            this.ClientSize = new System.Drawing.Size(fDataSource.QueryBuilder.DefaultDiagramObjectWidth, this.ClientSize.Height);

            this.UpdateMinHeight();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.fIsDisposing = true;
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fFieldList = new DataSourceFieldList();
            this.SuspendLayout();
            // 
            // fFieldList
            // 
            this.fFieldList.AllowDrop = true;
            this.fFieldList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fFieldList.DataSourceControl = null;
            this.fFieldList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fFieldList.IntegralHeight = false;
            this.fFieldList.Location = new System.Drawing.Point(0, 0);
            this.fFieldList.Name = "fFieldList";
            this.fFieldList.Size = new System.Drawing.Size(128, 148);
            this.fFieldList.TabIndex = 0;
            this.fFieldList.ThreeDCheckBoxes = true;
            // 
            // DataSourceControl
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(128, 148);
            this.Controls.Add(this.fFieldList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(64, 0);
            this.Name = "DataSourceControl";
            this.Text = "DataSourceControl";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The minimum height is the frame border plus the caption plus one list row plus 1, so a
        /// resized window still shows at least one field; the minimum width stays 64.
        /// </summary>
        protected void UpdateMinHeight()
        {
            this.MinimumSize = new System.Drawing.Size(64, SystemInformation.FrameBorderSize.Height +
                SystemInformation.ToolWindowCaptionHeight +
                fFieldList.ItemHeight + 1);
        }

        /// <summary>
        /// Returns the form's Height before resizing, or 0 when disposing. The new client height is
        /// ItemHeight times the item count, capped by MaxDiagramObjectHeight unless that is -1.
        /// Example: 13-pixel rows and 20 items give 260; with a cap of 200 the client height
        /// becomes 200. An empty list asks for height 0, but the MinimumSize set by UpdateMinHeight
        /// still limits the form.
        /// </summary>
        public int SetOptimalHeight()
        {
            if (this.fIsDisposing || fDataSource.QueryBuilder.IsDisposing)
                return 0;

            int fldheight, result;
            try
            {
                // If reading the list fails, height 0 is used instead of letting the exception
                // escape.
                fldheight = fFieldList.ItemHeight * fFieldList.Items.Count;
            }
            catch
            {
                fldheight = 0;
            }
            result = this.Height;
            if (fDataSource.QueryBuilder.MaxDiagramObjectHeight == -1)
                this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, fldheight);
            else
            {
                if (fldheight < fDataSource.QueryBuilder.MaxDiagramObjectHeight)
                    this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, fldheight);
                else
                    this.ClientSize = new System.Drawing.Size(this.ClientSize.Width,
                        fDataSource.QueryBuilder.MaxDiagramObjectHeight);
            }
            return result;
        }

        /// <summary>
        /// Same resize as SetOptimalHeight, with the old height discarded.
        /// </summary>
        public void TuneSize()
        {
            SetOptimalHeight();
        }

        /// <summary>
        /// Returns where the named field sits, in this form's client coordinates. A field matches
        /// if the SQL context finds the qualified names equal, or if AField is a single identifier
        /// equal to the field's AltName, ignoring case. With no match, or a null AField, the result
        /// covers the caption strip, from minus the caption height to 0, across the full client
        /// width.
        /// </summary>
        public Rectangle CalcFieldRect(SQLQualifiedName AField, bool WithWindowFrame)
        {
            int fieldindex;
            Rectangle result;

            if (this.fIsDisposing || fDataSource.QueryBuilder.IsDisposing)
                return new Rectangle(0, 0, 0, 0);

            fieldindex = -1;

            if (AField != null)
            {
                for (int i = 0; i < fFieldList.Items.Count; i++)
                {
                    // The "*" entry carries a null field and is skipped by the null check below.
                    MetadataField field = (MetadataField)((TextAndObject)fFieldList.Items[i]).obj;
                    if (field != null)
                    {
                        if (fDataSource.SQLContext.IsQualifiedNamesEqual(AField, field.Name) ||
                            (AField.Count == 1 && 
                             !String.IsNullOrEmpty(field.AltName) && 
                             AField[0] is AstTokenIdentifier && 
                             AField[0].Token.ToUpper() == field.AltName.ToUpper()))
                        {
                            fieldindex = i;
                            break;
                        }
                    }
                }
            }
            if (fieldindex != -1)
            {
                // The rectangle is widened to the whole list width, whatever the item's own width.
                LTRBRectangle rect = new LTRBRectangle(fFieldList.GetItemRectangle(fieldindex));
                rect.Left = fFieldList.Left;
                rect.Right = rect.Left + fFieldList.Width;
                // Top and Bottom are clamped into the list's visible range, so a field scrolled
                // out of view shrinks to a line at the list's top or bottom edge.
                if (rect.Top < 0)
                    rect.Top = 0;
                if (rect.Bottom < 0)
                    rect.Bottom = 0;
                if (rect.Bottom > fFieldList.Top + fFieldList.Height)
                    rect.Bottom = fFieldList.Top + fFieldList.Height;
                if (rect.Top > fFieldList.Top + fFieldList.Height)
                    rect.Top = fFieldList.Top + fFieldList.Height;
                result = Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
                // Converting through screen coordinates moves the rectangle from list coordinates
                // to form client coordinates.
                result = fFieldList.RectangleToScreen(result);
                result = this.RectangleToClient(result);
            }
            else
                result = Rectangle.FromLTRB(0, -SystemInformation.ToolWindowCaptionHeight, ClientSize.Width, 0);
            // Widens the rectangle by one border width on each side. Example: border 4 and a width
            // of 128 give X minus 4 and width 136.
            if (WithWindowFrame)
            {
                result.X -= SystemInformation.FrameBorderSize.Width;
                result.Width += SystemInformation.FrameBorderSize.Width * 2;
            }
            return result;
        }

        /// <summary>
        /// Uses the frame-widened form.
        /// </summary>
        public Rectangle CalcFieldRect(SQLQualifiedName AField)
        {
            return this.CalcFieldRect(AField, true);
        }

        /// <summary>
        /// Sets the caption from the data source's Caption.
        /// </summary>
        public void RepaintNonClientArea()
        {
            Text = fDataSource.Caption;
        }

        /// <summary>
        /// A positive DiagramPane.fDoNotSnap skips snapping for this move and is decremented by
        /// one. Otherwise, when snapping is on, the position is rounded down to the grid. The
        /// result is then kept no further left or up than the pane's DisplayRectangle.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            Point newlocation = new Point(Location.X, Location.Y);

            if (DiagramPane.fDoNotSnap > 0)
                DiagramPane.fDoNotSnap--;
            else
            {
                if (fDataSource != null && fDataSource.QueryBuilder.SnapDiagramObjects)
                {
                    Size snapsizenonul = fDataSource.QueryBuilder.SnapSize;
                    // Size.IsEmpty is true only when both sides are zero, so a single zero side is
                    // replaced by 1 below to avoid dividing by zero.
                    if (!snapsizenonul.IsEmpty)
                    {
                        Point p = Location;
                        // The remainder is subtracted from each coordinate. Example: a 10x10 grid
                        // moves (23, 47) to (20, 40).
                        var x = p.X % (fDataSource.QueryBuilder.SnapSize.Width == 0 ? 1 : fDataSource.QueryBuilder.SnapSize.Width);
                        {
                            Point p1 = Location;
                            var y = p1.Y % (fDataSource.QueryBuilder.SnapSize.Height == 0 ? 1 : fDataSource.QueryBuilder.SnapSize.Height);
                            {
                                Point p2 = Location;
                                newlocation = new Point(p2.X - x, Location.Y - y);
                            }
                        }
                    }
                }
            }

            if (DiagramPane != null)
            {
                if (newlocation.X < DiagramPane.DisplayRectangle.Left)
                {
                    Rectangle r = DiagramPane.DisplayRectangle;
                    newlocation.X = r.Left;
                }
                if (newlocation.Y < DiagramPane.DisplayRectangle.Top)
                    newlocation.Y = DiagramPane.DisplayRectangle.Top;
            }

            // Location is set only when it changes. Setting it raises another move, and on that
            // pass the position is already aligned.
            if (Location != newlocation)
                Location = newlocation;
            base.OnMove(e);
        }

        /// <summary>
        /// Any resize or move asks the parent to lay out again and repaints the whole pane.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            RequestAlign();
            if (DiagramPane != null)
                DiagramPane.Invalidate();
            base.OnSizeChanged(e);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            RequestAlign();
            if (DiagramPane != null)
                DiagramPane.Invalidate();
            base.OnLocationChanged(e);
        }

        /// <summary>
        /// Without a parent this does nothing.
        /// </summary>
        public void RequestAlign()
        {
            if (Parent != null)
                Parent.PerformLayout();
        }

        /// <summary>
        /// Focus goes back to the pane first, and the pane stops pointing at this form, before the
        /// data source goes away.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            QueryBuilder qb;

            if (this.ContainsFocus)
                DiagramPane.Focus();

            if (DiagramPane.FocusedControl == this)
                DiagramPane.FocusedControl = null;

            qb = fDataSource.QueryBuilder;
            // The data source is disposed between BeginUpdate and EndUpdate. The finally block
            // ends the update even if Dispose throws.
            qb.Query.BeginUpdate();
            try
            {
                fDataSource.Dispose();
                fDataSource = null;
            }
            finally
            {
                qb.Query.EndUpdate();
            }
            base.OnClosing(e);
        }
        
        /// <summary>
        /// Uses AltName when it is set and UseAltNames is on; otherwise the qualified name without
        /// quotes.
        /// </summary>
        private string GetFieldNameStr(MetadataField AField)
        {
            if (!String.IsNullOrEmpty(AField.AltName) && fDataSource.QueryBuilder.UseAltNames)
                return AField.AltName;

            return AField.Name.QualifiedNameWithoutQuotes;
        }

        /// <summary>
        /// Reloads the list of fields.
        /// </summary>
        /// <param name="ASQLContext">The SQLContext</param>
        /// <param name="AFieldList">The FieldList</param>
        public void ReloadFieldList(BaseSQLContext ASQLContext, MetadataFieldList AFieldList)
        {
            // Rebuilds the list; does nothing during teardown.
            if (this.fIsDisposing || fDataSource.QueryBuilder.IsDisposing)
                return;

            FieldList.BeginUpdate();

            try
            {
                FieldList.Items.Clear();
                // When the syntax provider supports selecting all fields, "*" is item 0. The
                // mouse, drag and key handlers in DataSourceFieldList rely on this position.
                if (ASQLContext.SyntaxProvider.IsSupportAllTableFieldsSelection())
                    FieldList.Items.Add(new TextAndObject("*", null));

                for (int i = 0; i < AFieldList.Count; i++)
                {
                    FieldList.Items.Add(new TextAndObject(this.GetFieldNameStr(AFieldList[i]), AFieldList[i]));
                }
            }
            finally
            {
                FieldList.EndUpdate();
            }
            RequestAlign();
        }

        /// <summary>
        /// Checks each item whose field is in ACheckedFields and unchecks the rest. The "*" item
        /// carries null, so it is checked only if the list holds a null entry.
        /// </summary>
        internal void UpdateChecksOnFields(ArrayList ACheckedFields)
        {
            for (int i = 0; i < FieldList.Items.Count; i++)
            {
                FieldList.SetItemChecked(i, !(ACheckedFields.IndexOf(((TextAndObject)FieldList.Items[i]).obj as MetadataField) == -1));
            }
        }

        /// <summary>
        /// A non-client left press selects and focuses the field list, raises the form and marks it
        /// focused, then goes to base so caption dragging still works. A double-click opens the
        /// data source properties and returns without base, so the default double-click handling is
        /// skipped. Releasing the right button shows the popup menu at the cursor.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == (int)Win32.WinMsgs.WM_NCLBUTTONDOWN)
            {
                fFieldList.Select();
                fFieldList.Focus();
                BringToFront();
                DiagramPane.FocusedControl = this;
                DiagramPane.Invalidate();
            }
            else if (m.Msg == (int)Win32.WinMsgs.WM_NCLBUTTONDBLCLK)
            {
                fDataSource.EditProps(FormStartPosition.CenterParent);
                return;
            }
            else if (m.Msg == (int)Win32.WinMsgs.WM_NCRBUTTONUP)
            {
                fDataSource.GetPopupMenu();
                fDataSource.QueryBuilder.PopupMenuPopup(this, fDataSource, PointToClient(System.Windows.Forms.Control.MousePosition));
            }
            base.WndProc(ref m);
        }


    }

    /// <summary>
    /// The constructor turns off standard clicks and sets UserMouse, so mouse input is handled by
    /// the overrides below.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal class DataSourceFieldList : System.Windows.Forms.CheckedListBox
    {
        DataSourceControl fDataSourceControl;

        public DataSourceControl DataSourceControl
        {
            get { return this.fDataSourceControl; }
            set { this.fDataSourceControl = value; }
        }

        public DataSourceFieldList()
            : base()
        {
            this.TabStop = true;
            this.SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false);
            this.SetStyle(ControlStyles.UserMouse, true);
            this.UpdateStyles();
        }

        /// <summary>
        /// Items are cleared before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Items.Clear();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wheel scrolling moves the rows, so the form asks for a new layout and repaints the pane,
        /// like WM_VSCROLL below.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (this.DataSourceControl != null)
            {
                this.DataSourceControl.RequestAlign();
                if (this.DataSourceControl.DiagramPane != null)
                    this.DataSourceControl.DiagramPane.Invalidate();
            }
            base.OnMouseWheel(e);

        }

        /// <summary>
        /// Gaining focus makes the owning form the pane's focused control; this needs
        /// DataSourceControl to be set.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            DataSourceControl.DiagramPane.FocusedControl = DataSourceControl;

            base.OnGotFocus(e);
        }

        /// <summary>
        /// Only a DataSourceFieldList dragged from the same pane is considered; for any other data,
        /// Effect is left as it is. Link is allowed only when the source is another list, and its
        /// selected row is a field: index above 0, or index 0 when the source has no "*" entry. The
        /// target row under the cursor must also hold a field.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            object obj;
            DataSourceFieldList list = null;
            if (e.Data.GetDataPresent(typeof(DataSourceFieldList)))
                list = (DataSourceFieldList)e.Data.GetData(typeof(DataSourceFieldList));
            if (list != null && list.DataSourceControl.DiagramPane == DataSourceControl.DiagramPane)
            {
                if ((list != this) &&
                    ((!list.DataSourceControl.fDataSource.SQLContext.SyntaxProvider.IsSupportAllTableFieldsSelection() &&
                      list.SelectedIndex == 0) ||
                    (list.SelectedIndex > 0)))
                {
                    int idx = IndexFromPoint(PointToClient(new Point(e.X, e.Y)));
                    if (idx != -1)
                    {
                        obj = ((TextAndObject)Items[idx]).obj;
                        e.Effect = (obj == null) ? DragDropEffects.None : DragDropEffects.Link;
                    }
                    else
                        e.Effect = DragDropEffects.None;
                }
                else
                    e.Effect = DragDropEffects.None;
            }
            base.OnDragOver(e);
        }

        /// <summary>
        /// Focuses the list and marks its form focused. With the left button, it selects the row
        /// under the cursor, where -1 clears the selection. A press to the right of the check-box
        /// square starts a drag that carries this list as its data. The square's side equals the
        /// row height.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Select();
            Focus();
            fDataSourceControl.DiagramPane.FocusedControl = fDataSourceControl;
            fDataSourceControl.DiagramPane.Invalidate();

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                int idx = IndexFromPoint(e.X, e.Y);
                if (SelectedIndex != idx)
                    SelectedIndex = idx;
                fDataSourceControl.fDataSource.QueryBuilder.UpdateTreePosition(fDataSourceControl.fDataSource);
                if ((idx != -1) && (e.Button == System.Windows.Forms.MouseButtons.Left))
                {
                    System.Drawing.Rectangle rect = GetItemRectangle(idx);
                    rect.X += rect.Height;
                    if (rect.Contains(e.X, e.Y))
                    {
                        DoDragDrop(this, DragDropEffects.Link);
                    }
                }
            }
        }

        /// <summary>
        /// Right release shows the popup menu. A left release changes criteria only inside the
        /// row's check-box square. An unchecked row adds or reuses a criteria item and marks it
        /// selected; a checked row removes that field's items. The check mark itself is only read
        /// here.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                fDataSourceControl.fDataSource.GetPopupMenu();
                fDataSourceControl.fDataSource.QueryBuilder.PopupMenuPopup(fDataSourceControl, fDataSourceControl.fDataSource,
                    PointToClient(Control.MousePosition));
                return;
            }

            int idx = IndexFromPoint(e.X, e.Y);
            if (idx == -1)
                return;
            Rectangle rect = GetItemRectangle(idx);
            rect.Width = rect.Height;
            if (!rect.Contains(e.X, e.Y))
                return;

            var list = fDataSourceControl.fDataSource.Query.CriteriaList;
            CriteriaItem item;

            // Row 0 is "*" only when all-fields selection is supported; it uses a null field name
            // throughout.
            if ((idx == 0) && (fDataSourceControl.fDataSource.QueryBuilder.SyntaxProvider.IsSupportAllTableFieldsSelection()))
            {
                if (!GetItemChecked(idx))
                {
                    list.BeginUpdate();
                    try
                    {
                        item = list.FindField(fDataSourceControl.fDataSource, null);
                        // Before a new item is added, an existing item for this field is reused,
                        // or else the last row if its expression is empty.
                        if ((item == null) && (list.Items[list.Count - 1].astExpression == null))
                        {
                            item = list.Items[list.Count - 1];
                            item.SetFieldExpression(fDataSourceControl.fDataSource, null);
                        }
                        if (item == null)
                            item = list.AddField(fDataSourceControl.fDataSource, (SQLQualifiedName)null);
                        item.Select = true;
                    }
                    finally
                    {
                        list.EndUpdate();
                    }
                }
                else
                {
                    list.RemoveFields(fDataSourceControl.fDataSource, null);
                }
            }
            else
            {
                if (!GetItemChecked(idx))
                {
                    list.BeginUpdate();
                    try
                    {
                        // Same steps as above, using the clicked field's qualified name.
                        SQLQualifiedName FieldName = ((MetadataField)((TextAndObject)Items[idx]).obj).Name;
                        item = list.FindField(fDataSourceControl.fDataSource, FieldName);
                        if ((item == null) && (list.Items[list.Count - 1].astExpression == null))
                        {
                            item = list.Items[list.Count - 1];
                            item.SetFieldExpression(fDataSourceControl.fDataSource, FieldName);
                        }
                        if (item == null)
                            item = list.AddField(fDataSourceControl.fDataSource, FieldName);
                        item.Select = true;
                    }
                    finally
                    {
                        list.EndUpdate();
                    }
                }
                else
                    list.RemoveFields(fDataSourceControl.fDataSource, ((MetadataField)((TextAndObject)Items[idx]).obj).Name);
            }
        }

        /// <summary>
        /// Links the source list's selected field to the field under the drop point by calling
        /// Query.AddLink, source first. TableName1 and TableName2 hold field names. OnDragOver
        /// allows Link only over rows that carry a field.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            object obj;
            SQLQualifiedName TableName1, TableName2;
            int idx;
            DataSourceFieldList list = null;
            if (e.Data.GetDataPresent(typeof(DataSourceFieldList)))
                list = (DataSourceFieldList)e.Data.GetData(typeof(DataSourceFieldList));
            if (list != null && list.DataSourceControl.DiagramPane == DataSourceControl.DiagramPane)
            {
                obj = ((TextAndObject)list.Items[list.SelectedIndex]).obj;
                TableName1 = ((MetadataField)obj).Name;
                idx = IndexFromPoint(PointToClient(new Point(e.X, e.Y)));
                obj = ((TextAndObject)Items[idx]).obj;
                TableName2 = ((MetadataField)obj).Name;
                DataSourceControl.fDataSource.Query.AddLink(list.DataSourceControl.fDataSource, TableName1,
                    DataSourceControl.fDataSource, TableName2);
            }
            base.OnDragDrop(e);
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        protected ContextMenu GetPopupMenu()
        {
            return null;
        }

        /// <summary>
        /// For key-down messages, Delete closes the form when focus is inside it, and OnClosing
        /// then disposes the data source. Space or Enter on a selected row acts like a click one
        /// pixel inside its check box, then moves down one row, stopping at the last row. Up and
        /// Down go to the default handling; every other key-down is dropped.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            if (msg.Msg == (int)Win32.WinMsgs.WM_KEYDOWN)
            {
                if (msg.WParam.ToInt32() == (int)System.Windows.Forms.Keys.Delete)
                {
                    if (DataSourceControl.ContainsFocus)
                    {
                        DataSourceControl.Close();
                        return;
                    }
                }

                if ((msg.WParam.ToInt32() == (int)System.Windows.Forms.Keys.Space) || 
                    (msg.WParam.ToInt32() == (int)System.Windows.Forms.Keys.Enter))
                {
                    if (SelectedIndex != -1)
                    {
                        Rectangle rect = GetItemRectangle(SelectedIndex);
                        rect.Width = rect.Height;

                        OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, rect.Left + 1, rect.Top + 1, 0));
                        OnKeyDown(new KeyEventArgs(System.Windows.Forms.Keys.Down));
                        if (SelectedIndex != -1 && SelectedIndex < Items.Count - 1)
                            SelectedIndex = SelectedIndex + 1;
                        return;
                    }
                }
                
                if ((msg.WParam.ToInt32() == (int)System.Windows.Forms.Keys.Up) || 
                    (msg.WParam.ToInt32() == (int)System.Windows.Forms.Keys.Down))
                {
                    base.WndProc(ref msg);
                    return;
                }
                return;
            }

            // The WM_CHAR for Space is dropped, so the base control does not toggle the check as
            // well. Space is already handled on key-down.
            if (msg.Msg == (int)Win32.WinMsgs.WM_CHAR)
            {
                if (msg.WParam.ToInt32() == (int)System.Windows.Forms.Keys.Space)
                {
                    return;
                }
            }
            else if (msg.Msg == (int)Win32.WinMsgs.WM_VSCROLL)
            {
                // Scrolling with the scroll bar realigns and repaints the pane, the same as wheel
                // scrolling.
                if (this.DataSourceControl != null)
                {
                    this.DataSourceControl.RequestAlign();
                    if (this.DataSourceControl.DiagramPane != null)
                       this.DataSourceControl.DiagramPane.Invalidate();
                }
            }

            base.WndProc(ref msg);

        }

    }
}
