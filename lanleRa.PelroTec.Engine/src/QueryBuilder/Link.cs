/*
 * Holds one join link of the query diagram: it keeps the link's expression tree and works out
 * which members of its DatasourceGroup that expression touches. From that it picks the left and
 * right data sources and fields, the inner or outer type of each side, and the cardinalities taken
 * from metadata relations. SetLinkParamsInternal is the central entry point. It replaces the
 * expression, rebuilds the referenced and same-level lists, detects the simple "column op column"
 * shape, and then computes side types, cardinality and, for non-simple links, the sides from group
 * order. Setting LeftType or RightType maps the pair of side types to a join-kind class. For FROM
 * links that class goes to the owner data source; for WHERE links the expression itself is
 * rewritten through column OuterJoin flags or a "*" on the operator. The link registers itself
 * with its group and owns one LinkControl on that group's diagram pane.
 */
#pragma warning disable 1591
namespace lanleRa.PelroTec.Engine.QueryBuilder {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	[System.ComponentModel.ToolboxItem(false)]
	public class Link: ControlOwner {
		/// <summary>
		/// The base receives the owner's query FROM clause as its AST owner, the same value
		/// CalcAcOwnerFromOwner returns for a group owner.
		/// </summary>
		public Link(DatasourceGroup owner, QueryBuilder queryBuilder): base(owner.Query.FromClause, owner, queryBuilder) {
			fReferencedDatasources = new ArrayList();
			Datasources = new ArrayList();
			fNewFlag = false;

			if (owner != null) {
				// Assigning through the property, not the field, runs SetDatasourceGroup, so the
				// new link is registered with the group at once.
				DatasourceGroup = owner;
			}
			else {
				DatasourceGroup = null;
			}
			// Owner and expression stay unset until SetLinkParamsInternal runs, so side, type and
			// cardinality members hold defaults until then.
			fDatasourceOwner = null;
			astLinkExpression = null;
		}

		/// <summary>
		/// Clearing the group first unregisters the link; the group is not asked to reorder because
		/// IsDisposing is already set at that point.
		/// </summary>
		protected override void Dispose(bool disposing) {
			DatasourceGroup = null;
			// The link owns its expression tree, so it is disposed here and also whenever
			// SetLinkParamsInternal replaces it.
			if (astLinkExpression != null) {
				astLinkExpression.Dispose();
				astLinkExpression = null;
			}
			base.Dispose(disposing);
		}

		private DatasourceGroup fDatasourceGroup = null;

		public DatasourceGroup DatasourceGroup {
			get {
				return fDatasourceGroup;
			}
			set {
				SetDatasourceGroup(value);
			}
		}

		/// <summary>
		/// The data source whose join this link describes; the right side is derived from it.
		/// SetLinkParamsInternal sets it, and FlipLink and MoveDatasourceIntoGroup change it.
		/// </summary>
		internal DataSourceBase fDatasourceOwner;

		public DataSourceBase DatasourceOwner {
			get {
				return fDatasourceOwner;
			}
		}

		/// <summary>
		/// Plain DataSource objects referenced anywhere in the expression, rebuilt by
		/// LoadDataSourceList; sources with no diagram data source are dropped.
		/// </summary>
		private ArrayList fReferencedDatasources;

		/// <summary>
		/// Members at the group's own level that the link touches: the owner first, then directly
		/// contained sources, then nested groups that contain the rest.
		/// </summary>
		internal readonly ArrayList Datasources;

		private LinkPlace fPlace;

		public LinkPlace Place {
			get {
				return fPlace;
			}
		}

		/// <summary>
		/// True only when the expression has exactly two distinct columns from different data
		/// sources, one before the owner in the group and one inside the owner.
		/// </summary>
		private bool fSimple;

		public bool Simple {
			get {
				return fSimple;
			}
		}

		private SQLExpressionItem astLinkExpression;

		public SQLExpressionItem LinkExpression {
			get {
				return GetLinkExpression();
			}
			set {
				SetLinkExpression(value);
			}
		}

		private SQLExpressionItem GetLinkExpression() {
			return astLinkExpression;
		}

		/// <summary>
		/// A reference equal to the current expression does nothing; otherwise owner and place are
		/// kept, the new-flag is reset to false and the old tree is disposed.
		/// </summary>
		private void SetLinkExpression(SQLExpressionItem value) {
			if (value != LinkExpression) {
				SetLinkParamsInternal(DatasourceOwner, value, Place, false);
				if (ControlsCreated) {
					LinkControl.ReAlign();
				}
			}
		}

		public LinkControl LinkControl {
			get {
				return GetLinkControl();
			}
		}

		/// <summary>
		/// Slot 0 of Controls holds the LinkControl once CreateControlInternal has run; before that
		/// this returns null.
		/// </summary>
		private LinkControl GetLinkControl() {
			if (Controls.Count >= 1) {
				return (LinkControl)Controls[0];
			}
			else {
				return null;
			}
		}

		/// <summary>
		/// Both the old and the new group are inside BeginUpdate while the link moves, so each sees
		/// one batched change; the nested finally blocks end both updates even if register or
		/// unregister throws.
		/// </summary>
		private void SetDatasourceGroup(DatasourceGroup value) {
			if (fDatasourceGroup != value) {
				DatasourceGroup oldSelectGrForChanges = fDatasourceGroup;
				DatasourceGroup newSelectGrForChanges = value;
				if (oldSelectGrForChanges != null)
					oldSelectGrForChanges.BeginUpdate();
				try {
					if (newSelectGrForChanges != null)
						newSelectGrForChanges.BeginUpdate();
					try {

						// Unregistering from the old group comes before the field changes, so the
						// old group never keeps a link that points elsewhere.
						if (fDatasourceGroup != null) {
							fDatasourceGroup.UnregisterLink(this);
							if (!IsDisposing) {
								fDatasourceGroup.NotifyReorderNeeded();
							}
						}
						fDatasourceGroup = value;
						if (fDatasourceGroup != null) {
							fDatasourceGroup.RegisterLink(this);
							if (!IsDisposing) {
								fDatasourceGroup.NotifyReorderNeeded();
							}
						}

						UpdateParent = value;
					} finally {
						if (newSelectGrForChanges != null)
							newSelectGrForChanges.EndUpdate();
					}
				} finally {
					if (oldSelectGrForChanges != null)
						oldSelectGrForChanges.EndUpdate();
				}
			}
		}

		/// <summary>
		/// For a group owner the AST owner is that group's query FROM clause, not the group itself.
		/// </summary>
		protected override System.ComponentModel.Component CalcAcOwnerFromOwner(System.ComponentModel.Component owner) {
			if ((owner != null) && (owner is DatasourceGroup)) {
				return ((DatasourceGroup)owner).Query.FromClause;
			}
			else {
				return base.CalcAcOwnerFromOwner(owner);
			}
		}

		protected override int GetControlsCount() {
			return 1;
		}

		/// <summary>
		/// Only index 0 exists, matching GetControlsCount; any other index yields null.
		/// </summary>
		protected override Control CreateControlInternal(int i) {
			if (i == 0) {
				LinkControl tempControl = new LinkControl(this);
				// The control lives on the query's diagram pane, so DatasourceGroup must be set
				// before controls are created.
				tempControl.DiagramPane = DatasourceGroup.Query.DiagramPane;
				tempControl.DiagramPane.GetControl().Controls.Add(tempControl);
				Controls[i] = tempControl;
				// Sending the line to the back of the pane's z-order lets the data source controls
				// it joins draw over it.
				tempControl.SendToBack();
				return tempControl;
			}
			return null;
		}

		protected override void UpdateContolParams(int i) {
			base.UpdateContolParams(i);
			if (ControlsCreated) {
				LinkControl.Invalidate();
			}
		}

		/// <summary>
		/// Adding the link expression lets AST traversals that start at this link reach the join
		/// condition.
		/// </summary>
		protected override void GetASTChildren(ArrayList l) {
			base.GetASTChildren(l);
			if (astLinkExpression != null) {
				l.Add(astLinkExpression);
			}
		}

		#region Link Metadata Search
		/// <summary>
		/// Without an expression nothing is rebuilt, so fReferencedDatasources and Datasources keep
		/// their previous contents.
		/// </summary>
		protected void LoadDataSourceList(DataSourceBase dataSourceOwner) {
			if (astLinkExpression != null) {
				SQLFromSource x;

				fReferencedDatasources.Clear();
				astLinkExpression.GetReferencedDatasourcesRecursive(fReferencedDatasources);
				// Walks backwards so RemoveAt does not shift entries that have not been checked
				// yet.
				for (int i = fReferencedDatasources.Count - 1; i >= 0; i--) {
					if (((SQLFromSource)fReferencedDatasources[i]).Data == null) {
						fReferencedDatasources.RemoveAt(i);
					}
				}
				// Each SQLFromSource is replaced in place by the DataSource in its Data, so later
				// code compares diagram data sources, not AST nodes.
				for (int i = 0; i < fReferencedDatasources.Count; i++) {
					x = (SQLFromSource)fReferencedDatasources[i];
					var dataSource = (DataSource)x.Data;
					fReferencedDatasources[i] = dataSource;
				}
				RecalcSameLevelDatasources(dataSourceOwner);
			}
		}

		/// <summary>
		/// Scans leftObject's relations for one whose child table resolves to rightObject, with a
		/// single key field and a single child field, where both link fields are single plain
		/// identifiers. It then requires the key field to match leftField and the child field to
		/// match rightField. Example: a relation on Customers with child Orders, key Id and child
		/// CustomerId matches the fields Id and CustomerId, but not CustomerId and Id; the caller
		/// tries that reversed order separately.
		/// </summary>
		private MetadataRelation FindRelation(MetadataObject leftObject, MetadataObject rightObject, SQLQualifiedName leftField, SQLQualifiedName rightField) {
			for (int i = 0; i < leftObject.Relations.Count; i++) {
				MetadataRelation rel = leftObject.Relations[i];
				if ((QueryBuilder.MetadataContainer.FindTableByFullName(rel.ChildTable) == rightObject) && 
					(rel.KeyFields.Count == 1) && (rel.ChildFields.Count == 1)
					&& (leftField.Count == 1) && (leftField[0] is AstTokenIdentifier) &&
					(rightField.Count == 1) && (rightField[0] is AstTokenIdentifier)) {
					MetadataField field1, field2;
                                        // FindFieldByName returns -1 when the relation names a
                                        // field the table no longer has; the relation is then
                                        // skipped.
                                        int ind = leftObject.Fields.FindFieldByName(rel.KeyFields[0]);
					if (ind != -1) {
						field1 = leftObject.Fields[ind];
					}
					else {
						field1 = null;
					}
					ind = rightObject.Fields.FindFieldByName(rel.ChildFields[0]);
					if (ind != -1) {
						field2 = rightObject.Fields[ind];
					}
					else {
						field2 = null;
					}
					if ((field1 != null) && (field2 != null)) {
#pragma warning disable 612
						// A field matches either by qualified-name equality or by its AltName,
						// compared case-insensitively through ToUpper.
						if ((SQLContext.IsQualifiedNamesEqual(field1.Name, leftField)   || field1.AltName.ToUpper() == leftField[0].Token.ToUpper()) &&
                                                    (SQLContext.IsQualifiedNamesEqual(field2.Name, rightField)  || field2.AltName.ToUpper() == rightField [0].Token.ToUpper())) {
#pragma warning restore 612
							return rel;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Both sides must be plain table objects with fields and found in metadata; anything else
		/// leaves both cardinalities Unknown.
		/// </summary>
		protected void CalcCardinality() {
			// A relation cardinality is converted by using its numeric value as an index into
			// LinkCardinality's values in ascending order, so the two enums must line up position
			// by position.
			LinkCardinality[] cards = (LinkCardinality[])Enum.GetValues(typeof(LinkCardinality));
			if ((LeftDatasource != null) && (LeftDatasource.FromSource != null) && (LeftDatasource.FromSource is SQLFromObject) &&
				(LeftField != null) &&
				(RightDatasource != null) && (RightDatasource.FromSource != null) && (RightDatasource.FromSource is SQLFromObject) &&
				(RightField != null)) {
				MetadataTable leftTable = QueryBuilder.MetadataContainer.FindTableByFullName((SQLQualifiedName)((SQLFromObject)LeftDatasource.FromSource).FromObj);
				MetadataTable rightTable = QueryBuilder.MetadataContainer.FindTableByFullName((SQLQualifiedName)((SQLFromObject)RightDatasource.FromSource).FromObj);
				if ((leftTable != null) && (rightTable != null)) {
					// First pass: the left table is the key table, so the left side gets the key
					// cardinality and the right side the child's; Inverted swaps them.
					MetadataRelation rel = FindRelation(leftTable, rightTable, LeftField, RightField);
					if (rel != null) {
						if (!rel.Inverted) {
							fLeftCardinality = cards[(int)rel.KeyCardinality];
							fRightCardinality = cards[(int)rel.ChildCardinality];
						}
						else {
							fLeftCardinality = cards[(int)rel.ChildCardinality];
							fRightCardinality = cards[(int)rel.KeyCardinality];
						}
					}
					else {
						// Second pass with the tables reversed: now the right table is the key
						// table, so the left side gets the child cardinality. Example: left
						// Orders, right Customers, relation on Customers gives left the child
						// value and right the key value.
						rel = FindRelation(rightTable, leftTable, RightField, LeftField);
						if (rel != null) {
							if (!rel.Inverted) {
								fLeftCardinality = cards[(int)rel.ChildCardinality];
								fRightCardinality = cards[(int)rel.KeyCardinality];
							}
							else {
								fLeftCardinality = cards[(int)rel.KeyCardinality];
								fRightCardinality = cards[(int)rel.ChildCardinality];
							}
						}
						else {
							fLeftCardinality = LinkCardinality.Unknown;
							fRightCardinality = LinkCardinality.Unknown;
						}
					}
				}
				else {
					fLeftCardinality = LinkCardinality.Unknown;
					fRightCardinality = LinkCardinality.Unknown;
				}
			}
			else {
				fLeftCardinality = LinkCardinality.Unknown;
				fRightCardinality = LinkCardinality.Unknown;
			}
		}
		#endregion

		/// <summary>
		/// Fills l from the cached referenced list.
		/// </summary>
		protected void CalcDatasourcesReferencedByLink(ArrayList l) {
			Helpers.IListAssign(l, fReferencedDatasources, Helpers.IListAssignOp.Copy);
		}

		#region Side logic
		internal void RecalcSameLevelDatasources(DataSourceBase datasourceOwner) {
			if (astLinkExpression != null) {
				// A fresh list is used so the removals below never touch fReferencedDatasources.
				ArrayList tempReferencedDatasources = new ArrayList();
				CalcDatasourcesReferencedByLink(tempReferencedDatasources);
				Datasources.Clear();
				// The owner always comes first and is removed from the pending list, so it is not
				// added twice.
				if (datasourceOwner != null) {
					Datasources.Add(datasourceOwner);
					tempReferencedDatasources.Remove(datasourceOwner);
				}
				// Direct members of the group are taken as they are; duplicates are skipped and
				// each matched source leaves the pending list.
				for (int i = tempReferencedDatasources.Count - 1; i >= 0; i--) {
					DataSourceBase tempDatasource = (DataSource)tempReferencedDatasources[i];
					if (DatasourceGroup.IndexOf(tempDatasource) != -1) {
						if (Datasources.IndexOf(tempDatasource) == -1) {
							Datasources.Add(tempDatasource);
						}
						tempReferencedDatasources.RemoveAt(i);
					}
				}
				// Sources still pending live inside nested groups, so the enclosing group at this
				// level is added instead. Example: group [A, B, G(C, D)], owner G, expression on A
				// and C gives Datasources [G, A]; C maps to G, which is already present.
				if (tempReferencedDatasources.Count > 0) {
					for (int i = 0; i < DatasourceGroup.Count; i++) {
						DataSourceBase ds = DatasourceGroup[i];
						if (ds is DatasourceGroup) {
							for (int j = tempReferencedDatasources.Count - 1; j >= 0; j--) {
								if (((DatasourceGroup)ds).ContainsDatasource((DataSourceBase)tempReferencedDatasources[j], true)) {
									if (Datasources.IndexOf(ds) == -1) {
										Datasources.Add(ds);
									}
									tempReferencedDatasources.RemoveAt(j);
									// One referenced source is enough to add a nested group; the
									// loop moves on to the next member, and sources left over at
									// the end are ignored.
									break;
								}
							}
						}
						if (tempReferencedDatasources.Count == 0) {
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Collects all columns of the expression and then drops repeats that have the same quoted
		/// SQL text, keeping the first object seen for each text. Example: "a.x = a.x + b.y" gives
		/// [a.x, a.x, b.y] and ends as [a.x, b.y]. With zero or one column the list is left as
		/// collected.
		/// </summary>
		protected static void GetReferencedColumns(SQLExpressionItem expression, ArrayList columnList) {
			columnList.Clear();
			if (expression != null) {
				expression.GetReferencedColumnsRecursive(columnList);
				if (columnList.Count > 1) {
					SortedList li = new SortedList();
                                        for (int i = 0; i < columnList.Count; i++) {
						SQLObjectColumn col = (SQLObjectColumn)columnList[i];
                                                string colName = col.SimpleSQL(expression.SQLContext.SQLBuilderExpressionQuoted);
						if (li.IndexOfKey(colName) == -1) {
                                                        li.Add(colName, col);
						}
					}
                                        // удаляются одинаковые поля
                                        for (int i = columnList.Count - 1; i >= 0; i--) {
						// A column is kept only if it is the object stored under its text in the
						// sorted list, so the later copies are removed.
						if (li.IndexOfValue(columnList[i]) == -1) {
							columnList.RemoveAt(i);
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies the same test SetLinkParamsInternal uses to set Simple: two distinct columns on
		/// different data sources, one before datasourceOwner in its group and the other inside
		/// datasourceOwner, in either order. datasourceOwner must be non-null because its Group is
		/// read.
		/// </summary>
		public static bool CanLoadExpressionAsSimpleLink(DataSourceBase datasourceOwner, SQLExpressionItem expression) {
			bool r = false;
			if (expression != null) {
				ArrayList fields = new ArrayList();
				GetReferencedColumns(expression, fields);
				if (fields.Count == 2) {
					var leftCol = (SQLObjectColumn)fields[0];
					var rightCol = (SQLObjectColumn)fields[1];
					if ((leftCol.Datasource != null) && (rightCol.Datasource != null) &&
						(leftCol.Datasource.Data != null) && (rightCol.Datasource.Data != null) &&
						(leftCol.Datasource.Data != rightCol.Datasource.Data)) {
						var leftTable = (DataSource)leftCol.Datasource.Data;
						var rightTable = (DataSource)rightCol.Datasource.Data;
						var group = datasourceOwner.Group;
						r = (group.ContainsDatasourceBefore(leftTable, datasourceOwner) && datasourceOwner.ContainsDatasource(rightTable, true)) ||
							(group.ContainsDatasourceBefore(rightTable, datasourceOwner) && datasourceOwner.ContainsDatasource(leftTable, true));
					}
				}

			}
			return r;
		}

                /// <summary>
                /// Looks only at the topmost binary operator of the expression and requires exactly
                /// two distinct columns whose sources differ and belong to the same query.
                /// </summary>
                public static bool CanLoadExpressionAsSimpleWhereLink(DatasourceGroup fromClause, SQLExpressionItem expression) {
			bool r = false;
                        SQLExpressionOperatorBinary expr;
			if (expression != null) {
                                expr = Helpers.ExpressionGetTompostBinaryOperator(expression);
				if (expr != null) {
					ArrayList fields = new ArrayList();
					GetReferencedColumns(expr, fields);
					r = (fields.Count == 2) &&
						(((SQLObjectColumn)fields[0]).Datasource != null) && (((SQLObjectColumn)fields[1]).Datasource != null) &&
						(((SQLObjectColumn)fields[0]).Datasource.Data != null) && (((SQLObjectColumn)fields[1]).Datasource.Data != null) &&
						(((SQLObjectColumn)fields[0]).Datasource != ((SQLObjectColumn)fields[1]).Datasource) &&
						(((DataSource)((SQLObjectColumn)fields[0]).Datasource.Data).Query == ((DataSource)((SQLObjectColumn)fields[1]).Datasource.Data).Query);
				}
			}
			return r;
		}

		/// <summary>
		/// After this call the link owns ast and disposes it later. The order matters: the
		/// reference lists must exist before the simple test, sides before side types, and the
		/// simple flag before cardinality or side recalculation.
		/// </summary>
		public void SetLinkParamsInternal(DataSourceBase datasourceOwner, SQLExpressionItem ast, LinkPlace place, bool newFlag) {
			fNewFlag = newFlag;
			fPlace = place;
			if (astLinkExpression != null) {
				astLinkExpression.Dispose();
			}
			astLinkExpression = ast;
			fSimple = false;
			fDatasourceOwner = datasourceOwner;
			LoadDataSourceList(datasourceOwner);
			// The simple test runs only when the expression touches one or two same-level members;
			// with more, the side fields keep their earlier values.
			if ((Datasources.Count == 1) || (Datasources.Count == 2)) {
                                ArrayList fields = new ArrayList();
                                try
				{
                                        GetReferencedColumns(astLinkExpression, fields);
                                        if (fields.Count == 2) {
                                                SQLObjectColumn leftCol = (SQLObjectColumn)fields[0];
                                                SQLObjectColumn rightCol = (SQLObjectColumn)fields[1];
                                                if ((leftCol.Datasource != null) && (rightCol.Datasource != null) &&
                                                        (leftCol.Datasource.Data != null) && (rightCol.Datasource.Data != null) &&
                                                        (leftCol.Datasource.Data != rightCol.Datasource.Data)) {
                                                        DataSource leftTable = (DataSource)leftCol.Datasource.Data;
                                                        DataSource rightTable = (DataSource)rightCol.Datasource.Data;
                                                        // The columns are reordered so the left one is
                                                        // before the owner and the right one is inside it.
                                                        // Example: owner Orders and "Orders.CustId =
                                                        // Customers.Id" with Customers earlier, so the sides
                                                        // are swapped. If neither order fits, both tables
                                                        // become null and the link stays non-simple.
                                                        if (datasourceOwner != null) {
                                                                if (DatasourceGroup.ContainsDatasourceBefore(rightTable, datasourceOwner) && datasourceOwner.ContainsDatasource(leftTable, true)) {
                                                                        DataSource t = leftTable;
                                                                        leftTable = rightTable;
                                                                        rightTable = t;
                                                                        SQLObjectColumn tc = leftCol;
                                                                        leftCol = rightCol;
                                                                        rightCol = tc;
                                                                } else if (!DatasourceGroup.ContainsDatasourceBefore(leftTable, datasourceOwner) || !datasourceOwner.ContainsDatasource(rightTable, true)) {
                                                                        leftTable = null;
                                                                        rightTable = null;
                                                                }
                                                        }
                                                        if ((leftTable != null) && (rightTable != null)) {
                                                                fSimple = true;
                                                                SetLeftDatasource(leftTable);
                                                                if (fLeftField != null) {
                                                                        fLeftField.Dispose();
                                                                }
                                                                // The link keeps clones in its own SQLContext and
                                                                // disposes any previous field, so the fields survive
                                                                // changes to the expression tree.
                                                                fLeftField = leftCol.Clone(SQLContext);
                                                                SetRightDatasource(rightTable);
                                                                if (fRightField != null) {
                                                                        fRightField.Dispose();
                                                                }
                                                                fRightField = rightCol.Clone(SQLContext);
                                                        }
                                                }
                                        } else {
                                                fSimple = false;
                                                SetLeftDatasource(null);
                                                if (fLeftField != null) {
                                                        fLeftField.Dispose();
                                                        fLeftField = null;
                                                }
                                                SetRightDatasource(null);
                                                if (fRightField != null) {
                                                        fRightField.Dispose();
                                                        fRightField = null;
                                                }
                                        }
                                }
                                finally {
                                        fields.Clear();
                                }
			}

			// Side types come after sides because the WHERE branch compares operands with
			// LeftDatasource and RightDatasource.
			CalcLeftTypeInternal();
			CalcRightTypeInternal();

			LoadSubQueries(astLinkExpression);

			if (Simple) {
				CalcCardinality();
			}
			else {
				ResetCardinality();
			}

			// Non-simple links get their sides from the group order, since they have no two
			// columns to name the tables.
			if (!Simple) {
				RecalcSideDatasources();
			}
		}

		#endregion

		#region Inner/outer calculation
		/// <summary>
		/// In FROM place the left side is outer when the owner's join kind is left outer;
		/// DatasourceOwner and its FromSource must be set.
		/// </summary>
		protected void CalcLeftTypeInternal() {
			LinkSideType t;
			if (Place == LinkPlace.From) {
				if (DatasourceOwner.FromSource.JoinKind != null) {
					if (DatasourceOwner.FromSource.JoinKind.IsLeftOuter()) {
						t = LinkSideType.Outer;
					}
					else {
						t = LinkSideType.Inner;
					}
				}
				else {
					t = LinkSideType.Inner;
				}
			}
			else { // Where Link
				// In WHERE place, an OuterJoin-flagged column inside the owner, the right side,
				// makes the left side outer. This matches SetJoinKindClass, which flags the right
				// data source for a left outer join.
				t = LinkSideType.Inner;
				ArrayList l = new ArrayList();
				try {
					astLinkExpression.GetReferencedColumnsRecursive(l);
					for (int i = 0; i < l.Count; i++) {
						SQLObjectColumn column = (SQLObjectColumn)l[i];
						if ((column.Datasource != null) && (column.Datasource.Data != null)) {
							var datasource = (DataSourceBase)column.Datasource.Data;
							if (DatasourceOwner.ContainsDatasource(datasource, true) && (column.OuterJoin)) {
								t = LinkSideType.Outer;
								break;
							}
						}
					}
					if (t == LinkSideType.Inner) {
                                                // Without OuterJoin flags, "*=" whose left operand
                                                // references only the left data source marks it
                                                // outer. Example: "A.x *= B.y" with A on the left
                                                // gives Outer. "=*" is checked against the right
                                                // operand in the same way.
                                                SQLExpressionOperatorBinary o = Helpers.ExpressionGetTompostBinaryOperator(astLinkExpression);
						if (o != null) {
							l.Clear();
							if ((o.OperatorObj != null) && (o.OperatorObj.OperatorName == "*=") && (o.LExpression != null)) {
								o.LExpression.GetReferencedDatasourcesRecursive(l);
								if ((l.Count == 1) && (l[0] == LeftDatasource.FromSource)) {
									t = LinkSideType.Outer;
								}
							}
							else if ((o.OperatorObj != null) && (o.OperatorObj.OperatorName == "=*") && (o.RExpression != null)) {
								o.RExpression.GetReferencedDatasourcesRecursive(l);
								if ((l.Count == 1) && (l[0] == LeftDatasource.FromSource)) {
									t = LinkSideType.Outer;
								}
							}
						}
					}
				} finally {
					l.Clear();
				}
			}
			fLeftType = t;
		}

		/// <summary>
		/// Mirror of CalcLeftTypeInternal. An OuterJoin-flagged column outside the owner makes the
		/// right side outer, and a "*" operator counts when its starred operand references only the
		/// right data source.
		/// </summary>
		protected void CalcRightTypeInternal() {
			LinkSideType t;
			if (Place == LinkPlace.From) {
				if (DatasourceOwner.FromSource.JoinKind != null) {
					if (DatasourceOwner.FromSource.JoinKind.IsRightOuter()) {
						t = LinkSideType.Outer;
					}
					else {
						t = LinkSideType.Inner;
					}
				}
				else {
					t = LinkSideType.Inner;
				}
			}
			else { // Where Link
				t = LinkSideType.Inner;
				ArrayList l = new ArrayList();
				try {
					astLinkExpression.GetReferencedColumnsRecursive(l);
					for (int i = 0; i < l.Count; i++) {
						var column = (SQLObjectColumn)l[i];
						if ((column.Datasource != null) && (column.Datasource.Data != null)) {
							var datasource = (DataSourceBase)column.Datasource.Data;
							if (!DatasourceOwner.ContainsDatasource(datasource, true) && (column.OuterJoin)) {
								t = LinkSideType.Outer;
								break;
							}
						}
					}
					if (t == LinkSideType.Inner) {
                                                SQLExpressionOperatorBinary o = Helpers.ExpressionGetTompostBinaryOperator(astLinkExpression);
						if (o != null) {
							l.Clear();
							if ((o.OperatorObj != null) && (o.OperatorObj.OperatorName == "*=") && (o.LExpression != null)) {
								o.LExpression.GetReferencedDatasourcesRecursive(l);
								if ((l.Count == 1) && (l[0] == RightDatasource.FromSource)) {
									t = LinkSideType.Outer;
								}
							}
							else if ((o.OperatorObj != null) && (o.OperatorObj.OperatorName == "=*") && (o.RExpression != null)) {
								o.RExpression.GetReferencedDatasourcesRecursive(l);
								if ((l.Count == 1) && (l[0] == RightDatasource.FromSource)) {
									t = LinkSideType.Outer;
								}
							}
						}
					}
				} finally {
					l.Clear();
				}
			}
			fRightType = t;
		}
		#endregion

		#region WhereLinkType
		/// <summary>
		/// Adds or removes the "*" on the topmost binary operator for the operand that references
		/// datasource: a leading "*" for the left operand and a trailing one for the right.
		/// Example: "=" with the data source on the left and Outer becomes "*="; Inner turns "*="
		/// back into "=".
		/// </summary>
		protected void SetWhereLinkTypeTransactSQL(LinkSideType linkType, DataSource datasource) {
                        SQLExpressionOperatorBinary o;
			ArrayList l = new ArrayList();
                        o = Helpers.ExpressionGetTompostBinaryOperator(astLinkExpression);
			if ((o != null) && (o.LExpression != null)) {
				l.Clear();
				o.LExpression.GetReferencedDatasourcesRecursive(l);
				if (l.IndexOf(datasource.FromSource) != -1) {
					if (linkType == LinkSideType.Inner) {
						// The length check keeps an empty operator name from being indexed.
						if ((o.OperatorObj != null) && (o.OperatorObj.OperatorName.Length > 0) && (o.OperatorObj.OperatorName[0] == '*')) {
							o.OperatorObj.OperatorName = o.OperatorObj.OperatorName.Substring(1, o.OperatorObj.OperatorName.Length - 1);
						}
					}
					else {
						if ((o.OperatorObj != null) && (o.OperatorObj.OperatorName.Length > 0) && (o.OperatorObj.OperatorName[0] != '*')) {
							o.OperatorObj.OperatorName = "*" + o.OperatorObj.OperatorName;
						}
					}
				}
			}
			if ((o != null) && (o.LExpression != null)) {
				l.Clear();
				o.RExpression.GetReferencedDatasourcesRecursive(l);
				if (l.IndexOf(datasource.FromSource) != -1) {
					if (linkType == LinkSideType.Inner) {
						if ((o.OperatorObj != null) && (o.OperatorObj.OperatorName.Length > 0) && (o.OperatorObj.OperatorName[o.OperatorObj.OperatorName.Length - 1] == '*')) {
							o.OperatorObj.OperatorName = o.OperatorObj.OperatorName.Substring(0, o.OperatorObj.OperatorName.Length - 1);
						}
					}
					else {
						if ((o.OperatorObj != null) && (o.OperatorObj.OperatorName.Length > 0) && (o.OperatorObj.OperatorName[o.OperatorObj.OperatorName.Length - 1] != '*')) {
							o.OperatorObj.OperatorName = o.OperatorObj.OperatorName + "*";
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Swaps every left and right member. The owner moves to the other side: if it was the
		/// right data source it becomes the left one, otherwise it becomes the right one. The
		/// expression itself is not changed.
		/// </summary>
		internal void FlipLink() {
			DataSource leftDs = fRightDatasource;
			LinkSideType lsc = fRightType;
			LinkCardinality lc = fRightCardinality;
			SQLQualifiedName lf = fRightField;
			if (fDatasourceOwner == fRightDatasource) {
				fDatasourceOwner = fLeftDatasource;
			}
			else {
				fDatasourceOwner = fRightDatasource;
			}
			fRightDatasource = fLeftDatasource;
			fRightType = fLeftType;
			fRightCardinality = fLeftCardinality;
			fRightField = fLeftField;
			fLeftDatasource = leftDs;
			fLeftType = lsc;
			fLeftCardinality = lc;
			fLeftField = lf;
			if (ControlsCreated) {
				LinkControl.ReAlign();
			}
		}

		/// <summary>
		/// When a data source is wrapped into a group, its entry is replaced by the group, or
		/// removed if the group is already listed, so entries stay unique; the owner follows the
		/// same move.
		/// </summary>
		internal void MoveDatasourceIntoGroup(DataSourceBase datasource, DatasourceGroup group) {
			int pos = Datasources.IndexOf(datasource);
			if (pos != -1) {
				if (Datasources.IndexOf(group) == -1) {
					Datasources[pos] = group;
				}
				else {
					Datasources.RemoveAt(pos);
				}
			}
			if (fDatasourceOwner == datasource) {
				fDatasourceOwner = group;
			}
		}

		/// <summary>
		/// Set only by SetLinkParamsInternal from its caller's argument; the constructor and
		/// SetLinkExpression leave it false.
		/// </summary>
		internal bool fNewFlag;

		#region Notify
		/// <summary>
		/// Reports that the link is affected when the destroyed source is referenced by its
		/// expression, or when the group has just two members and one of them goes.
		/// </summary>
		protected override bool NotifyDatasourceDestroyingInternal(DataSource datasource) {
			return (fReferencedDatasources.IndexOf(datasource) != -1) ||
				((DatasourceGroup.Count == 2) && ((DatasourceGroup.IndexOf(datasource) != -1)));
		}
		#endregion

		/// <summary>
		/// FROM links hand the join kind to the owner. WHERE links change only when Simple, by
		/// rewriting the expression. joinKindClass needs a constructor that takes an SQLContext;
		/// the temporary instance only answers IsLeftOuter and IsRightOuter and is disposed
		/// afterwards.
		/// </summary>
		public void SetJoinKindClass(Type joinKindClass) {
			if (Place == LinkPlace.Where) {
				if (Simple) {
					using (
						var joinKind = (SQLJoinKind)Activator.CreateInstance(joinKindClass, SQLContext)
						) {
						// Oracle style puts the outer-join flag on the opposite side's columns.
						// Example: a full join flags both sides, and a left join flags only the
						// right data source.
						if (SQLContext.SyntaxProvider.IsSupportOracleJoins()) {
							if (joinKind.IsLeftOuter() && LeftTypeSupportOuter()) {
								if (joinKind.IsRightOuter() && RightTypeSupportOuter()) {
									fLeftType = LinkSideType.Outer;
									fRightType = LinkSideType.Outer;
									SetOraclePlusForDatasource(fLeftDatasource, true);
									SetOraclePlusForDatasource(fRightDatasource, true);
								}
								else {
									fLeftType = LinkSideType.Outer;
									fRightType = LinkSideType.Inner;
									SetOraclePlusForDatasource(fLeftDatasource, false);
									SetOraclePlusForDatasource(fRightDatasource, true);
								}
							}
							else {
								if (joinKind.IsRightOuter() && RightTypeSupportOuter()) {
									fLeftType = LinkSideType.Inner;
									fRightType = LinkSideType.Outer;
									SetOraclePlusForDatasource(fLeftDatasource, true);
									SetOraclePlusForDatasource(fRightDatasource, false);
								}
								else {
									fLeftType = LinkSideType.Inner;
									fRightType = LinkSideType.Inner;
									SetOraclePlusForDatasource(fLeftDatasource, false);
									SetOraclePlusForDatasource(fRightDatasource, false);
								}
							}
						}
						else if (SQLContext.SyntaxProvider.IsSupportTransactSQLJoins()) {
							if (joinKind.IsLeftOuter() && LeftTypeSupportOuter()) {
								fLeftType = LinkSideType.Outer;
								SetWhereLinkTypeTransactSQL(LinkSideType.Outer, fLeftDatasource);
							}
							else {
								fLeftType = LinkSideType.Inner;
								SetWhereLinkTypeTransactSQL(LinkSideType.Inner, fLeftDatasource);
							}
							if (joinKind.IsRightOuter() && RightTypeSupportOuter()) {
								fRightType = LinkSideType.Outer;
								SetWhereLinkTypeTransactSQL(LinkSideType.Outer, fRightDatasource);
							}
							else {
								fRightType = LinkSideType.Inner;
								SetWhereLinkTypeTransactSQL(LinkSideType.Inner, fRightDatasource);
							}
						}
						else { // all JOINs (inner) are equal
							fLeftType = LinkSideType.Inner;
							fRightType = LinkSideType.Inner;
							SetWhereLinkTypeTransactSQL(LinkSideType.Inner, fLeftDatasource);
							SetWhereLinkTypeTransactSQL(LinkSideType.Inner, fRightDatasource);
							SetOraclePlusForDatasource(fLeftDatasource, false);
							SetOraclePlusForDatasource(fRightDatasource, false);
						}
					}
				}
			}
			else { // Place == LinkPlace.From
				DatasourceOwner.JoinKindClass = joinKindClass;
			}
		}

		#region Datasources sides calculation
		/// <summary>
		/// Follows the first member of nested groups until a plain data source is reached. Example:
		/// G(H(C, D), E) gives C; an empty group gives null.
		/// </summary>
		private DataSource CalcDatasource(DataSourceBase ds) {
			while ((ds != null) && (ds is DatasourceGroup)) {
				if (((DatasourceGroup)ds).Count > 0) {
					ds = ((DatasourceGroup)ds)[0];
				}
				else {
					ds = null;
				}
			}
			return (DataSource)ds;
		}

		/// <summary>
		/// Takes the highest group index among the touched members other than the owner. If none is
		/// found, it takes the member just before the owner. Example: group [A, B, C], owner C,
		/// references A and B give B; a reference to A alone gives A.
		/// </summary>
		private DataSource CalcLeftDatasource() {
			var dsInd = -1;
			for (var i = Datasources.Count - 1; i >= 0; i--) {
				var ds = (DataSourceBase)Datasources[i];
				if (ds != DatasourceOwner) {
					var ind = DatasourceGroup.IndexOf(ds);
					if (ind > dsInd) {
						dsInd = ind;
					}
				}	
			}
			DataSourceBase leftDs;
			if (dsInd >= 0) {
				leftDs = DatasourceGroup[dsInd];
			}
			else if (DatasourceOwner != null) {
                                leftDs = DatasourceGroup[DatasourceGroup.IndexOf(DatasourceOwner) - 1];
			}
			else {
				leftDs = null;
			}
			if (leftDs != null) {
				return CalcDatasource(leftDs);
			}
			else {
				return null;
			}
		}

		private DataSource CalcRightDatasource() {
			return CalcDatasource(DatasourceOwner);
		}

		/// <summary>
		/// Simple links keep the tables of their two columns, so only non-simple links are
		/// recomputed from group order.
		/// </summary>
		internal void RecalcSideDatasources() {
			if (!Simple) {
				SetLeftDatasource(CalcLeftDatasource());
				SetRightDatasource(CalcRightDatasource());
			}
		}
		#endregion

		#region Sides members
		#region LeftDatasource
		public DataSource LeftDatasource {
			get {
				return fLeftDatasource;
			}
		}
		internal DataSource fLeftDatasource;

		private void SetLeftDatasource(DataSource datasource) {
			if (fLeftDatasource != datasource) {
				fLeftDatasource = datasource;
			}
		}
		#endregion

		#region LeftType
		public LinkSideType LeftType {
			get {
				return fLeftType;
			}
			set {
				SetLeftType(value);
			}
		}
		internal LinkSideType fLeftType;

		/// <summary>
		/// Combines the new left type with the current RightType into a join kind: Inner/Inner
		/// gives Inner, Outer/Inner gives Left, Inner/Outer gives Right, Outer/Outer gives Full.
		/// SetJoinKindClass writes fLeftType only for simple WHERE links; for FROM links the
		/// owner's join kind changes instead.
		/// </summary>
		private void SetLeftType(LinkSideType leftType) {
			switch (RightType) {
				case LinkSideType.Inner:
					if (leftType == LinkSideType.Inner) {
						SetJoinKindClass(typeof(SQLJoinKindInner));
					}
					else {
						SetJoinKindClass(typeof(SQLJoinKindLeft));
					}
					break;
				case LinkSideType.Outer:
					if (leftType == LinkSideType.Inner) {
						SetJoinKindClass(typeof(SQLJoinKindRight));
					}
					else {
						SetJoinKindClass(typeof(SQLJoinKindFull));
					}
					break;
			}
		}
		#endregion

		#region LeftField
		public SQLQualifiedName LeftField {
			get {
				return fLeftField;
			}
		}
		private SQLQualifiedName fLeftField;
		#endregion

		#region LeftCardinality
		public LinkCardinality LeftCardinality {
			get {
				return fLeftCardinality;
			}
		}
		private LinkCardinality fLeftCardinality;
		#endregion
	
		#region RightDatasource
		public DataSource RightDatasource {
			get {
				return fRightDatasource;
			}
		}
		internal DataSource fRightDatasource;

		private void SetRightDatasource(DataSource datasource) {
			if (fRightDatasource != datasource) {
				fRightDatasource = datasource;
			}
		}
		#endregion

		#region RightType
		public LinkSideType RightType {
			get {
				return fRightType;
			}
			set {
				SetRightType(value);
			}
		}
		internal LinkSideType fRightType;

		/// <summary>
		/// Mirror of SetLeftType with the current LeftType: Inner/Outer gives Right, Outer/Inner
		/// gives Left, and both Outer gives Full.
		/// </summary>
		private void SetRightType(LinkSideType rightType) {
			switch (LeftType) {
				case LinkSideType.Inner:
					if (rightType == LinkSideType.Inner) {
						SetJoinKindClass(typeof(SQLJoinKindInner));
					}
					else {
						SetJoinKindClass(typeof(SQLJoinKindRight));
					}
					break;
				case LinkSideType.Outer:
					if (rightType == LinkSideType.Inner) {
						SetJoinKindClass(typeof(SQLJoinKindLeft));
					}
					else {
						SetJoinKindClass(typeof(SQLJoinKindFull));
					}
					break;
			}
		}
		#endregion

		#region RightField
		public SQLQualifiedName RightField {
			get {
				return fRightField;
			}
		}
		private SQLQualifiedName fRightField;
		#endregion

		#region RightCardinality
		public LinkCardinality RightCardinality {
			get {
				return fRightCardinality;
			}
		}
		private LinkCardinality fRightCardinality;
		#endregion

		#endregion

		protected void ResetCardinality() {
			fLeftCardinality = LinkCardinality.Unknown;
			fRightCardinality = LinkCardinality.Unknown;
		}

		/// <summary>
		/// Sets or clears the OuterJoin flag on every column of the expression that belongs to
		/// datasource; columns of other sources are left alone.
		/// </summary>
		protected void SetOraclePlusForDatasource(DataSource datasource, bool setPlus) {
			ArrayList li = new ArrayList();
			astLinkExpression.GetReferencedColumnsRecursive(li);
			for (int i = 0; i < li.Count; i++) {
				SQLObjectColumn column = ((SQLObjectColumn)li[i]);
				if (datasource == column.Datasource.Data) {
					column.OuterJoin = setPlus;
				}
			}
		}

		/// <summary>
		/// ANSI and Oracle syntax always allow outer joins. Transact-SQL allows them only when the
		/// topmost binary operator is "=", "*=" or "=*", since only those take a "*" marker.
		/// </summary>
		public bool IsSupportOuterJoins() {
			if (SQLContext.SyntaxProvider.IsSupportANSIJoins()) {
				return true;
			}
			else if (SQLContext.SyntaxProvider.IsSupportOracleJoins()) {
				return true;
			}
			else if (SQLContext.SyntaxProvider.IsSupportTransactSQLJoins()) {
                                SQLExpressionOperatorBinary c = Helpers.ExpressionGetTompostBinaryOperator(astLinkExpression);
				if ((c != null) && (c.OperatorObj != null)) {
					if ((c.OperatorObj.OperatorName == "=") || (c.OperatorObj.OperatorName == "*=") || (c.OperatorObj.OperatorName == "=*")) {
						return true;
					}
				}
				return false;
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// Both sides give the same answer because outer support is decided for the link as a
		/// whole.
		/// </summary>
		public bool LeftTypeSupportOuter() {
			return IsSupportOuterJoins();
		}

		public bool RightTypeSupportOuter() {
			return IsSupportOuterJoins();
		}
	}

}
