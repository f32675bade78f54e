/*
 * Defines AST nodes for row-limiting clauses (Limit with offset, Top, First/Skip), a typed
 * column-name list and a FROM source built from a node list. Each node registers its child fields
 * by name through reflection in GetASTFields, so code that works with an AstFieldList also reaches
 * them. Each node renders itself in BuildSQLDirect by writing keywords, symbols and child fields
 * to an SQLBuilder in a fixed order. Subclasses reuse the fields and copy logic of their base and
 * change only the order of output.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.QueryBuilder {
		/// <summary>
		/// Renders the comma form with the offset first: with Offset 20 and Limit 10 the output is
		/// "Limit 20, 10".
		/// </summary>
		public class SQLOffsetLimit: SQLLimit {

			public int Offset;

			public SQLOffsetLimit(
                BaseSQLContext sqlContext):
				base(sqlContext) {}

			public override void Assign(object source) {
				base.Assign(source);
				// Offset is copied only from another SQLOffsetLimit. With a plain SQLLimit source,
				// the base copies the shared fields and Offset keeps its current value.
				if( source is SQLOffsetLimit) {
					Offset = ((SQLOffsetLimit)source).Offset;
				}
			}

            /// <summary>
            /// Builds SQL.
            /// </summary>
            /// <param name="builder">The SQL builder.</param>
            /// <param name="format">The SQL builder format.</param>
			public override void BuildSQLDirect(
				SQLBuilder builder,
				SQLBuilderSelectFormat format) {
				builder.NewLineOrSpace(
					format.MainPartsFromNewLine);
				builder.WriteKeyword("Limit");
				builder.Space();
				// The indent opened here is closed by EndIndent at the end of the method. Both
				// must stay paired, or later parts of the query inherit the extra indent.
				builder.AddIndent(format.IndentInPart);
				builder.WriteNumber(Offset.ToString());
				builder.WriteSymbol(",");
				builder.Space();
				builder.WriteNumber(Limit.ToString());
				builder.EndIndent();
			}
		}

		/// <summary>
		/// Keeps the Offset field and Assign of its base but writes the keyword form with the count
		/// first: with Offset 20 and Limit 10 the output is "Limit 10 Offset 20".
		/// </summary>
		public class SQLLimitOffset: SQLOffsetLimit {

			public SQLLimitOffset(
                BaseSQLContext sqlContext) :
					base(sqlContext) {}

            /// <summary>
            /// Builds SQL.
            /// </summary>
            /// <param name="builder">The SQL builder.</param>
            /// <param name="format">The SQL builder format.</param>
			public override void BuildSQLDirect(
				SQLBuilder builder,
				SQLBuilderSelectFormat format) {
				builder.NewLineOrSpace(
					format.MainPartsFromNewLine);
				builder.WriteKeyword("Limit");
				builder.Space();
				builder.AddIndent(format.IndentInPart);
				builder.WriteNumber(Limit.ToString());
				builder.Space();
				builder.WriteKeyword("Offset");
				builder.Space();
				builder.WriteNumber(Offset.ToString());
				builder.EndIndent();
			}
		}

		/// <summary>
		/// Typed view over SQLQualifiedNameList. Each accessor casts to or from SQLObjectColumn, so
		/// an item of another type stored through the base list makes the indexer throw
		/// InvalidCastException.
		/// </summary>
		public class SQLObjectColumnList: SQLQualifiedNameList {

			public SQLObjectColumn this[int index] {
				get { return GetItem(index); }
				set { SetItem(index,value); }
			}

			public SQLObjectColumnList(
				BaseSQLContext sqlContext): 
					base(sqlContext) {}

			private SQLObjectColumn GetItem(
				int index) {
				return (SQLObjectColumn)base[index];
			}

			private void SetItem(
				int index,
				SQLObjectColumn value) {
				base[index] = value;
			}

			public void Assign(SQLObjectColumnList source) {
				base.Assign(source);
			}

			public int Add(SQLObjectColumn obj) {
				// The cast selects the base Add overload that takes an SQLQualifiedName.
				return base.Add((SQLQualifiedName)obj);
			}

			public SQLObjectColumn Extract(SQLObjectColumn item) {
				return (SQLObjectColumn)base.Extract(item); 
			}

			public int Remove(SQLObjectColumn obj) {
				return base.Remove(obj);
			}

			public void Insert(int index,SQLObjectColumn obj) {
				base.Insert(index,obj);
			}

			/// <summary>
			/// Yields the qualified name of a table source or a function source. Any other source
			/// kind gives null, which makes the second test in FindByNameAndDatasource fail for
			/// that pair.
			/// </summary>
			private SQLQualifiedName GetDatasourceName(
				SQLFromSource datasource) {
				if( datasource is SQLFromObject) {
					return ((SQLFromObject)datasource).FromObj;
				}
				if( datasource is SQLFromFunction) {
					return ((SQLFromFunction)datasource).FromFunction;
				}
				return null;
			}

			/// <summary>
			/// Returns the index of the first column whose name equals obj's name, or -1 when none
			/// matches. A column also matches when both datasources are non-null and resolve to
			/// equal names. For example, two separate SQLFromObject nodes that both name Orders
			/// count as the same datasource.
			/// </summary>
			public int FindByNameAndDatasource(SQLObjectColumn obj) {
				int i;
				int result = -1;
				for( i=0; i<Count; i++) {
					SQLObjectColumn item = this[i];
					// ReferenceEquals is true when both Datasource values are null, so columns
					// without a datasource match on name alone.
					if( ReferenceEquals(item.Datasource, obj.Datasource) &&
						SQLContext.IsQualifiedNamesEqual(item,obj)) {
						result = i;
						break;
					} else if( SQLContext.IsQualifiedNamesEqual(item,obj) &&
						!(item.Datasource == null) && !(obj.Datasource == null)) {
						SQLQualifiedName item1 = 
							GetDatasourceName(item.Datasource);
						SQLQualifiedName item2 = GetDatasourceName(obj.Datasource);
						if( !(item1 == null) && !(item2 == null) &&
							SQLContext.IsQualifiedNamesEqual(item1,item2)) {
							result = i;
							break;
						}
					}
				}
				return result;
			}

        }

		/// <summary>
		/// Emits the fixed text "With Ties". Top nodes append it after their own output.
		/// </summary>
		public class SQLSubQueryTopWithTies: AstNode {

			public SQLSubQueryTopWithTies(
                BaseSQLContext sqlContext):
					base(sqlContext) {
			}

            /// <summary>
            /// Builds SQL.
            /// </summary>
            /// <param name="builder">The SQL builder.</param>
            /// <param name="format">The SQL builder format.</param>
			public override void BuildSQLDirect(
				SQLBuilder builder,
				SQLBuilderSelectFormat format) {
				builder.WriteKeyword("With");
				builder.Space();
				builder.WriteKeyword("Ties");
			}
		}

		public class SQLSubQueryTopPart: AstNode {

			/// <summary>
			/// Null when the clause has no With Ties; each Top subclass writes it only when set.
			/// </summary>
			public SQLSubQueryTopWithTies WithTies;

			public SQLSubQueryTopPart(
                BaseSQLContext sqlContext):
					base(sqlContext) {
			}

			protected override void GetASTFields(AstFieldList l) {
				base.GetASTFields(l);
				// The field is looked up by its name string on the runtime type, so renaming
				// WithTies also requires changing this literal.
				l.Add(GetType().GetField("WithTies",
					System.Reflection.BindingFlags.Instance |
					System.Reflection.BindingFlags.NonPublic	|
					System.Reflection.BindingFlags.Public));
			}
		}

		/// <summary>
		/// Renders "Starting At" followed by the StartingAt number.
		/// </summary>
		public class TSQLSubQueryTopStartingAt: AstNode {

			public AstTokenNumber StartingAt;

			public TSQLSubQueryTopStartingAt(
				BaseSQLContext sqlContext): 
					base(sqlContext) {
			}

			protected override void GetASTFields(AstFieldList l) {
				base.GetASTFields(l);
				l.Add(GetType().GetField("StartingAt",
					System.Reflection.BindingFlags.Instance | 
					System.Reflection.BindingFlags.NonPublic | 
					System.Reflection.BindingFlags.Public));
			}

			public override void BuildSQLDirect(
					SQLBuilder Builder,
					SQLBuilderSelectFormat Format) {
				Builder.WriteKeyword("Starting");
				Builder.Space();
				Builder.WriteKeyword("At");
				Builder.Space();
				BuildASTField(StartingAt,Builder,Format);
			}
		}

		public class SQLSubQueryTopRows : SQLSubQueryTopPart {
			
			public SQLExpressionItem Count;
			public AstTokenNumber Starting;

			public SQLSubQueryTopRows(
                BaseSQLContext sqlContext) :
                    base(sqlContext) {
			}

			protected override void GetASTFields(AstFieldList l) {
				base.GetASTFields(l);
				l.Add(GetType().GetField("Count",
					System.Reflection.BindingFlags.Instance |
					System.Reflection.BindingFlags.NonPublic |
					System.Reflection.BindingFlags.Public));
				l.Add(GetType().GetField("Starting",
					System.Reflection.BindingFlags.Instance |
					System.Reflection.BindingFlags.NonPublic |
					System.Reflection.BindingFlags.Public));
			}

			/// <summary>
			/// Output is "Top n", then "Starting At m" only when Starting is set, then "With Ties"
			/// only when WithTies is set.
			/// </summary>
			public override void BuildSQLDirect(
				SQLBuilder builder, 
				SQLBuilderSelectFormat format) {
				builder.WriteKeyword("Top");
				builder.Space();
				BuildASTField(Count,builder,format);
				if( Starting != null) {
					builder.Space();
					builder.WriteKeyword("Starting");
					builder.Space();
					builder.WriteKeyword("At");
					builder.Space();
					Starting.BuildSQL(builder,format);
				}
				if( WithTies != null) {
					builder.Space();
					WithTies.BuildSQL(builder,format);
				}
			}
		}

		public class SQLSubQueryTopPercent: SQLSubQueryTopRows {
		
			public SQLSubQueryTopPercent(
                BaseSQLContext sqlContext) :
					base(sqlContext) {
			}

			/// <summary>
			/// Writes "Top n Percent" and an optional "With Ties". The inherited Starting field is
			/// never written in this form.
			/// </summary>
			public override void BuildSQLDirect(
				SQLBuilder builder,
				SQLBuilderSelectFormat format) {
				builder.WriteKeyword("Top");
				builder.Space();
				BuildASTField(Count,builder,format);
				builder.Space();
				builder.WriteKeyword("Percent");
				if( WithTies != null) {
					builder.Space();
					WithTies.BuildSQL(builder,format);
				}
			}
		}

		public class SQLSubQueryFirstSkipClause: SQLSubQueryTopPart {

			public AstTokenNumber Count;
			public AstTokenNumber Skip;

			public SQLSubQueryFirstSkipClause(
					BaseSQLContext sqlContext): 
						base(sqlContext) {
			}

			protected override void GetASTFields(AstFieldList l) {
				base.GetASTFields(l);
				l.Add(GetType().GetField("Count",
					System.Reflection.BindingFlags.Instance |
					System.Reflection.BindingFlags.NonPublic |
					System.Reflection.BindingFlags.Public));
				l.Add(GetType().GetField("Skip",
					System.Reflection.BindingFlags.Instance |
					System.Reflection.BindingFlags.NonPublic |
					System.Reflection.BindingFlags.Public));
			}

			public override void BuildSQLDirect(
					SQLBuilder builder,
					SQLBuilderSelectFormat format) {
				// "First" is always written. Skip is written only inside the Count check, so a
				// Skip without a Count produces no output.
				builder.WriteKeyword("First");
				if( Count != null) {
					builder.Space();
					Count.BuildSQL(builder,format);
					if( Skip != null) {
						builder.Space();
						builder.WriteKeyword("Skip");
						builder.Space();
						Skip.BuildSQL(builder,format);
					}
				}
			}
		}

		public class SQLFromNodeList: SQLFromSource {

			public AstNodeWithList Items;
			public AstAliasExpressionsList ColumnNamesList;

			public SQLFromNodeList(
                BaseSQLContext sqlContext):
					base(sqlContext) {
			}

			protected override void GetASTFields(AstFieldList l) {
				base.GetASTFields(l);
				// Uses typeof(SQLFromNodeList) rather than GetType(), so the lookup targets the
				// fields declared on this class even for subclasses.
				l.Add(typeof(SQLFromNodeList).GetField("Items",
					System.Reflection.BindingFlags.Instance |
					System.Reflection.BindingFlags.NonPublic |
					System.Reflection.BindingFlags.Public));
				l.Add(typeof(SQLFromNodeList).GetField("ColumnNamesList",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Public));
			}

			public override void BuildSQLDirect(
				SQLBuilder builder, 
				SQLBuilderSelectFormat format) {
				// The base writes its part first. The optional column list then follows directly,
				// with no space, as "(a, b)".
				base.BuildSQLDirect(builder, format);
				if( ColumnNamesList != null) {
					builder.WriteSymbol("(");
					builder.AddIndent(format.IndentInPart);
					// A temporary separator list holding a comma and a space is passed to
					// BuildList and disposed once the list is written.
					using(AstNodeWithList paramsList = new AstNodeWithList(SQLContext)) {
						paramsList.AddSymbol(",");
						paramsList.AddSpace();
						ColumnNamesList.BuildList(builder,format,paramsList);
					}
					builder.EndIndent();
					builder.WriteSymbol(")");
				}
			}

            /// <summary>
            /// Builds SQL expression.
            /// </summary>
            /// <param name="builder">The SQL builder.</param>
            /// <param name="format">The SQL builder format.</param>
            public override void BuildExpression(
                SQLBuilder builder,
                SQLBuilderSelectFormat format) {
                // Renders Items as the expression body. BuildSQLDirect adds the parenthesized
                // column list around the base output.
                BuildASTField(Items, builder, format);
            }
        }
}
