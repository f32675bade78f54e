/*
 * Shows a FROM-clause source as a designer box: either a database object or a reference to a
 * common table expression. When LoadFromAST finds a CTE reference, the box subscribes to that
 * CTE's WITH-clause field list and copies it into its own fields on every change. It also disposes
 * itself when that subquery is destroyed, and Dispose removes both subscriptions. The caption
 * comes from the alias, the metadata name or the object's qualified name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	[ToolboxItem(false)]
	public class DataSourceObject : DataSource
	{
		/// <summary>
		/// Set by LoadFromAST, and null unless the box refers to a CTE.
		/// </summary>
		private SubQuery _subQueryCTE = null;

		public SQLDatabaseObject DatabaseObject
		{
			get { return GetDatabaseObject(); }
		}
		public SQLFromObject DataSourceAST
		{
			get { return GetDataSourceAST(); }
		}
		public SubQuery SubQueryCTE
		{
			get { return _subQueryCTE; }
		}

		public DataSourceObject(DatasourceGroup owner, DatasourceGroup updateParent, QueryBuilder queryBuilder)
			: base(owner, updateParent, queryBuilder)
		{
		}

		protected override void Dispose(bool disposing)
		{
            // Undoes the subscriptions made in LoadFromAST, so the CTE subquery stops calling into
            // a disposed box.
            if (DataSourceAST.CTEObject != null)
            {
                SubQueryCTE.WithClauseItem.FieldList.Updated -= new EventHandler(SubqueryFieldsChanged);
				SubQueryCTE.Destroying -= SubqueryDeleting;
            }
			base.Dispose(disposing);
		}

		private SQLDatabaseObject GetDatabaseObject()
		{
			if (FromSource != null)
			{
				return ((SQLFromObject)FromSource).FromObj;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// The first match wins: the alias plus the expression in parentheses; the bare expression
		/// when alternate names are on and one is set; the unquoted metadata name plus its
		/// qualified name; a name built from the database object; otherwise the base caption.
		/// </summary>
		protected override string GetDataSourceName()
		{
			if (DatabaseObject != null)
			{
				if (!string.IsNullOrEmpty(Alias))
				{ 
					return Alias + " (" + FromSource.GetSimpleExpression(SQLContext.SQLBuilderExpression) + ")"; 
				}
				else
				{
					if (FromSource.MetadataObject != null)
					{
                        if (this.QueryBuilder.UseAltNames && !String.IsNullOrEmpty(FromSource.MetadataObject.AltName))
                        {
                            return FromSource.GetSimpleExpression(SQLContext.SQLBuilderExpression);
                        }
						else
						{
							string result = FromSource.MetadataObject.NameStrNotQuoted;
							SQLQualifiedName name = FromSource.MetadataObject.GetNameAsObject(true, true, false, SQLContext.SQLBuilderExpression.ObjectPrefixSkipping);
							if (!Helpers.IsQualifiedNameEmpty(name))
							{ 
								result += " (" + name.QualifiedNameWithoutQuotes + ")"; 
							}
							name.Dispose();
							return result;
						}
					}
					else
					{
						SQLQualifiedName name = new SQLQualifiedName(DatabaseObject.SQLContext);
						try
						{
							name.Assign(DatabaseObject);
							// A multi-part name shows the extracted token, then the full unquoted
							// name in parentheses, while a one-part name is shown alone.
							if (name.Count > 1)
							{
								return name.ExtractName().Token + " (" + name.QualifiedNameWithoutQuotes + ")";
							}
							else
							{
								return name.QualifiedNameWithoutQuotes;
							}
						}
						finally
						{
							name.Dispose();
						}
					}
				}
			}
			else
			{
				return base.GetDataSourceName();
			}
		}

		private SQLFromObject GetDataSourceAST()
		{
			SQLFromSource ast = base.DataSourceAST;
			if (ast != null)
			{
				return (SQLFromObject)ast;
			}
			else
			{
				return null;
			}
		}

		private void SubqueryFieldsChanged(object sender, EventArgs eventArgs)
		{
			Fields.BeginUpdate();
			try
			{
				// Replaces the whole list within a single update, then reapplies the box's
				// field-list customization to the copied fields.
				Fields.Assign(SubQueryCTE.WithClauseItem.FieldList);
				DoCustomizeDatasourceFieldsList();
			}
			finally
			{
				Fields.EndUpdate();
			}
		}
		private void SubqueryDeleting(object sender, EventArgs eventArgs)
		{
			base.Dispose();
		}

		public override bool LoadFromAST(SQLFromSource fs)
		{
			bool result;
			BeginUpdate();
			try
			{
				result = base.LoadFromAST(fs);
                if (_subQueryCTE != null)
                {
                    _subQueryCTE.WithClauseItem.FieldList.Updated -= new EventHandler(SubqueryFieldsChanged);
                    _subQueryCTE.Destroying -= SubqueryDeleting;
                }
                // For a CTE reference, takes the subquery from the proxy and subscribes to it;
                // otherwise drops any earlier CTE so the box is handled as a plain object.
                if (DataSourceAST.CTEObject != null)
                {
                    SubSelectStatementProxy subProxy = (SubSelectStatementProxy)DataSourceAST.CTEObject.SubQuery;
                    _subQueryCTE = subProxy.SubQuery;
                    _subQueryCTE.WithClauseItem.FieldList.Updated += new EventHandler(SubqueryFieldsChanged);
                    SubQueryCTE.Destroying += SubqueryDeleting;
                }
                else
                {
                    _subQueryCTE = null;
                }
			}
			finally
			{
				EndUpdate();
			}
			return result;
		}
	}
}
