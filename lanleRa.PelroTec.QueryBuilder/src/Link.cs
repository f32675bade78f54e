/*
 * Models one join condition between datasources of a query, placed in either the FROM clause or
 * the WHERE clause, together with the single diagram control that draws it. SetLinkParamsInternal
 * is the entry point: it stores the expression AST, builds the list of datasources the expression
 * touches at this group's level, and tries to read the condition as a "simple" two-column link
 * with a left side before the owner and a right side inside it. It then derives each side's
 * inner/outer type, and either computes cardinality from metadata relations or picks side
 * datasources by group position. Group registration follows the DatasourceGroup setter, FlipLink
 * swaps the paired left/right fields together, and SetJoinKindClass writes join-kind changes back
 * into the AST columns or the owning datasource.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using MetadataProvider;

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Hidden from the forms designer toolbox; each Link owns exactly one LinkControl, because
    /// GetControlsCount returns 1.
    /// </summary>
    [ToolboxItem(false)]
    public class Link : ControlOwner
    {
        /// <summary>
        /// Changed only through SetDatasourceGroup, so registration in the group always moves with
        /// this field.
        /// </summary>
        private DatasourceGroup fDatasourceGroup;
        /// <summary>
        /// The datasource whose join this link describes. For FROM-clause links its
        /// FromSource.JoinKind decides the side types. FlipLink and MoveDatasourceIntoGroup can
        /// repoint it.
        /// </summary>
        internal DataSourceBase fDatasourceOwner;
        /// <summary>
        /// The condition AST. The link disposes it in Dispose and reports it as an AST child.
        /// </summary>
        private SQLExpressionItem astLinkExpression;
        /// <summary>
        /// Filled with SQLFromSource nodes by the recursive walk, then rewritten in place to their
        /// DataSource objects, which is the form the other members read.
        /// </summary>
        private ArrayList fReferencedDatasources;
        /// <summary>
        /// Datasources at this group's level that the expression touches. The owner comes first,
        /// then referenced direct members, then subgroups holding the remaining references. The
        /// reference is readonly but the contents are rebuilt.
        /// </summary>
        internal readonly ArrayList Datasources;
        /// <summary>
        /// For simple links this is the datasource of the column placed before the owner; otherwise
        /// CalcLeftDatasource picks it.
        /// </summary>
        internal DataSource fLeftDatasource = null;
        /// <summary>
        /// Inner or Outer, set by CalcLeftTypeInternal, SetJoinKindClass or FlipLink.
        /// </summary>
        private LinkSideType fLeftType;
        private SQLQualifiedName fLeftField;
        /// <summary>
        /// One, Many or Unknown, as set by CalcCardinality; FlipLink swaps it with the right side's
        /// value.
        /// </summary>
        private LinkCardinality fLeftCardinality;
        internal DataSource fRightDatasource = null;
        private LinkSideType fRightType;
        private SQLQualifiedName fRightField;
        private LinkCardinality fRightCardinality;
        /// <summary>
        /// FromClause or Where; decides whether side types come from the owner's JoinKind or from
        /// the columns' outer-join flags.
        /// </summary>
        private LinkPlace fPlace;
        /// <summary>
        /// True only after SetLinkParamsInternal found two distinct columns on two datasources that
        /// fit the before-owner and inside-owner pattern.
        /// </summary>
        private bool fSimple = false;
        internal bool fNewFlag;

        #region Public properties

        /// <summary>
        /// Assigning goes through SetDatasourceGroup, so the link is unregistered from the old
        /// group and registered with the new one.
        /// </summary>
        public DatasourceGroup DatasourceGroup
        {
            get { return fDatasourceGroup; }
            set { SetDatasourceGroup(value); }
        }

        ///<nodoc/>
        public DataSourceBase DatasourceOwner
        {
            get { return fDatasourceOwner; }
        }

        ///<nodoc/>
        internal LinkControl LinkControl
        {
            // Null until CreateControlInternal has stored the control at index 0.
            get { return GetLinkControl(); }
        }

        ///<nodoc/>
        public bool Simple
        {
            get { return fSimple; }
        }

        ///<nodoc/>
        public LinkPlace Place
        {
            get { return fPlace; }
        }

        ///<nodoc/>
        public DataSource LeftDatasource
        {
            get { return fLeftDatasource; }
        }

        ///<nodoc/>
        public LinkSideType LeftType
        {
            get { return fLeftType; }
            internal set { fLeftType = value; }
        }

        ///<nodoc/>
        public SQLQualifiedName LeftField
        {
            get { return fLeftField; }
        }

        ///<nodoc/>
        public LinkCardinality LeftCardinality
        {
            get { return fLeftCardinality; }
        }

        ///<nodoc/>
        public DataSource RightDatasource
        {
            get { return fRightDatasource; }
        }

        ///<nodoc/>
        public LinkSideType RightType
        {
            get { return fRightType; }
            internal set { fRightType = value; }
        }

        ///<nodoc/>
        public SQLQualifiedName RightField
        {
            get { return fRightField; }
        }

        ///<nodoc/>
        public LinkCardinality RightCardinality
        {
            get { return fRightCardinality; }
        }

        ///<nodoc/>
        public SQLExpressionItem LinkExpression
        {
            // Returns the stored AST, which SetLinkParamsInternal assigns.
            get { return GetLinkExpression(); }
            set { SetLinkExpression(value); }
        }

        #endregion

        #region CreateInstance
        /// <summary>
        /// Creates both lists before assigning the group, then registers with AOwner through the
        /// setter. Sides, place and expression stay unset until SetLinkParamsInternal is called.
        /// </summary>
        public Link(DatasourceGroup AOwner, QueryBuilder queryBuilder) : base(AOwner.Query.FromClause, AOwner, queryBuilder)
        {
            fReferencedDatasources = new ArrayList();
            Datasources = new ArrayList();
            fNewFlag = false;
            if (AOwner != null)
            {
                DatasourceGroup = AOwner;
            }
            else
            {
                DatasourceGroup = null;
            }
            fDatasourceOwner = null;
            astLinkExpression = null;
        }
        #endregion

        #region Destructor
        ///<nodoc/>
        protected override void Dispose(bool disposing)
        {
            // Setting the group to null unregisters the link. SetDatasourceGroup skips the reorder
            // notification while IsDisposing is true.
            this.DatasourceGroup = null;
            // The link owns its expression AST, so it disposes it here before the base cleanup.
            if (astLinkExpression != null) { astLinkExpression.Dispose(); astLinkExpression = null; };
            base.Dispose(disposing);
        }
        #endregion

        private SQLExpressionItem GetLinkExpression()
        {
            return astLinkExpression;
        }

        private void SetLinkExpression(SQLExpressionItem Value)
        {
            Value = null;
        }


        /// <summary>
        /// The only control sits at Controls[0]; any count of one or more returns it.
        /// </summary>
        private LinkControl GetLinkControl()
        {
            if (Controls.Count >= 1)
            {
                return (LinkControl)Controls[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Does nothing when the group is unchanged. Otherwise the old and the new group are both
        /// bracketed in BeginUpdate/EndUpdate. The nested finally blocks end the new group's update
        /// before the old one's, even if unregistering or registering throws.
        /// </summary>
        private void SetDatasourceGroup(DatasourceGroup Value)
        {
            DatasourceGroup l1 = null, l2 = null;
            if (fDatasourceGroup != Value)
            {
                l1 = fDatasourceGroup;
                l2 = Value;
                if (l1 != null) { l1.BeginUpdate(); };
                try
                {
                    if (l2 != null) { l2.BeginUpdate(); };
                    try
                    {
                        // The link is unregistered from the old group before the field changes, so
                        // the old group never sees the link as belonging elsewhere while it still
                        // holds it.
                        if (fDatasourceGroup != null)
                        {
                            fDatasourceGroup.UnregisterLink(this);
                            // Reorder notifications are skipped during disposal, when the group is
                            // being cleared rather than rearranged.
                            if (!this.IsDisposing)
                            {
                                fDatasourceGroup.NotifyReorderNeeded();
                            };
                        };

                        fDatasourceGroup = Value;
                        if (fDatasourceGroup != null)
                        {
                            fDatasourceGroup.RegisterLink(this);
                            if (!this.IsDisposing)
                            {
                                fDatasourceGroup.NotifyReorderNeeded();
                            };
                        };
                        // UpdateParent is pointed at the new group as well, including null.
                        UpdateParent = Value;
                    }
                    finally
                    {
                        if (l2 != null) { l2.EndUpdate(); };
                    };
                }
                finally
                {
                    if (l1 != null) { l1.EndUpdate(); };
                };
            };
        }

        /// <summary>
        /// When the owner is a DatasourceGroup, the base receives that query's FROM clause, the
        /// same object the constructor passes to the base.
        /// </summary>
        protected override Component CalcAcOwnerFromOwner(Component AOwner)
        {
            if ((AOwner != null) && (AOwner is DatasourceGroup))
            {
                return ((DatasourceGroup)AOwner).Query.FromClause;
            }
            else
            {
                return base.CalcAcOwnerFromOwner(AOwner);
            };
        }

        protected override int GetControlsCount()
        {
            return 1;
        }

        /// <summary>
        /// Only index 0 produces a control. The new LinkControl is added to the diagram pane of the
        /// group's query and stored in Controls[0]. SendToBack places it behind the sibling
        /// controls on that pane. DatasourceGroup must be set, since its Query is dereferenced.
        /// </summary>
        protected override Control CreateControlInternal(int i)
        {
            if (i == 0)
            {
                LinkControl Result = new LinkControl(this);
                Result.DiagramPane = DatasourceGroup.Query.DiagramPane;
                Result.DiagramPane.Controls.Add(Result);
                Controls[i] = Result;
                Result.SendToBack();
                return Result;
            }
            else
            {
                return null;
            };
        }

        /// <summary>
        /// After the base update, the line is repainted only if the control already exists; before
        /// creation, LinkControl would be null.
        /// </summary>
        protected override void UpdateContolParams(int i)
        {
            base.UpdateContolParams(i);

            if (ControlsCreated)
            {
                LinkControl.Invalidate();
            };
        }

        /// <summary>
        /// The expression is appended after the base's children, and only when one is set.
        /// </summary>
        protected override void GetASTChildren(ArrayList l)
        {
            base.GetASTChildren(l);
            if (astLinkExpression != null) l.Add(astLinkExpression);
        }

        /// <summary>
        /// Without an expression nothing happens, so both lists keep their previous contents.
        /// Otherwise the referenced sources are collected, converted to DataSource objects, and the
        /// same-level list is rebuilt for ADataSourceOwner.
        /// </summary>
        protected void LoadDataSourceList(DataSourceBase ADataSourceOwner)
        {
            if (astLinkExpression != null)
            {
                fReferencedDatasources.Clear();
                // The list is cleared first so that repeated loads do not pile up entries; the
                // recursive walk yields SQLFromSource nodes.
                astLinkExpression.GetReferencedDatasourcesRecursive(fReferencedDatasources);
                {
                    DataSourceBase LDataSource;
                    SQLFromSource LSQLFromSource;
                    object o;
                    for (int i = 0; i < fReferencedDatasources.Count; i++)
                    {
                        o = fReferencedDatasources[i];
                        LSQLFromSource = (SQLFromSource)o;
                        LDataSource = (DataSource)LSQLFromSource.Data;
                        // After this loop every entry is a DataSource, which
                        // RecalcSameLevelDatasources and NotifyDatasourceDestroyingInternal
                        // compare against.
                        fReferencedDatasources[i] = LDataSource;
                    };
                }
                RecalcSameLevelDatasources(ADataSourceOwner);
            };
        }

        /// <summary>
        /// Returns true when some relation of ALeftObject has a child table resolving to
        /// ARightObject, both its key list and child list have one field, and both link fields are
        /// single identifier tokens. The metadata fields must also match the link fields by
        /// qualified name or by AltName. Example: a relation with KeyFields [ID] and ChildFields
        /// [PARENT_ID] matches link fields id and parent_id through the case-insensitive AltName
        /// test.
        /// </summary>
        private bool FindRelation(MetadataObject ALeftObject, MetadataObject ARightObject, SQLQualifiedName ALeftField, SQLQualifiedName ARightField)
        {
            MetadataRelation iRelation;
            MetadataObject iRightObject;
            MetadataField iLeftField;
            MetadataField iRightField;
            int IndexOfIdent;

            for (int i = 0; i < ALeftObject.Relations.Count; i++)
            {
                iRelation = ALeftObject.Relations[i];
                // The child table is found by full name; a relation whose child is not found gives
                // null and fails the identity test below.
                iRightObject = QueryBuilder.MetadataContainer.FindTableByFullName(iRelation.ChildTable);
                // Composite keys, and link fields with more than one name part, never match, so
                // such links get Unknown cardinality.
                if ((iRightObject == ARightObject) && (iRelation.KeyFields.Count == 1) && (iRelation.ChildFields.Count == 1) && (ALeftField.Count == 1) && (ALeftField[0] is AstTokenIdentifier) && (ARightField.Count == 1) && (ARightField[0] is AstTokenIdentifier))
                {
                    // FindFieldByName returns -1 when the field is absent; a missing field on
                    // either side makes this relation fail.
                    IndexOfIdent = ALeftObject.Fields.FindFieldByName(iRelation.KeyFields[0]);
                    if (IndexOfIdent != -1)
                    {
                        iLeftField = ALeftObject.Fields[IndexOfIdent];
                    }
                    else
                    {
                        iLeftField = null;
                    };

                    IndexOfIdent = ARightObject.Fields.FindFieldByName(iRelation.ChildFields[0]);
                    if (IndexOfIdent != -1)
                    {
                        iRightField = ARightObject.Fields[IndexOfIdent];
                    }
                    else
                    {
                        iRightField = null;
                    };

                    if ((iLeftField != null) && (iRightField != null))
                    {
                        // Either the metadata name equals the whole qualified name, or the
                        // alternative name equals the single token with both sides upper-cased.
                        if ((SQLContext.IsQualifiedNamesEqual(iLeftField.Name, ALeftField)) || (iLeftField.AltName.ToUpper() == ALeftField[0].Token.ToUpper()))
                        {
                            if ((SQLContext.IsQualifiedNamesEqual(iRightField.Name, ARightField)) || (iRightField.AltName.ToUpper() == ARightField[0].Token.ToUpper()))
                            {
                                return true;
                            };
                        };
                    };
                };
            };
            // No relation matched in the left-to-right direction.
            return false;
        }

        /// <summary>
        /// Cardinality is computed only when both sides are plain table sources (SQLFromObject)
        /// with fields. A relation from left to right gives left One and right Many, the reverse
        /// relation gives Many and One, and any other case gives Unknown on both. Example: if the
        /// left table's key is the parent of the right field, the link reads one-to-many.
        /// </summary>
        protected void CalcCardinality()
        {
            if ((LeftDatasource != null) && (LeftDatasource.astFromSource != null) && (LeftDatasource.astFromSource is SQLFromObject) && (LeftField != null) && (RightDatasource != null) && (RightDatasource.astFromSource != null) && (RightDatasource.astFromSource is SQLFromObject) && (RightField != null))
            {
                // Both tables are looked up by the FromObj name of their FROM item; a name missing
                // from the metadata container yields null and falls to Unknown.
                MetadataTable LeftObject = QueryBuilder.MetadataContainer.FindTableByFullName(((SQLFromObject)LeftDatasource.astFromSource).FromObj);
                MetadataTable RightObject = QueryBuilder.MetadataContainer.FindTableByFullName(((SQLFromObject)RightDatasource.astFromSource).FromObj);

                if ((LeftObject != null) && (RightObject != null))
                {
                    if (FindRelation(LeftObject, RightObject, LeftField, RightField))
                    {
                        fLeftCardinality = LinkCardinality.One;
                        fRightCardinality = LinkCardinality.Many;
                    }
                    else if (FindRelation(RightObject, LeftObject, RightField, LeftField))
                    {
                        fLeftCardinality = LinkCardinality.Many;
                        fRightCardinality = LinkCardinality.One;
                    }
                    else
                    {
                        fLeftCardinality = LinkCardinality.Unknown;
                        fRightCardinality = LinkCardinality.Unknown;
                    };
                }
                else
                {
                    fLeftCardinality = LinkCardinality.Unknown;
                    fRightCardinality = LinkCardinality.Unknown;
                };
            }
            else
            {
                fLeftCardinality = LinkCardinality.Unknown;
                fRightCardinality = LinkCardinality.Unknown;
            };
        }

        // link operations
        protected void CalcDatasourcesReferencedByLink(ArrayList l)
        {
            Helpers.IListAssign(l, fReferencedDatasources, Helpers.IListAssignOp.laCopy, null);
        }

        /// <summary>
        /// Rebuilds Datasources: the owner first, then referenced datasources found directly in the
        /// group, then the subgroups that contain the remaining references. Example: group [A,
        /// G(B,C), D], owner D, references [A,B,D] gives D; A is added from the first pass, and B
        /// is covered by G, so Datasources is [D, A, G].
        /// </summary>
        internal void RecalcSameLevelDatasources(DataSourceBase ADatasourceOwner)
        {
            if (astLinkExpression != null)
            {
                ArrayList LReferencedDatasources = new ArrayList();
                CalcDatasourcesReferencedByLink(LReferencedDatasources);

                Datasources.Clear();
                if (ADatasourceOwner != null)
                {
                    Datasources.Add(ADatasourceOwner);
                    // The owner is taken out of the working list so it is not added a second time
                    // in the loops below.
                    LReferencedDatasources.Remove(ADatasourceOwner);
                };

                {
                    DataSourceBase LDsItem;
                    // The loop runs backwards so that RemoveAt does not shift entries that are
                    // still unvisited.
                    for (int k = LReferencedDatasources.Count - 1; k >= 0; k--)
                    {
                        LDsItem = (DataSource)LReferencedDatasources[k];
                        // Only datasources with an index in this group are placed here; the others
                        // wait for the subgroup pass.
                        if (DatasourceGroup.IndexOf(LDsItem) != -1)
                        {
                            if (Datasources.IndexOf(LDsItem) == -1)
                            {
                                Datasources.Add(LDsItem);
                            };
                            LReferencedDatasources.RemoveAt(k);
                        };
                    };
                }
                if (LReferencedDatasources.Count > 0)
                {
                    {
                        DataSourceBase p;
                        DatasourceGroup g;
                        for (int i = 0; i < DatasourceGroup.Count; i++)
                        {
                            p = DatasourceGroup[i];
                            if (p is DatasourceGroup)
                            {
                                g = (DatasourceGroup)p;
                                // After one match the inner loop breaks, so each subgroup removes
                                // at most one leftover reference; the subgroup itself is listed
                                // only once.
                                for (int j = LReferencedDatasources.Count - 1; j >= 0; j--)
                                {
                                    if (g.ContainsDatasource((DataSourceBase)LReferencedDatasources[j], true))
                                    {
                                        if (Datasources.IndexOf(g) == -1)
                                        {
                                            Datasources.Add(g);
                                        };
                                        LReferencedDatasources.RemoveAt(j);
                                        break;
                                    };
                                };
                            };
                            // Stops scanning the group as soon as every leftover reference has
                            // been placed.
                            if (LReferencedDatasources.Count == 0)
                            {
                                break;
                            };
                        };
                    }
                };
            };
        }

        /// <summary>
        /// Clears AColumnList, then fills it with the columns the expression references. When there
        /// is more than one, columns with the same quoted simple SQL text are reduced to their
        /// first occurrence while the expression order is kept. Example: a.id = b.id AND a.id &gt;
        /// 0 yields a.id, b.id, a.id and leaves two, so the two-column tests below succeed.
        /// </summary>
        protected static void GetReferencedColumns(SQLExpressionItem AExpression, ArrayList AColumnList)
        {
            AColumnList.Clear();
            if (AExpression != null)
            {
                AExpression.GetReferencedColumnsRecursive(AColumnList);
                if (AColumnList.Count > 1)
                {
                    string LSQL;
                    SortedList LReferencedControls = new SortedList();
                    {
                        SQLObjectColumn LReferencedColumn;
                        for (int i = 0; i < AColumnList.Count; i++)
                        {
                            LReferencedColumn = (SQLObjectColumn)AColumnList[i];
                            LSQL = LReferencedColumn.SimpleSQL(AExpression.SQLContext.SQLBuilderExpressionQuoted);
                            // Only the first column with a given SQL text is registered; later
                            // duplicates are not added as values.
                            if (LReferencedControls.IndexOfKey(LSQL) == -1)
                            {
                                LReferencedControls.Add(LSQL, LReferencedColumn);
                            };
                        };
                    }

                    // Columns that are not registered values, which are the later duplicates, are
                    // removed backwards so that the indexes stay valid.
                    for (int j = AColumnList.Count - 1; j >= 0; j--)
                    {
                        if (LReferencedControls.IndexOfValue(AColumnList[j]) == -1)
                        {
                            AColumnList.RemoveAt(j);
                        };
                    };
                };
            };
        }

        /// <summary>
        /// True when the expression has exactly two distinct columns on two different datasources,
        /// one of them before ADatasourceOwner in its group and the other inside ADatasourceOwner,
        /// in either order. ADatasourceOwner and its Group are dereferenced, so both must be set.
        /// </summary>
        public static bool CanLoadExpressionAsSimpleLink(DataSourceBase ADatasourceOwner, SQLExpressionItem AExpression)
        {
            ArrayList LReferencedColumns;
            SQLObjectColumn LLeftColumn;
            SQLObjectColumn LRightColumn;
            DataSource LLeftDatasource;
            DataSource LRightDatasource;
            DatasourceGroup LGroup;
            bool Result = false;

            if (AExpression != null)
            {
                LReferencedColumns = new ArrayList();
                GetReferencedColumns(AExpression, LReferencedColumns);

                if ((LReferencedColumns.Count == 2))
                {
                    LLeftColumn = (SQLObjectColumn)LReferencedColumns[0];
                    LRightColumn = (SQLObjectColumn)LReferencedColumns[1];

                    if ((LLeftColumn.Datasource != null) && (LRightColumn.Datasource != null) && (LLeftColumn.Datasource.Data != null) && (LRightColumn.Datasource.Data != null) && (LLeftColumn.Datasource.Data != LRightColumn.Datasource.Data))
                    {
                        LLeftDatasource = (DataSource)LLeftColumn.Datasource.Data;
                        LRightDatasource = (DataSource)LRightColumn.Datasource.Data;
                        LGroup = ADatasourceOwner.Group;
                        Result = ((LGroup.ContainsDatasourceBefore(LLeftDatasource, ADatasourceOwner) && ADatasourceOwner.ContainsDatasource(LRightDatasource, true)) || (LGroup.ContainsDatasourceBefore(LRightDatasource, ADatasourceOwner) && ADatasourceOwner.ContainsDatasource(LLeftDatasource, true)));
                    };
                };
            };
            return Result;
        }

        /// <summary>
        /// After outer brackets are removed, the top node must be a binary operator. Its two
        /// distinct columns must come from different FROM items whose datasources belong to the
        /// same Query.
        /// </summary>
        public static bool CanLoadExpressionAsSimpleWhereLink(DatasourceGroup AFromClause, SQLExpressionItem AExpression)
        {
            ArrayList LReferencedColumns;
            SQLExpressionItem LExpression;

            bool Result = false;
            if (AExpression != null)
            {
                LExpression = Helpers.ExpressionRemoveBrackets(AExpression);
                if (LExpression != null && LExpression is SQLExpressionOperatorBinary)
                {
                    LReferencedColumns = new ArrayList();
                    GetReferencedColumns(LExpression, LReferencedColumns);

                    Result = (LReferencedColumns.Count == 2) && (((SQLObjectColumn)LReferencedColumns[0]).Datasource != null) && (((SQLObjectColumn)LReferencedColumns[1]).Datasource != null) && (((SQLObjectColumn)LReferencedColumns[0]).Datasource.Data != null) && (((SQLObjectColumn)LReferencedColumns[1]).Datasource.Data != null) && (((SQLObjectColumn)LReferencedColumns[0]).Datasource != ((SQLObjectColumn)LReferencedColumns[1]).Datasource) && (((DataSource)((SQLObjectColumn)LReferencedColumns[0]).Datasource.Data).Query == ((DataSource)((SQLObjectColumn)LReferencedColumns[1]).Datasource.Data).Query);
                };
            };
            return Result;
        }

        /// <summary>
        /// The order of steps matters. The expression must be stored before LoadDataSourceList,
        /// Datasources must be filled before the count test, Place and owner must be set before the
        /// side types are computed, and Simple must be decided before the choice between
        /// cardinality and side recalculation.
        /// </summary>
        public void SetLinkParamsInternal(DataSourceBase ADatasourceOwner, SQLExpressionItem AST, LinkPlace APlace, bool ANewFlag)
        {
            fNewFlag = ANewFlag;
            fPlace = APlace;
            astLinkExpression = AST;
            fSimple = false;
            fDatasourceOwner = ADatasourceOwner;
            LoadDataSourceList(ADatasourceOwner);

            // A simple link is only attempted when the expression touches one or two same-level
            // entries.
            if (Datasources.Count == 2 || Datasources.Count == 1)
            {
                ArrayList LReferencedColumns = new ArrayList();
                try
                {
                    GetReferencedColumns(astLinkExpression, LReferencedColumns);
                    if (LReferencedColumns.Count == 2)
                    {
                        SQLObjectColumn LTempColumn;
                        SQLObjectColumn LLeftColumn = (SQLObjectColumn)LReferencedColumns[0];
                        SQLObjectColumn LRightColumn = (SQLObjectColumn)LReferencedColumns[1];
                        if (LLeftColumn.Datasource != null && LRightColumn.Datasource != null && LLeftColumn.Datasource.Data != null && LRightColumn.Datasource.Data != null && LLeftColumn.Datasource.Data != LRightColumn.Datasource.Data)
                        {
                            DataSource LTempDatasource;
                            DataSource LLeftDatasource = (DataSource)LLeftColumn.Datasource.Data;
                            DataSource LRightDatasource = (DataSource)LRightColumn.Datasource.Data;
                            // With an owner, the sides are oriented so that left lies before the
                            // owner and right lies inside it. A reversed match swaps both
                            // datasources and columns. A pair fitting neither orientation is
                            // dropped, and the link stays non-simple. Without an owner, the
                            // expression's column order is kept.
                            if (ADatasourceOwner != null)
                            {
                                if (this.DatasourceGroup.ContainsDatasourceBefore(LRightDatasource, ADatasourceOwner) && ADatasourceOwner.ContainsDatasource(LLeftDatasource, true))
                                {
                                    LTempDatasource = LLeftDatasource;
                                    LLeftDatasource = LRightDatasource;
                                    LRightDatasource = LTempDatasource;
                                    LTempColumn = LLeftColumn;
                                    LLeftColumn = LRightColumn;
                                    LRightColumn = LTempColumn;
                                }
                                else if (!this.DatasourceGroup.ContainsDatasourceBefore(LLeftDatasource, ADatasourceOwner) || !ADatasourceOwner.ContainsDatasource(LRightDatasource, true))
                                {
                                    LLeftDatasource = null;
                                    LRightDatasource = null;
                                };
                            };

                            if (LLeftDatasource != null && LRightDatasource != null)
                            {
                                // Only here does a link become simple; the sides and fields come
                                // from the two columns.
                                fSimple = true;
                                SetLeftDatasource(LLeftDatasource);
                                // The stored fields come from Clone called with this link's
                                // SQLContext.
                                fLeftField = (SQLQualifiedName)LLeftColumn.Clone(this.SQLContext);
                                SetRightDatasource(LRightDatasource);
                                fRightField = (SQLQualifiedName)LRightColumn.Clone(this.SQLContext);
                            };
                        };
                    };
                }
                finally
                {
                    // The temporary column list is emptied in every case, including when an
                    // exception is thrown.
                    LReferencedColumns.Clear();
                };
            };

            // Side types are computed for every link, simple or not, and need DatasourceOwner to
            // be set.
            CalcLeftTypeInternal();
            CalcRightTypeInternal();

            LoadSubQueries(astLinkExpression);

            // Only simple links have fields, which is what cardinality needs.
            if (Simple)
            {
                CalcCardinality();
            };

            // Non-simple links get their sides from group positions instead of columns.
            if (!Simple)
            {
                RecalcSideDatasources();
            };
            
        }

        /// <summary>
        /// In the FROM clause, the left side is Outer when the owner's join kind is left outer, and
        /// Inner otherwise, including when there is no join kind. In WHERE, it is Outer when any
        /// referenced column belonging to the owner, searched recursively, carries the OuterJoin
        /// flag.
        /// </summary>
        protected void CalcLeftTypeInternal()
        {
            LinkSideType Result;
            if (Place == LinkPlace.FromClause)
            {
                if (DatasourceOwner.FromSource.JoinKind != null)
                {
                    if (DatasourceOwner.FromSource.JoinKind.IsLeftOuter())
                    {
                        Result = LinkSideType.Outer;
                    }
                    else
                    {
                        Result = LinkSideType.Inner;
                    };
                }
                else
                {
                    Result = LinkSideType.Inner;
                };
            }
            else
            {
                Result = LinkSideType.Inner;
                ArrayList LReferencedColumns = new ArrayList();
                try
                {
                    astLinkExpression.GetReferencedColumnsRecursive(LReferencedColumns);
                    {
                        SQLObjectColumn LReferencedColumn;
                        DataSourceBase LReferencedColumnOwner;
                        for (int i = 0; i < LReferencedColumns.Count; i++)
                        {
                            LReferencedColumn = (SQLObjectColumn)LReferencedColumns[i];
                            if (LReferencedColumn.Datasource != null && LReferencedColumn.Datasource.Data != null)
                            {
                                LReferencedColumnOwner = (DataSourceBase)LReferencedColumn.Datasource.Data;
                                // The first flagged column inside the owner settles the result, so
                                // the loop breaks.
                                if ((DatasourceOwner.ContainsDatasource(LReferencedColumnOwner, true)) && (LReferencedColumn.OuterJoin))
                                {
                                    Result = LinkSideType.Outer;
                                    break;
                                };
                            };
                        };
                    }
                }
                finally
                {
                    LReferencedColumns.Clear();
                };
            };
            fLeftType = Result;
        }

        /// <summary>
        /// Mirrors CalcLeftTypeInternal with right outer joins. In WHERE, it tests flagged columns
        /// that lie outside the owner.
        /// </summary>
        protected void CalcRightTypeInternal()
        {
            LinkSideType Result;
            if (Place == LinkPlace.FromClause)
            {
                if (DatasourceOwner.FromSource.JoinKind != null)
                {
                    if (DatasourceOwner.FromSource.JoinKind.IsRightOuter())
                    {
                        Result = LinkSideType.Outer;
                    }
                    else
                    {
                        Result = LinkSideType.Inner;
                    };
                }
                else
                {
                    Result = LinkSideType.Inner;
                };
            }
            else
            {
                Result = LinkSideType.Inner;
                ArrayList LReferencedColumns = new ArrayList();
                try
                {
                    astLinkExpression.GetReferencedColumnsRecursive(LReferencedColumns);
                    {
                        SQLObjectColumn LReferencedColumn;
                        DataSourceBase LReferencedColumnOwner;
                        for (int i = 0; i < LReferencedColumns.Count; i++)
                        {
                            LReferencedColumn = (SQLObjectColumn)LReferencedColumns[i];
                            if ((LReferencedColumn.Datasource != null) && (LReferencedColumn.Datasource.Data != null))
                            {
                                LReferencedColumnOwner = (DataSourceBase)LReferencedColumn.Datasource.Data;
                                if ((!DatasourceOwner.ContainsDatasource(LReferencedColumnOwner, true)) && (LReferencedColumn.OuterJoin))
                                {
                                    Result = LinkSideType.Outer;
                                    break;
                                };
                            };
                        };
                    }
                }
                finally
                {
                    LReferencedColumns.Clear();
                };
            };
            fRightType = Result;
        }

        /// <summary>
        /// Sets or clears OuterJoin on every referenced column whose datasource data appears in
        /// ADatasources. Each column must have a Datasource, since it is dereferenced.
        /// </summary>
        protected void SetWhereLinkTypeList(LinkSideType ALinkType, ArrayList ADatasources)
        {
            SQLObjectColumn LColumn;

            ArrayList LReferencedColumns = new ArrayList();
            astLinkExpression.GetReferencedColumnsRecursive(LReferencedColumns);

            for (int i = 0; i < LReferencedColumns.Count; i++)
            {
                LColumn = (SQLObjectColumn)LReferencedColumns[i];
                if (ADatasources.IndexOf(LColumn.Datasource.Data) != -1)
                {
                    LColumn.OuterJoin = (ALinkType == LinkSideType.Outer);
                };
            };
        }

        /// <summary>
        /// Single-datasource form: a column's OuterJoin becomes true for Outer and false for Inner
        /// when its datasource data is ADatasource.
        /// </summary>
        protected void SetWhereLinkType(LinkSideType ALinkType, DataSource ADatasource)
        {
            SQLObjectColumn LColumn;

            ArrayList LReferencedColumns = new ArrayList();
            astLinkExpression.GetReferencedColumnsRecursive(LReferencedColumns);

            for (int i = 0; i < LReferencedColumns.Count; i++)
            {
                LColumn = (SQLObjectColumn)LReferencedColumns[i];
                if (ADatasource == LColumn.Datasource.Data)
                {
                    LColumn.OuterJoin = (ALinkType == LinkSideType.Outer);
                };
            };
        }

        /// <summary>
        /// Swaps datasource, type, cardinality and field between the two sides and moves the owner
        /// across. If the owner was the right datasource it becomes the old left one; otherwise it
        /// becomes the old right one. Example: left A, right B, owner B becomes left B, right A,
        /// owner A.
        /// </summary>
        internal void FlipLink()
        {
            DataSource LRightDatasource = this.fRightDatasource;
            LinkSideType LRightType = this.fRightType;
            LinkCardinality LRightCardinality = this.fRightCardinality;
            SQLQualifiedName LRightField = this.fRightField;
            if (fDatasourceOwner == fRightDatasource)
            {
                fDatasourceOwner = fLeftDatasource;
            }
            else
            {
                fDatasourceOwner = fRightDatasource;
            };

            fRightDatasource = fLeftDatasource;
            fRightType = fLeftType;
            fRightCardinality = fLeftCardinality;
            fRightField = fLeftField;

            fLeftDatasource = LRightDatasource;
            fLeftType = LRightType;
            fLeftCardinality = LRightCardinality;
            fLeftField = LRightField;

            // The drawn line is realigned only when its control exists.
            if (ControlsCreated)
            {
                LinkControl.ReAlign();
            };
        }

        /// <summary>
        /// Replaces ADatasource in Datasources with AGroup. If AGroup is already listed, the entry
        /// is removed instead, so the group never appears twice. Example: [D, A, G] moving A into G
        /// gives [D, G]. The owner is repointed the same way.
        /// </summary>
        internal void MoveDatasourceIntoGroup(DataSourceBase ADatasource, DatasourceGroup AGroup)
        {
            int j = Datasources.IndexOf(ADatasource);
            if (j != -1)
            {
                if (Datasources.IndexOf(AGroup) == -1)
                {
                    Datasources[j] = AGroup;
                }
                else
                {
                    Datasources.RemoveAt(j);
                };
            };

            if (fDatasourceOwner == ADatasource)
            {
                fDatasourceOwner = AGroup;
            };
        }

        // notifications
        protected override bool NotifyDatasourceDestroyingInternal(DataSource ADatasource)
        {
            return ((fReferencedDatasources.IndexOf(ADatasource) != -1) || ((this.DatasourceGroup.Count == 2) && (this.DatasourceGroup.IndexOf(ADatasource) != -1)));
        }

        /// <summary>
        /// For a simple WHERE link, it builds the join kind only to read its outer flags. Right
        /// outer makes the right side Outer and flags the left datasource's columns; left outer
        /// makes the left side Outer and flags the right datasource's columns. A non-simple WHERE
        /// link is left unchanged, and a FROM link hands the class to its owner.
        /// </summary>
        public void SetJoinKindClass(Type AJoinKindClass)
        {
            if (Place == LinkPlace.Where)
            {
                if (Simple)
                {
                    // AJoinKindClass needs a constructor that takes the SQLContext; otherwise
                    // Activator.CreateInstance throws.
                    SQLJoinKind LJoinKind = (SQLJoinKind)Activator.CreateInstance(AJoinKindClass, new object[] { SQLContext });

                    if (LJoinKind.IsRightOuter())
                    {
                        fRightType = LinkSideType.Outer;
                        SetWhereLinkType(LinkSideType.Outer, LeftDatasource);
                    }
                    else
                    {
                        fRightType = LinkSideType.Inner;
                        SetWhereLinkType(LinkSideType.Inner, LeftDatasource);
                    };

                    if (LJoinKind.IsLeftOuter())
                    {
                        fLeftType = LinkSideType.Outer;
                        SetWhereLinkType(LinkSideType.Outer, RightDatasource);
                    }
                    else
                    {
                        fLeftType = LinkSideType.Inner;
                        SetWhereLinkType(LinkSideType.Inner, RightDatasource);
                    };
                    return;
                };
                return;
            };
            DatasourceOwner.JoinKindClass = AJoinKindClass;
        }


        // Auxiliary functions
        private DataSource CalcDatasource(DataSourceBase ds)
        {
            while (ds != null && ds is DatasourceGroup)
            {
                if (((DatasourceGroup)ds).Count > 0)
                {
                    ds = ((DatasourceGroup)ds)[0];
                }
                else
                {
                    ds = null;
                };
            };

            return (DataSource)ds;
        }

        /// <summary>
        /// Chooses, among the same-level entries other than the owner, the one with the highest
        /// index in the group, which is the latest in group order. Example: group [A,B,C,D],
        /// Datasources [D,A,B], owner D gives positions 0 and 1, so B.
        /// </summary>
        private DataSource CalcLeftDatasource()
        {
            DataSourceBase LTempDataSource;

            int LPosition = -1;
            int LItemPosition;
            for (int i = Datasources.Count - 1; i >= 0; i--)
            {
                LTempDataSource = (DataSourceBase)Datasources[i];
                if (LTempDataSource != DatasourceOwner)
                {
                    LItemPosition = this.DatasourceGroup.IndexOf(LTempDataSource);
                    if (LItemPosition > LPosition)
                    {
                        LPosition = LItemPosition;
                    };
                };
            };

            // Any found position is accepted, including 0 for the first entry in the group. When
            // nothing is found, the fallback uses the entry just before the owner in the group.
            if (LPosition >= 0)
            {
                LTempDataSource = this.DatasourceGroup[LPosition];
            }
            else
            {
                if (DatasourceOwner != null)
                {
                    LTempDataSource = this.DatasourceGroup[this.DatasourceGroup.IndexOf(DatasourceOwner) - 1];
                }
                else
                {
                    LTempDataSource = null;
                };
            };

            if (LTempDataSource != null)
            {
                return CalcDatasource(LTempDataSource);
            }
            else
            {
                return null;
            };
        }

        /// <summary>
        /// The right side is the owner itself, or the first datasource nested inside it when the
        /// owner is a group.
        /// </summary>
        private DataSource CalcRightDatasource()
        {
            return CalcDatasource(DatasourceOwner);
        }

        /// <summary>
        /// Simple links keep the sides taken from their columns; only the others are recomputed by
        /// position.
        /// </summary>
        internal void RecalcSideDatasources()
        {
            if (!Simple)
            {
                SetLeftDatasource(CalcLeftDatasource());
                SetRightDatasource(CalcRightDatasource());
            };
        }

        /// <summary>
        /// Assigns only when the value differs.
        /// </summary>
        private void SetLeftDatasource(DataSource ADatasource)
        {
            if (LeftDatasource != ADatasource)
            {
                fLeftDatasource = ADatasource;
            };
        }

        /// <summary>
        /// Assigns only when the value differs; no notification or redraw follows here.
        /// </summary>
        private void SetRightDatasource(DataSource ADatasource)
        {
            if (RightDatasource != ADatasource)
            {
                fRightDatasource = ADatasource;
            };
        }
    }
}
