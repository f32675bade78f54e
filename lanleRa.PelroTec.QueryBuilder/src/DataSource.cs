/*
 * Represents one FROM-clause source (table, view, procedure, subquery or function) in the query
 * builder diagram. It wraps the SQLFromSource AST node held in astFromSource and a single
 * DataSourceControl placed on the union page's diagram pane. Position and size are cached in
 * fields and kept in step with the control whenever one exists, so they survive while the control
 * is absent; SaveControlParams and RestoreControlParams move them between the two. UpdateChecks
 * rebuilds the checked-field list from the query's criteria list, and that list drives both the
 * control's check marks and the count prefix in the caption. Layout is stored in XML keyed by the
 * source's generated SQL, and a syntax-provider change triggers a metadata refresh.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanleRa.PelroTec.QueryBuilder
{
    [ToolboxItem(false)]
    public class DataSource : DataSourceBase
    {
        /// <summary>
        /// Set by UpdateDatasourceType during LoadFromAST and read by GetIconIndex to pick the
        /// diagram icon.
        /// </summary>
        private DataSourceType fDatasourceType;

        /// <summary>
        /// Built by UpdateCaption and copied to the control's Text by SetCaption.
        /// </summary>
        private string fCaption;
        /// <summary>
        /// Holds only checked entries. A null entry stands for the all-fields selection, which is
        /// added only when the syntax provider supports it; every other entry is a MetadataField
        /// from the field list.
        /// </summary>
        private ArrayList fCheckedFields;
        /// <summary>
        /// Left, top, width and height form a cache that mirrors the control while it exists and
        /// keeps the last values when it doesn't. RestoreControlParams treats all four being zero
        /// as never positioned.
        /// </summary>
        private int fLeft;
        private int fTop;
        private int fWidth;
        private int fHeight;

        public DataSourceType DatasourceType
        {
            get { return fDatasourceType; }
        }

        /// <summary>
        /// Stored only in the AST; the getter returns an empty string when no alias exists.
        /// </summary>
        public string Alias
        {
            get { return GetAlias(); }
            set { SetAlias(value); }
        }

        public SQLAliasObjectAlias AliasAST
        {
            get { return GetAliasAST(); }
        }

        public string Caption
        {
            get { return fCaption; }
        }

        /// <summary>
        /// Returns null when there is no source node or it has no field list.
        /// </summary>
        public MetadataFieldList Fields
        {
            get { return GetFields(); }
        }

        public SQLFromSource DatasourceAST
        {
            get { return astFromSource; }
        }

        public MetadataObject MetadataObject
        {
            get { return GetMetadataObject(); }
        }

        /// <summary>
        /// The first child in Controls, or null before the control is created.
        /// </summary>
        internal DataSourceControl DSControl
        {
            get { return GetDSControl(); }
        }

        /// <summary>
        /// Each geometry getter first refreshes the cache from the live control, so it returns
        /// current values after the user drags or resizes the box.
        /// </summary>
        public int Left
        {
            get { return GetLeft(); }
            set { SetLeft(value); }
        }

        public int Top
        {
            get { return GetTop(); }
            set { SetTop(value); }
        }

        public int Width
        {
            get { return GetWidth(); }
            set { SetWidth(value); }
        }

        public int Height
        {
            get { return GetHeight(); }
            set { SetHeight(value); }
        }

        public int IconIndex
        {
            get { return GetIconIndex(); }
        }

        /// <summary>
        /// The handler subscribed here must be removed in Dispose, otherwise the context keeps this
        /// object alive and calls it after disposal.
        /// </summary>
        public DataSource(DatasourceGroup AOwner, DatasourceGroup AUpdateParent, QueryBuilder queryBuilder)
            : base(AOwner, AUpdateParent, queryBuilder)
        {
            fCheckedFields = new ArrayList();
            SQLContext.SyntaxProviderChanged += new EventHandler(SQLContext_SyntaxProviderChanged);
        }

        /// <summary>
        /// When only this source is removed (the QueryBuilder itself is not disposing), the group
        /// and query are notified inside BeginUpdate/EndUpdate so their updates are batched. The
        /// finally block guarantees EndUpdate runs even if a notification throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                SQLContext.SyntaxProviderChanged -= new EventHandler(SQLContext_SyntaxProviderChanged);
            if (!QueryBuilder.IsDisposing)
            {
                if (Query != null && Group != null)
                {
                    Query.BeginUpdate();
                    try
                    {
                        Group.NotifyReorderNeeded();
                        Query.NotifyDatasourceDestroying(this);
                        Group = null;
                    }
                    finally
                    {
                        Query.EndUpdate();
                    }
                }
            }
            base.Dispose(disposing);
        }

        private string GetAlias()
        {
            // A missing link anywhere in the chain yields an empty string, never null.
            if (astFromSource == null || astFromSource.Alias == null || astFromSource.Alias.Alias == null)
                return "";
            return astFromSource.Alias.Alias.Token;
        }

        private SQLAliasObjectAlias GetAliasAST()
        {
            if (astFromSource == null)
                return null;
            else
                return astFromSource.Alias;
        }

        /// <summary>
        /// Has three effective cases. An existing alias node with a non-empty value gets its token
        /// replaced and marked case-insensitive; an existing node with an empty value is removed; a
        /// missing node with a non-empty value is created. astFromSource must be non-null here,
        /// since it is used without a check.
        /// </summary>
        protected virtual void SetAlias(string Value)
        {
            // Alias never returns null, so passing null when no alias exists still counts as a
            // change and still reaches the notification below.
            if (Alias != Value)
            {
                if (astFromSource.Alias != null)
                {
                    if (!String.IsNullOrEmpty(Value))
                    {
                    astFromSource.Alias.Alias.Token = Value;
                    astFromSource.Alias.Alias.CaseSensitive = false;
                }
                else
                    {
                        astFromSource.Alias = null;
                    }
                }
                else
                {
                    if (!String.IsNullOrEmpty(Value))
                    {
                        astFromSource.Alias = new SQLAliasObjectAlias(SQLContext);
                        astFromSource.Alias.Alias = new AstTokenIdentifier(SQLContext, Value, false);
                    }
                }
                Query.NotifySQLUpdatedRecursive();
            }
        }

        private int GetHeight()
        {
            Control ctrl = DSControl;
            if (ctrl != null)
            {
                // Copying the control's value into the cache keeps the field valid after the
                // control is destroyed.
                fHeight = ctrl.Height;
                }
            return fHeight;
        }

        private int GetLeft()
        {
            Control ctrl = DSControl;
            if (ctrl != null)
            {
                fLeft = ctrl.Left;
            }
            return fLeft;
        }

        private int GetTop()
        {
            Control ctrl = DSControl;
            if (ctrl != null)
            {
                fTop = ctrl.Top;
            }
            return fTop;
        }

        private int GetWidth()
        {
            Control ctrl = DSControl;
            if (ctrl != null)
            {
                fWidth = ctrl.Width;
            }
            return fWidth;
        }

        /// <summary>
        /// The value is read back from the control after assigning it because WinForms can
        /// constrain the size, for example through MinimumSize or MaximumSize.
        /// </summary>
        private void SetHeight(int Value)
        {
            Control ctrl = DSControl;
            if (ctrl != null)
            {
                ctrl.Height = Value;
                fHeight = ctrl.Height;
            }
            else
            {
                fHeight = Value;
            }
        }

        private void SetLeft(int Value)
        {
            Control ctrl = DSControl;
            if (ctrl != null)
            {
                ctrl.Left = Value;
                fLeft = ctrl.Left;
            }
            else
            {
                fLeft = Value;
            }
        }

        private void SetTop(int Value)
        {
            Control ctrl = DSControl;
            if (ctrl != null)
            {
                ctrl.Top = Value;
                fTop = ctrl.Top;
            }
            else
            {
                fTop = Value;
            }
        }

        private void SetWidth(int Value)
        {
            Control ctrl = DSControl;
            if (ctrl != null)
            {
                ctrl.Width = Value;
                fWidth = ctrl.Width;
            }
            else
            {
                fWidth = Value;
            }
        }

        /// <summary>
        /// GetControlsCount is 1 and CreateControlInternal(0) builds a DataSourceControl, so index
        /// 0 holds that control.
        /// </summary>
        private DataSourceControl GetDSControl()
        {
            if (Controls.Count >= 1)
            {
                return ((DataSourceControl)Controls[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Table, Function and Other all fall through to the table image.
        /// </summary>
        private int GetIconIndex()
        {
            int result;
            switch (DatasourceType)
            {
                case DataSourceType.View:
                    result = QueryBuilder.AddObjectFormOptions.ImageIndexViews;
                    break;

                case DataSourceType.StoredProc:
                    result = QueryBuilder.AddObjectFormOptions.ImageIndexProcs;
                    break;

                case DataSourceType.SubQuery:
                    result = QueryBuilder.AddObjectFormOptions.ImageIndexQueries;
                    break;
                
                default:
                    result = QueryBuilder.AddObjectFormOptions.ImageIndexTables;
                    break;
            }
            return result;
        }

        private MetadataFieldList GetFields()
        {
            if (astFromSource != null && astFromSource.FieldList != null)
                return (astFromSource.FieldList);
            else
                return null;
        }

        /// <summary>
        /// Menu handler for the auto-fit height item added in GetPopupMenu.
        /// </summary>
        protected void TuneHeightEvent(Object sender, System.EventArgs e)
        {
            if (DSControl != null)
                DSControl.SetOptimalHeight();
        }

        protected override void DoAfterUpdated()
        {
            base.DoAfterUpdated();
            // The caption is skipped during disposal, when the control may already be gone.
            if (!IsDisposing)
            UpdateCaption();
        }

        protected override int GetControlsCount()
        {
            return 1;
        }

        /// <summary>
        /// The new control is attached to the union page's diagram pane before it is returned; any
        /// index other than 0 yields null.
        /// </summary>
        protected override Control CreateControlInternal(int i)
        {
            if (i == 0)
            {
                DataSourceControl ctrl = new DataSourceControl(this);
                ctrl.DiagramPane = Query.UnionPage.DiagramPane;
                Query.UnionPage.DiagramPane.Controls.Add(ctrl);
                return ctrl;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Copies the control's geometry into the cache so RestoreControlParams can reapply it to a
        /// recreated control. DSControl must exist when this runs.
        /// </summary>
        protected override void SaveControlParams(int i)
        {
            base.SaveControlParams(i);
            fLeft = DSControl.Left;
            fTop = DSControl.Top;
            fWidth = DSControl.Width;
            fHeight = DSControl.Height;
        }

        /// <summary>
        /// Applies appearance first, then reloads the fields, then geometry, and finally checks, so
        /// the check marks land on the freshly loaded field items.
        /// </summary>
        protected override void RestoreControlParams(int i)
        {
            DSControl.FieldList.BackColor = QueryBuilder.DiagramObjectColor;
            DSControl.FieldList.Font = QueryBuilder.DiagramObjectFont;

            // Reload table/view/procedure field list
            if (astFromSource != null)
                DSControl.ReloadFieldList(SQLContext, ((astFromSource.FieldList)));

            // All four zero means no position was ever stored. The box is sized to fit its content
            // and then placed at a free spot found by FindPos.
            if (fWidth == 0 && fHeight == 0 && fTop == 0 && fLeft == 0)
            {
                // Point is not set
                DSControl.TuneSize();
                fWidth = DSControl.Width;
                fHeight = DSControl.Height;

                Point pt = Query.DiagramPane.FindPos(DSControl);
                DSControl.Left = pt.X;
                DSControl.Top = pt.Y;
            }
            else
            {
                DSControl.Left = fLeft;
                DSControl.Top = fTop;

                // A position was stored but a dimension is zero. For example, Left 120, Top 40,
                // Width 0 keeps the position, fits the size and caches the fitted width and
                // height.
                if (fWidth == 0 || fHeight == 0)
                {
                    DSControl.TuneSize();
                    fWidth = DSControl.Width;
                    fHeight = DSControl.Height;
                }
                else
                {
                    DSControl.Width = fWidth;
                    DSControl.Height = fHeight;
                }
            }
            UpdateChecks();
        }

        /// <summary>
        /// Reapplies the diagram colour and font and repaints the frame, so option changes show on
        /// an existing control.
        /// </summary>
        protected override void UpdateContolParams(int i)
        {
            base.UpdateContolParams(i);
            if (i == 0)
            {
                DSControl.FieldList.BackColor = QueryBuilder.DiagramObjectColor;
                DSControl.FieldList.Font = QueryBuilder.DiagramObjectFont;
                DSControl.RepaintNonClientArea();
            }
        }

        /// <summary>
        /// For a named object the checks run in order table, view, procedure, and the first match
        /// wins. A function counts as Function only when its name is a known procedure; anything
        /// unrecognised becomes Other, and an exception from any check falls back to Table.
        /// </summary>
        protected void UpdateDatasourceType()
        {
            try
            {
                if (astFromSource != null)
                {
                    if (astFromSource is SQLFromObject)
                    {
                        SQLFromObject from = ((SQLFromObject)(astFromSource));
                        if (QueryBuilder.IsNameOfTable(from.FromObj))
                        {
                            fDatasourceType = DataSourceType.Table;
                            return;
                        }
                        if (QueryBuilder.IsNameOfView(from.FromObj))
                        {
                            fDatasourceType = DataSourceType.View;
                            return;
                        }
                        if (QueryBuilder.IsNameOfProcedure(from.FromObj))
                        {
                            fDatasourceType = DataSourceType.StoredProc;
                            return;
                        }
                        fDatasourceType = DataSourceType.Other;
                        return;
                    }
                    else if (astFromSource is SQLFromQuery)
                    {
                        fDatasourceType = DataSourceType.SubQuery;
                        return;
                    }
                    else if (astFromSource is SQLFromFunction)
                    {
                        if (QueryBuilder.IsNameOfProcedure(((SQLFromFunction)(astFromSource)).FromFunction))
                    {
                        fDatasourceType = DataSourceType.Function;
                        return;
                    }
                    else
                    {
                        fDatasourceType = DataSourceType.Other;
                        return;
                    }
                }
                else
                {
                    fDatasourceType = DataSourceType.Other;
                    return;
                }
            }
                // Reached only when astFromSource is null.
                fDatasourceType = DataSourceType.Other;
            }
            catch
            {
                fDatasourceType = DataSourceType.Table;
            }
        }

        /// <summary>
        /// With the caption count option on, checked entries are prefixed to the name. For example,
        /// the all-fields entry plus 3 fields gives "(*3) Orders", the all-fields entry alone gives
        /// "(*) Orders", 2 fields without it give "(2) Orders", and none gives plain "Orders".
        /// </summary>
        protected void UpdateCaption()
        {
            string newCaption = DataSourceName;
            int checkedCnt = fCheckedFields.Count;
            if (QueryBuilder.TableChecksCountInCaption && (checkedCnt > 0))
            {
                if (fCheckedFields.IndexOf(null) != -1)
                {
                    if (checkedCnt - 1 > 0)
                        newCaption = "(*" + (checkedCnt - 1).ToString() + ") " + newCaption;
                    else
                        newCaption = "(*) " + newCaption;
                }
                else
                    newCaption = "(" + checkedCnt.ToString() + ") " + newCaption;
            }
            SetCaption(newCaption);
            if (DSControl != null)
                DSControl.RepaintNonClientArea();
        }

        /// <summary>
        /// A non-empty alias takes precedence over the name supplied by the base class.
        /// </summary>
        protected override string GetDataSourceName()
        {
            if (!String.IsNullOrEmpty(Alias))
                return Alias;
            else
                return base.GetDataSourceName();
        }

        /// <summary>
        /// The getters read the live control, so current positions are saved. The SQL attribute is
        /// the text LoadLayout later uses to find this element.
        /// </summary>
        public override void SaveLayout(XmlDocument ADocument, XmlElement AUnionSubQuery)
        {
            XmlElement DSElement = ADocument.CreateElement("DataSource");
            AUnionSubQuery.AppendChild(DSElement);
            DSElement.SetAttribute("SQL", GetResultSQL(SQLContext.SQLBuilderExpressionForServer));
            DSElement.SetAttribute("X", Left.ToString());
            DSElement.SetAttribute("Y", Top.ToString());
            DSElement.SetAttribute("Height", Height.ToString());
            DSElement.SetAttribute("Width", Width.ToString());
        }

        /// <summary>
        /// Int32.Parse throws if an attribute is missing or not a number, since GetAttribute
        /// returns an empty string for a missing attribute. The setters push the values into the
        /// control, or into the cache if no control exists.
        /// </summary>
        public override void LoadLayout(XmlElement AUnionSubQuery)
        {
            XmlElement DSElement = Helpers.FindChildByNameAndAttribute("DataSource", "SQL", GetResultSQL(SQLContext.SQLBuilderExpressionForServer), AUnionSubQuery);
            if (DSElement != null)
            {
                Left = Int32.Parse(DSElement.GetAttribute("X"));
                Top = Int32.Parse(DSElement.GetAttribute("Y"));
                Width = Int32.Parse(DSElement.GetAttribute("Width"));
                Height = Int32.Parse(DSElement.GetAttribute("Height"));
            }
        }

        /// <summary>
        /// Column prefixes are restored before the context is gathered again, and the
        /// prepare-and-fixup pass then resolves the source against the current metadata. Without a
        /// syntax provider that pass is skipped, but the control's field list and checks are still
        /// reloaded.
        /// </summary>
        public void RefreshMetadata()
        {
            ArrayList tmpEntries = new ArrayList();
            ArrayList tmpFieldsUnknown = new ArrayList();
            if (astFromSource != null && QueryBuilder != null)
            {
                if (SQLContext.SyntaxProvider != null)
                {
                    // Remove prefix
                    astFromSource.RestoreColumnPrefixRecursive(true);

                    GatherPrepareAndFixupContext(tmpEntries, tmpFieldsUnknown, false);
                    astFromSource.PrepareAndFixupRecursive(tmpEntries, tmpFieldsUnknown);
                }

                if (DSControl != null)
                {
                    DSControl.ReloadFieldList(SQLContext, Fields);
                    UpdateChecks();
                }
            }
        }

        /// <summary>
        /// False values are ignored; UpdateChecks clears the list beforehand, so unchecked fields
        /// are simply absent.
        /// </summary>
        private void SetCheckInternal(bool Value, MetadataField AField)
        {
            if (Value)
                fCheckedFields.Add(AField);
        }

        /// <summary>
        /// Rebuilds the check list from scratch. The all-fields entry takes Select from the first
        /// criteria item for this source with no column. Each field takes Select from the first
        /// item whose column name matches it, and defaults to unchecked. The work grows with fields
        /// times criteria items, and SQLContext.SyntaxProvider must be non-null here.
        /// </summary>
        public override void UpdateChecks()
        {
            if (astFromSource != null)
            {
                fCheckedFields.Clear();
                bool AValue;
                CriteriaItem citem;
                if (SQLContext.SyntaxProvider.IsSupportAllTableFieldsSelection())
                {
                    // Check All entries for the current datasource
                    AValue = false;
                    for (int i = 0; i < Query.CriteriaList.Count; i++)
                    {
                        citem = Query.CriteriaList[i];
                        if (citem.ExpressionDatasourceAST == astFromSource && citem.ExpressionColumnAST == null)
                        {
                            AValue = citem.Select;
                            break;
                        }
                    }
                    SetCheckInternal(AValue, null);
                }

                // Check all entries for each field in the datasource
                for (int ifields = 0; ifields < astFromSource.FieldList.Count; ifields++)
                {
                    AValue = false;
                    MetadataField field = astFromSource.FieldList[ifields];
                    for (int i = 0; i < Query.CriteriaList.Count; i++)
                    {
                        citem = Query.CriteriaList[i];
                        if (citem.ExpressionDatasourceAST == astFromSource && citem.ExpressionColumnAST != null && SQLContext.CompareQualifiedNames(citem.ExpressionColumnAST, field.Name) == 0)
                        {
                            AValue = citem.Select;
                            break;
                        }
                    }
                    SetCheckInternal(AValue, field);
                }
                // The control and caption are updated only when a control exists; without one,
                // only the list is kept.
                if (DSControl != null)
                {
                    DSControl.UpdateChecksOnFields(fCheckedFields);
                    UpdateCaption();
                }
            }
        }

        /// <summary>
        /// Inserted at the front so that, as callers walk nested groups, inner sources end up
        /// first.
        /// </summary>
        public override void GetDatasourcesBottomUp(ArrayList l)
        {
            if (astFromSource != null)
                l.Insert(0, astFromSource);
        }

        /// <summary>
        /// The update bracket batches the notifications from loading. The type is worked out only
        /// after the base load and sub-query loading, once the source node is in place.
        /// </summary>
        public override bool LoadFromAST(SQLFromSource fs)
        {
            bool result;
            BeginUpdate();
            try
            {
                result = base.LoadFromAST(fs);
                // Init queries list
                LoadSubQueries(astFromSource);
                UpdateDatasourceType();
            }
            finally
            {
                EndUpdate();
            }
            return result;
        }

        /// <summary>
        /// Returns an empty rectangle at the origin when no control exists.
        /// </summary>
        public Rectangle CalcFieldRect(SQLQualifiedName Field)
        {
            if (DSControl != null)
                return DSControl.CalcFieldRect(Field);
            else
                return new Rectangle(0, 0, 0, 0);
        }

        /// <summary>
        /// Returns the pixel width drawn so the caller can advance its x position, or 0 when
        /// nothing was drawn because the index is -1 or no image list is set.
        /// </summary>
        public int DrawSmallIcon(Graphics g, int x, int y)
        {
            int Index = IconIndex;
            if (Index != -1)
            {
                ImageList imgList = QueryBuilder.AddObjectFormOptions.ImageListSmall;
                if (imgList != null)
                {
                    imgList.Draw(g, x, y, Index);
                    return imgList.ImageSize.Width;
                }
                else
                    return 0;
            }
            else
                return 0;
        }

        /// <summary>
        /// The shared popup menu is cleared and rebuilt on every call, with remove, edit and
        /// auto-fit height items.
        /// </summary>
        public override ContextMenu GetPopupMenu()
        {
            QueryBuilder.PopupMenuClear();
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strRemove", Helpers.strRemove), new System.EventHandler(this.RemoveEvent), false, false, true, null);
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strEdit", Helpers.strEdit), new System.EventHandler(this.OnEditPropsEvent), true, false, true, null);
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strStrAftofitHeight", Helpers.strStrAftofitHeight), new System.EventHandler(this.TuneHeightEvent), false, false, true, null);
            QueryBuilder.PopupMenuCompleted();
            return QueryBuilder.PopupMenu;
        }

        /// <summary>
        /// A single source contributes only itself.
        /// </summary>
        public override void GetDatasources(ArrayList AList)
        {
            AList.Add(this);
        }

        /// <summary>
        /// The height is refit after the refresh because the reloaded field list may have a
        /// different number of rows.
        /// </summary>
        protected void SQLContext_SyntaxProviderChanged(Object sender, System.EventArgs a)
        {
            RefreshMetadata();
            if (DSControl != null)
                DSControl.SetOptimalHeight();
        }

        /// <summary>
        /// The cached caption is always updated; the control's title changes only when the control
        /// exists.
        /// </summary>
        private void SetCaption(string AValue)
        {
            fCaption = AValue;
            if (DSControl != null)
                DSControl.Text = fCaption;
        }

        /// <summary>
        /// Reads astFromSource without a null check, so it must be set before this is called.
        /// </summary>
        private MetadataObject GetMetadataObject()
        {
            return astFromSource.MetadataObject;
        }
    }
}
