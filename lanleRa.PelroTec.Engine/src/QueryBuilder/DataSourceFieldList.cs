/*
 * Shows the fields of one data source in a diagram box as owner-drawn rows: a checkbox square,
 * then the mark, name, type and description columns in the order the options give. Clicking a
 * checkbox square, or pressing Space or Enter on a row, adds the field to the query's criteria
 * list or removes it; double-clicking a row adds it. Pressing on a row to the right of its square
 * starts a drag that carries the list itself. A target list in the same diagram pane reads the
 * source list's selected row and, if the link rules and the QueryBuilder's events allow it, joins
 * the two fields with a link. Every add, remove and link step fires a QueryBuilder event that can
 * cancel it, and each column painter takes its slice off the left of a shared rectangle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
    /// <summary>
    /// Check state is only read here (to choose between adding and removing), never set, and rows
    /// are painted by OnPaint and OnDrawItem, not by the base control.
    /// </summary>
    public sealed class DataSourceFieldList : CheckedListBox {
        const int WM_KEYDOWN = 0x0100;
        const int WM_CHAR = 0x0102;
        const int WM_VSCROLL = 0x0115;
        const int WM_LBUTTONDBLCLK = 0x0203;
        const int VK_RETURN = 13;
        const int VK_SPACE = 32;
        const int VK_DELETE = 46;
        /// <summary>
        /// OR'd into the state of every item that OnPaint draws itself, so those calls carry a flag
        /// the base control's own draw requests do not.
        /// </summary>
        const DrawItemState OwnerPaintState = (DrawItemState)0x1000000;

        readonly DataSourceControl _dataSourceControl;
        readonly FieldListOptions _options;
        VisualStyleRenderer _normalCheckboxRenderer;
        VisualStyleRenderer _checkedCheckboxRenderer;
        /// <summary>
        /// Built once from DiagramObjectColor in the constructor; it fills the control background
        /// and every unselected cell.
        /// </summary>
        readonly Brush _backgroundBrush;
        /// <summary>
        /// Fills the cells of the selected row.
        /// </summary>
        readonly Brush _highlightBrush = new SolidBrush(SystemColors.Highlight);

        public DataSourceControl DataSourceControl {
            get { return _dataSourceControl; }
        }
        
        /// <summary>
        /// Needs a parent whose DataSource and QueryBuilder already exist, because Sorted and the
        /// background brush are read from them here. The Updated subscription made here must be
        /// undone in Dispose.
        /// </summary>
        public DataSourceFieldList(DataSourceControl parent, FieldListOptions options) {
            _dataSourceControl = parent;
            _options = options;
            AllowDrop = true;
            BorderStyle = BorderStyle.None;
            Dock = DockStyle.Fill;
            IntegralHeight = false;
            ThreeDCheckBoxes = true;
            TabStop = true;
            Sorted = DataSourceControl.DataSource.QueryBuilder.SortDiagramObjectFields;
            DoubleBuffered = true;
            DrawMode = DrawMode.OwnerDrawFixed;
            
            _backgroundBrush = new SolidBrush(DataSourceControl.DataSource.QueryBuilder.DiagramObjectColor);
            // Turning off the standard click handling and setting UserMouse leaves check toggling
            // and drag start to OnMouseDown, OnMouseUp and WndProc, not to the base
            // CheckedListBox.
            SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false);
            SetStyle(ControlStyles.UserMouse, true);
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
            
            _options.Updated += FieldsListOptionsChanged;
            // Sets the non-public DoubleBuffered property through reflection, after the same
            // property was set directly above.
            GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this, true, null);
        }

        /// <summary>
        /// Unhooks from the options event so the options object no longer holds this control or
        /// calls Invalidate on it after disposal.
        /// </summary>
        protected override void Dispose(bool disposing) {
            Items.Clear();
            _options.Updated -= FieldsListOptionsChanged;
            if (disposing) {
                _backgroundBrush.Dispose();
                _highlightBrush.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Scrolling moves the rows, so the parent is asked to realign and the whole diagram pane
        /// is repainted; WM_VSCROLL in WndProc does the same for scrollbar scrolling.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e) {
            if (DataSourceControl != null) {
                DataSourceControl.RequestAlign();
                if (DataSourceControl.DiagramPane != null)
                    DataSourceControl.DiagramPane.GetControl().Invalidate();
            }
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Makes the parent box the focused object of the diagram pane whenever the list itself
        /// gets focus.
        /// </summary>
        protected override void OnGotFocus(EventArgs e) {
            DataSourceControl.DiagramPane.FocusedControl = DataSourceControl;
            base.OnGotFocus(e);
        }

        /// <summary>
        /// Sets the drag feedback only; the link itself is made in OnDragDrop. Here srcField is the
        /// row under the cursor in this list, and dstField is the selected row of the list being
        /// dragged. When the data is not a field list, or comes from another pane, Effect is left
        /// as it was.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e) {
            DataSourceFieldList objDataSourceFieldList = null;
            if (e.Data.GetDataPresent(typeof(DataSourceFieldList)))
                objDataSourceFieldList = (DataSourceFieldList)e.Data.GetData(typeof(DataSourceFieldList));
            if (objDataSourceFieldList != null && objDataSourceFieldList.DataSourceControl.DiagramPane == DataSourceControl.DiagramPane) {
                if (objDataSourceFieldList != this) {
                    // The drag coordinates are in screen space, so they are converted to client
                    // space before the row lookup; -1 means the cursor is below the last row.
                    int index = this.IndexFromPoint(this.PointToClient(new Point(e.X, e.Y)));
                    if (index != -1) {
                        object obj = ((TextAndObject)Items[index]).obj;
                        MetadataField srcField = (MetadataField)obj;
                        DataSource srcDataSource = DataSourceControl.DataSource;
                        // The dragged list's selected row is the field being dragged, because
                        // OnMouseDown selects the pressed row before DoDragDrop is called.
                        index = objDataSourceFieldList.SelectedIndex;
                        obj = index != -1 ? ((TextAndObject)objDataSourceFieldList.Items[index]).obj : null;
                        MetadataField dstField = (MetadataField)obj;
                        DataSource dstDataSource = objDataSourceFieldList.DataSourceControl.DataSource;

                        // Dropping onto the same data source, or with no field on either side,
                        // always gives no effect.
                        if (dstDataSource != srcDataSource && dstField != null && srcField != null) {
                            MetadataRelation relation;
                            MetadataObject dstObject = dstDataSource.MetadataObject, srcObject = srcDataSource.MetadataObject;
                            if (dstObject != null && srcObject != null) {
                                // Each name list holds one field name, and both lists are disposed
                                // when the lookup ends. A relation found in either direction
                                // counts, so the dragged object's relations are searched first and
                                // then this object's.
                                using (MetadataQualifiedNameList srcFieldNames = new MetadataQualifiedNameList(null, DataSourceControl.DataSource.SQLContext)) {
                                    srcFieldNames.Add(dstField.Name);
                                    using (MetadataQualifiedNameList dstFieldNames = new MetadataQualifiedNameList(null, DataSourceControl.DataSource.SQLContext)) {
                                        dstFieldNames.Add(srcField.Name);
                                        index = dstObject.Relations.FindRelation(srcFieldNames, srcObject.Schema, srcObject.Name, dstFieldNames, srcObject.Database);
                                        if (index != -1)
                                            relation = dstObject.Relations[index];
                                        else {
                                            index = srcObject.Relations.FindRelation(dstFieldNames, dstObject.Schema, dstObject.Name, srcFieldNames, dstObject.Database);
                                            relation = index != -1 ? srcObject.Relations[index] : null;
                                        }
                                    }
                                }
                            } else
                                relation = null;
                            // A link that already exists between the two fields, in either
                            // direction, blocks a second one.
                            bool allowLink = (DataSourceControl.DataSource.Query.FindLink(dstDataSource, dstField.Name, srcDataSource, srcField.Name) == null) && (DataSourceControl.DataSource.Query.FindLink(srcDataSource, srcField.Name, dstDataSource, dstField.Name) == null);
                            // With AllowRelationsOnly, the pair needs a metadata relation found
                            // above; any setting other than AllowAll or AllowRelationsOnly blocks
                            // linking.
                            if (allowLink)
                                allowLink = (DataSourceControl.DataSource.QueryBuilder.LinkOptions.LinkManipulations == LinkManipulations.AllowAll) ||
                                    (DataSourceControl.DataSource.QueryBuilder.LinkOptions.LinkManipulations == LinkManipulations.AllowRelationsOnly && relation != null);
                            // Field types are compared only when LinkCompatibleTypesOnly is on,
                            // and they must match exactly.
                            if (allowLink && DataSourceControl.DataSource.QueryBuilder.LinkOptions.LinkCompatibleTypesOnly)
                                allowLink = dstField.FieldType == srcField.FieldType;
                            if (allowLink) {
                                // The handler of OnLinkDragOver can veto a link that passed every
                                // rule above, but it cannot allow one they rejected, because it is
                                // only called once allowLink is true.
                                bool cancel = false;
                                DataSourceControl.DataSource.QueryBuilder.OnLinkDragOver(DataSourceControl.DataSource.QueryBuilder, DataSourceControl.DataSource.Query,
                                    dstDataSource, dstField, srcDataSource, srcField, relation, ref cancel);
                                if (cancel)
                                    allowLink = false;
                            }
                            e.Effect = allowLink ? DragDropEffects.Link : DragDropEffects.None;
                        } else
                            e.Effect = DragDropEffects.None;
                    } else
                        e.Effect = DragDropEffects.None;
                } else
                    e.Effect = System.Windows.Forms.DragDropEffects.None;
            }
            base.OnDragOver(e);
        }

        /// <summary>
        /// Any button press selects and focuses the list and repaints the pane, so the box shows as
        /// focused before the left-button handling runs.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            Select();
            Focus();
            _dataSourceControl.DiagramPane.FocusedControl = _dataSourceControl;
            _dataSourceControl.DiagramPane.GetControl().Invalidate();
            if (e.Button == MouseButtons.Left) {
                DataSource objDataSource = DataSourceControl.DataSource;
                // Pressing below the last row gives -1 and clears the selection.
                int index = this.IndexFromPoint(e.X, e.Y);
                if (SelectedIndex != index)
                    SelectedIndex = index;

                objDataSource.QueryBuilder.UpdateTreePosition(_dataSourceControl.DataSource);
                if (index != -1) {
                    // Moving X right by one row height leaves out the checkbox square. For a row
                    // at X=0 with Height=16, a press at x=10 is on the square and starts no drag,
                    // while x=40 starts one. The width is not reduced, so the test area runs past
                    // the row's right edge.
                    Rectangle r = this.GetItemRectangle(index);
                    r.X += r.Height;
                    if (r.Contains(e.X, e.Y)) {
                        bool cancel = false;
                        // The row is read as a MetadataField with a direct cast, so the star row,
                        // whose obj is not a field, passes null to the event.
                        MetadataField field = (MetadataField)((TextAndObject)Items[index]).obj;
                        objDataSource.QueryBuilder.OnBeforeDatasourceFieldDrag(
                            objDataSource.QueryBuilder, objDataSource.Query, objDataSource, field, ref cancel);
                        if (!cancel)
                            DoDragDrop(this, DragDropEffects.Link);
                    }
                }
            }
        }

        /// <summary>
        /// The right button opens the data source's popup menu at the cursor. Any other button
        /// toggles the field only when it is released on the checkbox square.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                _dataSourceControl.DataSource.GetPopupMenu();
                _dataSourceControl.DataSource.QueryBuilder.PopupMenuPopup(_dataSourceControl, _dataSourceControl.DataSource, this.PointToClient(MousePosition));
            } else {
                DataSource objDataSource = DataSourceControl.DataSource;
                CriteriaList criteriaList = objDataSource.Query.CriteriaList;
                CriteriaItem criteria;
                MetadataField field;
                bool cancel = false;
                int index = this.IndexFromPoint(e.X, e.Y);
                if (index != -1) {
                    Rectangle r = this.GetItemRectangle(index);
                    // Cutting the width down to the height leaves only the square. For a row at
                    // X=0 with Height=16, the square is x 0–15, so a release at x=20 does nothing
                    // here.
                    r.Width = r.Height;
                    if (r.Contains(e.X, e.Y)) {
                        // The updates are batched, and the finally block closes the batch even
                        // when a cancelling handler makes the method return early.
                        criteriaList.BeginUpdate();
                        try {
                            SQLQualifiedName name;
                            // Row 0 is the star row only when the syntax provider supports
                            // selecting all table fields and the star item is not hidden. In that
                            // case both the field and the name are null, and the criteria list is
                            // asked about all fields.
                            if ((index == 0) && objDataSource.QueryBuilder.SyntaxProvider.IsSupportAllTableFieldsSelection() && !objDataSource.QueryBuilder.FieldListOptions.HideAsteriskItem) {
                                field = null;
                                name = null;
                            } else {
                                field = (MetadataField)((TextAndObject)Items[index]).obj;
                                name = field.Name;
                            }
                            // The current check mark decides the direction: an unchecked row is
                            // added and a checked row is removed.
                            if (!GetItemChecked(index)) {
                                objDataSource.QueryBuilder.OnDatasourceFieldAdding(objDataSource.QueryBuilder, objDataSource.Query, objDataSource, field, ref cancel);
                                if (cancel) return;
                                // An existing criteria item for this field is reused rather than
                                // added a second time.
                                criteria = criteriaList.FindField(objDataSource, name) ?? criteriaList.AddField(objDataSource, name);
                                criteria.SelectUI = true;
                                objDataSource.QueryBuilder.OnDatasourceFieldAdded(objDataSource.QueryBuilder, objDataSource.Query, objDataSource, field, criteria);
                            } else {
                                objDataSource.QueryBuilder.OnDatasourceFieldRemoving(objDataSource.QueryBuilder, objDataSource.Query, objDataSource, field, ref cancel);
                                if (cancel) return;
                                criteriaList.RemoveFields(objDataSource, name);
                                objDataSource.QueryBuilder.OnDatasourceFieldRemoved(objDataSource.QueryBuilder, objDataSource.Query, objDataSource, field);
                            }
                        } finally {
                            criteriaList.EndUpdate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Here srcField is the selected row of the dragged list and dstField is the row under the
        /// cursor, the reverse of the naming in OnDragOver. The link runs from the dragged field to
        /// the target field.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e) {
            DataSourceFieldList objDataSourceFieldList = null;
            if (e.Data.GetDataPresent(typeof(DataSourceFieldList)))
                objDataSourceFieldList = (DataSourceFieldList)e.Data.GetData(typeof(DataSourceFieldList));

            // Drops from another pane, or onto the same list, are ignored and only reach the base
            // handler.
            if (objDataSourceFieldList != null && objDataSourceFieldList.DataSourceControl.DiagramPane == DataSourceControl.DiagramPane && objDataSourceFieldList != this) {
                int index = this.IndexFromPoint(this.PointToClient(new Point(e.X, e.Y)));
                if (index != -1) {
                    MetadataField dstField = (MetadataField)((TextAndObject)Items[index]).obj;
                    DataSource dstDataSource = DataSourceControl.DataSource;
                    index = objDataSourceFieldList.SelectedIndex;
                    MetadataField srcField = (MetadataField) (index != -1 ? ((TextAndObject) objDataSourceFieldList.Items[index]).obj : null);
                    DataSource srcDataSource = objDataSourceFieldList.DataSourceControl.DataSource;

                    if (srcDataSource != dstDataSource && srcField != null && dstField != null) {
                        MetadataObject srcObject = srcDataSource.MetadataObject, dstObject = dstDataSource.MetadataObject;
                        MetadataRelation relation;
                        if (srcObject != null && dstObject != null) {
                            using (MetadataQualifiedNameList srcFieldNames = new MetadataQualifiedNameList(null, DataSourceControl.DataSource.SQLContext)) {
                                srcFieldNames.Add(srcField.Name);
                                using (MetadataQualifiedNameList dstFieldNames = new MetadataQualifiedNameList(null, DataSourceControl.DataSource.SQLContext)) {
                                    dstFieldNames.Add(dstField.Name);
                                    // This object's relations are searched first, then the target
                                    // object's, so a relation declared on either side is found.
                                    index = srcObject.Relations.FindRelation(srcFieldNames, dstObject.Schema, dstObject.Name, dstFieldNames, dstObject.Database);
                                    if (index != -1)
                                         relation = srcObject.Relations[index];
                                    else {
                                        index = dstObject.Relations.FindRelation(dstFieldNames, srcObject.Schema, srcObject.Name, srcFieldNames, srcObject.Database);
                                        relation = index != -1 ? dstObject.Relations[index] : null;
                                    }
                                }
                            }
                        } else
                            relation = null;
                        // These are the same rules as in OnDragOver, checked again because the
                        // drop is what commits the link.
                        bool allowLink = (DataSourceControl.DataSource.Query.FindLink(srcDataSource, srcField.Name, dstDataSource, dstField.Name) == null) &&
                                         (DataSourceControl.DataSource.Query.FindLink(dstDataSource, dstField.Name, srcDataSource, srcField.Name) == null);
                        if (allowLink)
                            allowLink = (DataSourceControl.DataSource.QueryBuilder.LinkOptions.LinkManipulations == LinkManipulations.AllowAll) ||
                                    (DataSourceControl.DataSource.QueryBuilder.LinkOptions.LinkManipulations == LinkManipulations.AllowRelationsOnly && relation != null);
                        if (allowLink && DataSourceControl.DataSource.QueryBuilder.LinkOptions.LinkCompatibleTypesOnly)
                            allowLink = srcField.FieldType == dstField.FieldType;
                        if (allowLink) {
                            bool cancel = false;
                            // OnLinkCreating can still cancel here even if OnLinkDragOver allowed
                            // the drag.
                            DataSourceControl.DataSource.QueryBuilder.OnLinkCreating(DataSourceControl.DataSource.QueryBuilder, DataSourceControl.DataSource.Query,
                                srcDataSource, srcField, dstDataSource, dstField, relation, ref cancel);
                            if (!cancel) {
                                // The link is added to the query of this list's data source, and
                                // the link that comes back is passed to OnLinkCreated.
                                Link link = DataSourceControl.DataSource.Query.AddLink(srcDataSource, srcField.Name, dstDataSource, dstField.Name);
                                DataSourceControl.DataSource.QueryBuilder.OnLinkCreated(DataSourceControl.DataSource.QueryBuilder, link);
                            }
                        }
                    }
                }
            }

            base.OnDragDrop(e);
        }

        /// <summary>
        /// Handles raw keyboard and mouse messages so the base CheckedListBox does not toggle
        /// checks or move the selection by itself.
        /// </summary>
        protected override void WndProc(ref Message msg) {
            int nmsg = msg.Msg;
            switch (nmsg) {
                case WM_KEYDOWN: {
                    // Delete closes the whole data source box, but only while focus is inside it.
                    if ((msg.WParam.ToInt32() == VK_DELETE) && DataSourceControl.ContainsFocus) {
                        DataSourceControl.Close();
                        return;
                    }
                    // Space and Enter act like a click on the selected row's checkbox square. A
                    // left-button release at one pixel inside the square is sent to OnMouseUp,
                    // then the selection moves to the next row if there is one. With no row
                    // selected, the key is swallowed.
                    if ((msg.WParam.ToInt32() == VK_SPACE) || (msg.WParam.ToInt32() == VK_RETURN)) {
                        if (SelectedIndex != -1) {
                            Rectangle r = this.GetItemRectangle(SelectedIndex);
                            r.Width = r.Height;
                            OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, r.Left + 1, r.Top + 1, 0));
                            if (SelectedIndex + 1 < Items.Count) SelectedIndex++;
                            return;
                        }
                    } else if ((msg.WParam.ToInt32() == 38) || (msg.WParam.ToInt32() == 40)) {
                        base.WndProc(ref msg);
                    }
                    return;
                }

                case WM_CHAR: {
                    // The space character is swallowed so the base control does not toggle the
                    // check again after the WM_KEYDOWN handling.
                    if (msg.WParam.ToInt32() == VK_SPACE) return;
                    break;
                }
                
                case WM_VSCROLL: {
                    if (DataSourceControl != null) {
                        DataSourceControl.RequestAlign();
                        if (DataSourceControl.DiagramPane != null)
                            DataSourceControl.DiagramPane.GetControl().Invalidate();
                    }
                    break;
                }
                // A double-click always adds, never removes. It goes through the same Adding and
                // Added events as a checkbox click. Unlike the click, it calls AddField without a
                // FindField lookup first and sets Select instead of SelectUI. The message is not
                // passed to the base handler.
                case WM_LBUTTONDBLCLK: {
                    if (SelectedItem != null) {
                        DataSource objDataSource = DataSourceControl.DataSource;
                        // For the star row, the obj is not a field, so the cast gives null and
                        // null is used as the field name.
                        MetadataField field = (MetadataField)((TextAndObject)SelectedItem).obj;
                        CriteriaItem criteria;
                        bool cancel = false;

                        objDataSource.QueryBuilder.OnDatasourceFieldAdding(objDataSource.QueryBuilder, objDataSource.Query, objDataSource, field, ref cancel);
                        if (cancel) return;

                        if (field == null)
                            criteria = objDataSource.Query.CriteriaList.AddField(objDataSource, (SQLQualifiedName)null);
                        else
                            criteria = objDataSource.Query.CriteriaList.AddField(objDataSource, field.Name);

                        criteria.Select = true;
                        objDataSource.QueryBuilder.OnDatasourceFieldAdded(objDataSource.QueryBuilder, objDataSource.Query, objDataSource, field, criteria);
                    }
                    return;
                }
            }
            base.WndProc(ref msg);
        }

        /// <summary>
        /// Option changes only lead to a repaint; while the list is hidden nothing happens.
        /// </summary>
        void FieldsListOptionsChanged(object sender, EventArgs e) {
            if (Visible)
                Invalidate();
        }

        /// <summary>
        /// Paints every row cell to the right of the checkbox square. Each visible column's painter
        /// takes its width off the left of rect (passed by ref), so columns sit side by side in the
        /// options' order, and the last fill covers what is left.
        /// </summary>
        void DrawFieldTextArea(Graphics g, Rectangle rect, MetadataField field, DrawItemState state) {
            // Painting stops while the list or its QueryBuilder is being disposed.
            if (Disposing || DataSourceControl.DataSource.QueryBuilder.IsDisposing)
                return;
            FieldListBaseColumnOptions options;
            var composition = _options.OrderedColumnList;
            // The focus rectangle uses the full bounds as given, not the rectangle the columns
            // have shrunk.
            var rcFocus = rect;
            var brush = (state & DrawItemState.Selected) == DrawItemState.Selected ? _highlightBrush : _backgroundBrush;
            for (var n = 0; n < composition.Count; ++n) {
                options = composition[n];
                // The remaining area is filled before every column, so space no column claims
                // still gets the row's background or highlight.
                g.FillRectangle(brush, rect);
                if (options.Visible) {
                    if (options == _options.MarkColumnOptions)
                        PaintMarkColumn(g, _options.MarkColumnOptions, ref rect, field, state);
                    else if (options == _options.NameColumnOptions)
                        PaintNameColumn(g, _options.NameColumnOptions, ref rect, field, state);
                    else if (options == _options.TypeColumnOptions)
                        PaintTypeColumn(g, _options.TypeColumnOptions, ref rect, field, state);
                    else if (options == _options.DescriptionColumnOptions)
                        PaintDescriptionColumn(g, _options.DescriptionColumnOptions, ref rect, field, state);
                }
                if ((state & DrawItemState.Focus) == DrawItemState.Focus)
                    ControlPaint.DrawFocusRectangle(g, rcFocus);
            }
        }

        /// <summary>
        /// The width is Margin plus Width, or Margin plus the key icon's width when Width is 0 and
        /// an icon is set. With Margin 2 and a 16-pixel icon, the column is 18 pixels wide. With
        /// Width 0 and no icon, it is Margin pixels wide.
        /// </summary>
        void PaintMarkColumn(Graphics g, FieldListMarkColumnOptions options, ref Rectangle rect, MetadataField field, DrawItemState state) {
            if (options.Visible) {
                Rectangle rcWidth = rect;
                if (options.Width == 0 && options.PKIcon != null)
                    rcWidth.Width = options.Margin + options.PKIcon.Width;
                else
                    rcWidth.Width = options.Margin + options.Width;
                rect.X = rcWidth.Right;
                rect.Width -= rcWidth.Width;
                // A zero-width column moves rect by nothing and draws nothing.
                if (rcWidth.Right != rcWidth.Left) {
                    var brush = (state & DrawItemState.Selected) == DrawItemState.Selected ? _highlightBrush : _backgroundBrush;
                    g.FillRectangle(brush, rcWidth);
                    if (field != null && field.PrimaryKey && options.PKIcon != null) {
                        var x = rcWidth.Left + options.Margin;
                        // The icon is centred vertically. On a 20-pixel row a 16-pixel icon starts
                        // 2 pixels down.
                        var y = rcWidth.Top + (rcWidth.Height - options.PKIcon.Height) / 2;
                        g.DrawImage(options.PKIcon, x, y, options.PKIcon.Width, options.PKIcon.Height);
                    }
                }
            }
        }

        /// <summary>
        /// The name is the AltName when alternative names are on and one exists, otherwise the
        /// unquoted qualified name; the star row shows "*". Primary key fields use the key font
        /// style and colour, except on the selected row.
        /// </summary>
        void PaintNameColumn(Graphics g, FieldListNameColumnOptions options, ref Rectangle rect, MetadataField field, DrawItemState state) {
            string text;
            const TextFormatFlags flags = TextFormatFlags.NoClipping | TextFormatFlags.VerticalCenter;
            // This checks the control's Visible, not the column option's; DrawFieldTextArea has
            // already skipped hidden columns.
            if (!Visible)
                return;
            if (field != null) {
                if (!string.IsNullOrEmpty(field.AltName) && DataSourceControl.DataSource.QueryBuilder.UseAltNames)
                    text = field.AltName;
                else
                    text = field.Name.QualifiedNameWithoutQuotes;
            } else
                text = "*";
            if (!string.IsNullOrEmpty(text))
                text = options.Prefix + text + options.Postfix;
            FontStyle style;
            Color foreColor;
            if (field != null && field.PrimaryKey) {
                style = options.PKFontStyle;
                foreColor = (state & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText : options.PKColor;
            } else {
                style = options.FontStyle;
                foreColor = (state & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText : options.Color;
            }
            Rectangle rcWidth = rect;
            TextFormatFlags textFlags = flags;
            // Text that is not italic is drawn and measured without padding; italic text keeps the
            // default padding.
            if ((style & FontStyle.Italic) != FontStyle.Italic)
                textFlags |= TextFormatFlags.NoPadding;
            using(Font font = new Font(Font, style)) {
                // With Width 0 the column fits the text. Margin 4 plus a measured width of 60
                // gives 64 pixels. An empty text then takes no room at all.
                if (options.Width == 0) {
                    if (!string.IsNullOrEmpty(text)) {
                        rcWidth.Width = options.Margin + TextRenderer.MeasureText(g, text,
                                                                     font, new Size(int.MaxValue, int.MaxValue), textFlags).Width;
                    }else 
                        return;
                } else
                    rcWidth.Width = options.Margin + options.Width;
                rect.X = rcWidth.Right;
                rect.Width -= rcWidth.Width;
                var brush = (state & DrawItemState.Selected) == DrawItemState.Selected ? _highlightBrush : _backgroundBrush;
                g.FillRectangle(brush, rcWidth);
                // The cell background covers the margin, and the text starts after it.
                rcWidth.X += options.Margin;
                TextRenderer.DrawText(g, text, font, rcWidth, foreColor, textFlags);
            }
        }

        /// <summary>
        /// Capitalize raises only the first character and keeps the rest as they are, so "varchar"
        /// becomes "Varchar" and "VARCHAR" stays unchanged. Capitalize needs a non-empty string.
        /// Any case value other than Uppercase and Capitalize gives lower case.
        /// </summary>
        static string ConvertCase(string s, FieldListTypeColumnOptions options) {
            switch (options.Case) {
                case FieldTypeCase.Uppercase:
                    return s.ToUpper();
                case FieldTypeCase.Capitalize:
                    return char.ToUpper(s[0]) + s.Substring(1);
                default:
                    return s.ToLower();
            }
        }

        /// <summary>
        /// Builds the type text and then sizes and draws it like the name column. For the star row
        /// (null field) nothing is drawn and rect is not moved.
        /// </summary>
        void PaintTypeColumn(Graphics g, FieldListTypeColumnOptions options, ref Rectangle rect, MetadataField field, DrawItemState state) {
            var sb = new System.Text.StringBuilder();
            Rectangle bounds;
            const TextFormatFlags flags = TextFormatFlags.NoClipping | TextFormatFlags.VerticalCenter;
            if (field != null) {
                if (!string.IsNullOrEmpty(field.FieldTypeName))
                    sb.Append(ConvertCase(field.FieldTypeName, options));
                if (sb.Length > 0) {
                    // A precision suffix comes before a size suffix. For "decimal" with Precision
                    // 10 and Scale 2, on a provider that reports decimal as a variable-precision
                    // type, the text is "decimal(10,2)". For "varchar" with Size 50, not a
                    // fixed-size type, it is "varchar(50)".
                    if ((field.Precision != 0) && (field.SQLContext.SyntaxProvider.IsVariablePrecisionType(field.FieldTypeName))) {
                        sb.Append("(");
                        sb.Append(field.Precision.ToString());
                        sb.Append(",");
                        sb.Append(field.Scale.ToString());
                        sb.Append(")");
                    } else if (field.Size > 0 && !field.SQLContext.SyntaxProvider.IsFixedSizeType(field.FieldTypeName)) {
                        sb.Append("(");
                        sb.Append(field.Size.ToString());
                        sb.Append(")");
                    }
                } else
                    sb.Append(ConvertCase(field.FieldType.ToString(), options));
                sb.Insert(0, options.Prefix);
                sb.Append(options.Postfix);
                var foreColor = (state & DrawItemState.Selected) == DrawItemState.Selected
                                ? SystemColors.HighlightText : options.Color;
                bounds = rect;

                TextFormatFlags textFlags = flags;
                if ((options.FontStyle & FontStyle.Italic) != FontStyle.Italic)
                    textFlags |= TextFormatFlags.NoPadding;
                using (var font = new Font(Font, options.FontStyle)) {
                    // Prefix and postfix are part of the measured text, so they widen an
                    // auto-sized column.
                    if (options.Width == 0) {
                        if(sb.Length > 0)
                            bounds.Width = options.Margin + TextRenderer.MeasureText(g, sb.ToString(),
                                                                font, new Size(int.MaxValue, int.MaxValue), textFlags).Width;
                        else
                            return;
                    } else
                        bounds.Width = options.Margin + options.Width;
                    rect.X = bounds.Right;
                    rect.Width -= bounds.Width;
                    var brush = (state & DrawItemState.Selected) == DrawItemState.Selected ? _highlightBrush : _backgroundBrush;
                    g.FillRectangle(brush, bounds);
                    bounds.X += options.Margin;
                    TextRenderer.DrawText(g, sb.ToString(), font, bounds, foreColor, textFlags);
                }
            }
        }

        /// <summary>
        /// Shows the short or the long description, wrapped in the prefix and postfix. The star row
        /// gets an empty text, which with Width 0 is not drawn and moves rect by nothing.
        /// </summary>
        void PaintDescriptionColumn(Graphics g, FieldListDescriptionColumnOptions options, ref Rectangle rect, MetadataField field, DrawItemState state) {
            string text;
            Color foreColor;
            const TextFormatFlags flags = TextFormatFlags.NoClipping | TextFormatFlags.VerticalCenter;
            if (field != null) {
                if (!options.UseLongDescription)
                    text = options.Prefix + field.ShortDescription + options.Postfix;
                else
                    text = options.Prefix + field.LongDescription + options.Postfix;
            } else
                text = "";
            foreColor = (state & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText : options.Color;
            Rectangle rcWidth = rect;
            TextFormatFlags textFlags = flags;
            if ((options.FontStyle & FontStyle.Italic) != FontStyle.Italic)
                textFlags |= TextFormatFlags.NoPadding;
            using(Font font = new Font(Font, options.FontStyle)) {
                if (options.Width == 0) {
                    if (!string.IsNullOrEmpty(text)) {
                        rcWidth.Width = options.Margin + TextRenderer.MeasureText(g, text,
                                                                     font, new Size(int.MaxValue, int.MaxValue), textFlags).Width;
                    }else 
                        return;
                } else
                    rcWidth.Width = options.Margin + options.Width;
                rect.X = rcWidth.Right;
                rect.Width -= rcWidth.Width;
                var brush = (state & DrawItemState.Selected) == DrawItemState.Selected ? _highlightBrush : _backgroundBrush;
                g.FillRectangle(brush, rcWidth);
                rcWidth.X += options.Margin;
                TextRenderer.DrawText(g, text, font, rcWidth, foreColor, textFlags);
            }
        }

        /// <summary>
        /// The clip area is filled with the background first. Then every row that meets the clip
        /// rectangle is drawn through OnDrawItem, with the selected state only in single-selection
        /// mode.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            var region = new Region(e.ClipRectangle);
            e.Graphics.FillRegion(_backgroundBrush, region);
            if (Items.Count > 0) {
                for (var n = 0; n < Items.Count; ++n) {
                    var rect = GetItemRectangle(n);
                    if (e.ClipRectangle.IntersectsWith(rect)) {
                        if (SelectionMode == SelectionMode.One && SelectedIndex == n)
                            OnDrawItem(new DrawItemEventArgs(e.Graphics, Font, rect, n, DrawItemState.Selected | OwnerPaintState, SystemColors.HighlightText, SystemColors.Highlight));
                        else
                            OnDrawItem(new DrawItemEventArgs(e.Graphics, Font, rect, n, DrawItemState.Default | OwnerPaintState, ForeColor, DataSourceControl.DataSource.QueryBuilder.DiagramObjectColor));
                        // Takes each drawn row out of the region that was filled above; the region
                        // is not used after the loop.
                        region.Complement(rect);
                    }
                }
            }
            region.Dispose();
            base.OnPaint(e);
        }

        /// <summary>
        /// Draws the checkbox square, a square one row height wide at the row's left, then hands
        /// the rest of the row to OnFieldListDrawItem or DrawFieldTextArea.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e) {
            if (e.Index < 0)
                return;
            Rectangle rect = GetItemRectangle(e.Index);
            rect.Width = rect.Height;
            // The themed renderers are created once, on first use, and kept. An indeterminate
            // check state is drawn as unchecked in both branches.
            if (Application.RenderWithVisualStyles) {
                if(_normalCheckboxRenderer == null)
                    _normalCheckboxRenderer = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.UncheckedNormal);
                if(_checkedCheckboxRenderer == null)
                    _checkedCheckboxRenderer = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.CheckedNormal);
                var renderer = GetItemCheckState(e.Index) == CheckState.Checked ? _checkedCheckboxRenderer : _normalCheckboxRenderer;
                renderer.DrawBackground(e.Graphics, rect);
            } else {
                // Without visual styles, the classic box is drawn one pixel smaller on every side.
                rect.Inflate(-1, -1);
                ControlPaint.DrawCheckBox(e.Graphics, rect, GetItemCheckState(e.Index) == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal);
            }

            Rectangle bounds = GetItemRectangle(e.Index);
            MetadataField field;

            // The text area starts one pixel past the square. On a 16-pixel row, text starts at
            // X+17 and the width shrinks by 17.
            bounds.X += bounds.Height + 1;
            bounds.Width -= bounds.Height + 1;
            field = ((TextAndObject)Items[e.Index]).obj as MetadataField;
            // When a field's name is no longer alive, the square stays drawn but the text is
            // skipped.
            if (field != null && field.Name != null && !field.Name.IsAlive())
                return;
            bool cancel = false;
            // Handlers get the text-area bounds and the item state, and can set cancel to draw the
            // row themselves instead of the default columns.
            DataSourceControl.DataSource.QueryBuilder.OnFieldListDrawItem(e.Graphics, bounds, e.State, field, ref cancel);
            if (!cancel)
                DrawFieldTextArea(e.Graphics, bounds, field, e.State);
        }
        
    }
}
