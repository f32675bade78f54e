/*
 * Binds the references in a parsed SQL tree and records how each query parameter is used. FROM
 * sources get their field lists and metadata objects, table and column names are linked to the
 * FROM source they point at, table references are matched against earlier WITH items, and each
 * parameter compared to a column gets that column, its source and the operator.
 * PrepareAndFixupVisitor builds a PrepareAndFixupParam for every node from its parent's, registers
 * FROM sources on entry and does each fixup on exit, after the node's children are finished.
 * GetNodeChildren reorders children so that WITH items and FROM clauses are handled before the
 * names that use them. The alias and CASE item node classes write their own part of the SQL
 * through an SQLBuilder.
 */
using System;
using System.Collections;
using System.Reflection;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// State passes between nodes only through the PrepareAndFixupParam objects handed down the
	/// walk, and no fields are kept on the visitor. Fixup starts with empty scopes. FixupInContext
	/// starts with CTE and FROM items supplied by the caller.
	/// </summary>
	public class PrepareAndFixupVisitor : AstNodeVisitor
	{
        /// <summary>
        /// Returns a column only when the expression, once its brackets are removed, is a plain
        /// column reference with its Column set. For example, "(t.x)" yields the column t.x, while
        /// "t.x + 1" or a literal yields null.
        /// </summary>
        private SQLObjectColumn FindColumnNameInExpression(SQLExpressionItem expression)
        {
            SQLExpressionItem lExpr = Helpers.ExpressionRemoveBrackets(expression);
            if (lExpr != null && lExpr is SQLExpressionColumn && ((SQLExpressionColumn)lExpr).Column != null)
                return ((SQLExpressionColumn)lExpr).Column;
            return null;

        }
        /// <summary>
        /// Adds at most one field to the subquery's field list for one select item. A column whose
        /// source has a matching field copies that metadata field. A column without a known field
        /// gets a field built from its name. Any other expression adds a field only when it has an
        /// alias. Because unaliased expressions add no field, field positions need not match
        /// select-item positions.
        /// </summary>
        private void AddSelectExpressionColumn(SQLSubQuerySelectExpression unionSubQuery, SQLSelectItemExpression selectItem)
        {
            MetadataField dField;

            SQLObjectColumn lColumnName = FindColumnNameInExpression(selectItem.Expression);
            if (lColumnName != null)
            {
                if (lColumnName.Datasource != null)
                {
                    int lInd = lColumnName.Datasource.FieldList.FindFieldByName(lColumnName);
                    if (lInd != -1)
                    {
                        dField = unionSubQuery.FieldList.Add();
                        dField.Assign(lColumnName.Datasource.FieldList[lInd]);
                    }
                    else
                    {
                        dField = unionSubQuery.FieldList.AddField(lColumnName);
                    }
                }
                else
                {
                    dField = unionSubQuery.FieldList.AddField(lColumnName);
                }
                // The field copied from the source can carry an expression, and it is cleared here
                // for the subquery field.
                dField.Expression = "";
                // An alias replaces the whole field name. "SELECT t.x AS y" yields a field named y
                // that keeps x's metadata.
                if (selectItem.Alias != null)
                {
                    dField.Name.Clear();
                    // The alias token is cloned into the new field's SQL context rather than
                    // shared with the select item.
                    dField.Name.AddName(selectItem.Alias.Alias.Clone(dField.SQLContext));
                }
            }
            else
                if (selectItem.Alias != null)
                    unionSubQuery.FieldList.AddField(selectItem.Alias.Alias);
        }

        /// <summary>
        /// Expands "*" or "t.*" for one source by copying each of its fields, skipping virtual
        /// calculated fields.
        /// </summary>
        private void AddAllColumnsOfFromSource(SQLSubQuerySelectExpression unionSubQuery, SQLFromSource fs)
        {
            for (int i = 0; i < fs.FieldList.Count; i++)
            {
                if (!fs.FieldList[i].IsVirtualCalculatedField())
                {
                    unionSubQuery.FieldList.Add().Assign(fs.FieldList[i]);
                }
            }
        }

        /// <summary>
        /// Flattens nested FROM groups depth-first. Fields are added in source order, so "a JOIN (b
        /// JOIN c)" yields a's fields, then b's, then c's.
        /// </summary>
        private void AddAllColumnsOfFromItem(SQLSubQuerySelectExpression unionSubQuery, SQLFromGroup fi)
        {
            SQLFromSource fs;
            for (int i = 0; i < fi.Count; i++)
            {
                // Every member of a FROM group is treated as a FROM source, and nested groups are
                // recursed into.
                fs = (SQLFromSource)fi[i];
                if (fs is SQLFromGroup)
                    AddAllColumnsOfFromItem(unionSubQuery, (SQLFromGroup)fs);
                else
                    AddAllColumnsOfFromSource(unionSubQuery, fs);
            }
        }
        
        /// <summary>
        /// Rebuilds the select expression's output field list from scratch on every call, in
        /// select-item order. It runs on exit from the node, after its FROM sources and column
        /// names have been resolved.
        /// </summary>
        private void FixupUnionSubQuery(SQLSubQuerySelectExpression unionSubQuery)
        {
            SQLSelectItem selItem;

            unionSubQuery.FieldList.Clear();
            if (unionSubQuery.SelectItems != null)
            {
                for (int i = 0; i < unionSubQuery.SelectItems.Count; i++)
                {
                    selItem = unionSubQuery.SelectItems[i];
                    // Three kinds of select item are handled. An expression adds one field or
                    // none. "t.*" expands only when t was resolved to a source and a FROM clause
                    // exists. "*" expands every source of the FROM clause.
                    if (selItem is SQLSelectItemExpression)
                        AddSelectExpressionColumn(unionSubQuery, (SQLSelectItemExpression)selItem);
                    else
                        if (selItem is SQLSelectItemAllTableColumns && unionSubQuery.From != null && ((SQLSelectItemAllTableColumns)selItem).DatabaseObject != null && ((SQLSelectItemAllTableColumns)selItem).DatabaseObject.Datasource != null)
                            AddAllColumnsOfFromSource(unionSubQuery, ((SQLSelectItemAllTableColumns)selItem).DatabaseObject.Datasource);
                    else
                        if (selItem is SQLSelectItemAllColumns && unionSubQuery.From != null)
                            AddAllColumnsOfFromItem(unionSubQuery, unionSubQuery.From);
                }
            }
        }

        /// <summary>
        /// Walks nested union groups depth-first and returns the first plain select found. For "(A
        /// UNION B) UNION C" it returns A. Its field list stands for the output columns of the
        /// whole union. An empty group yields null.
        /// </summary>
        private SQLSubQuerySelectExpression FindFirstUnionSubQuery(SQLSubQueryExpressions query)
        {
            SQLSubQueryExpression si;
            SQLSubQuerySelectExpression result = null;

            for (int i = 0; i < query.Count; i++)
            {
                si = query[i];
                if (si is SQLSubQueryExpressions)
                {
                    // A nested group with no select inside gives null, and the search goes on to
                    // the next item.
                    result = FindFirstUnionSubQuery((SQLSubQueryExpressions)si);
                    if (result != null)
                        return result;
                }
                else
                {
                    result = (SQLSubQuerySelectExpression)si;
                    return result;
                }
            }
            return result;
        }
        /// <summary>
        /// Sets the field list of one WITH item. The fields are copied from the first select of its
        /// body, and then renamed by position from the optional column-name list.
        /// </summary>
        private void FixupWithItem(SQLWithClauseItem withItem)
        {
            withItem.FieldList.Clear();
            if (withItem.SubQuery != null)
            {
                SQLSubQuerySelectExpression p = FindFirstUnionSubQuery(withItem.SubQuery);
                withItem.FieldList.Assign(p.FieldList);
            }
            if (withItem.ColumnNamesList != null)
            {
                MetadataField field;
                // Names beyond the body's fields add new fields. "WITH c(a, b, z) AS (SELECT x, y
                // FROM t)" renames x to a and y to b, then adds a field z.
                for (int i = 0; i < withItem.ColumnNamesList.Count; i++)
                {
                    if (i < withItem.FieldList.Count)
                        field = withItem.FieldList[i];
                    else
                        field = withItem.FieldList.Add();
                    field.SetNameAlias(withItem.ColumnNamesList[i]);
                }
            }
        }

        /// <summary>
        /// Computes the source's field list, with the CTE and FROM items currently in scope passed
        /// in, and then applies a derived table's column-name list by position. Extra names add
        /// fields, the same as for WITH items.
        /// </summary>
        private void FixupFromItem(SQLFromSource fromItem, object nodeParam)
        {
            fromItem.CalcFieldList(((PrepareAndFixupParam)nodeParam).CTEItems, ((PrepareAndFixupParam)nodeParam).FROMItems);
            AstAliasExpressionsList l;
            // Only derived queries and node lists can carry a column-name list, and other sources
            // skip the renaming.
            if (fromItem is SQLFromQuery)
                l = ((SQLFromQuery)fromItem).ColumnNamesList;
            else
                if (fromItem is SQLFromNodeList)
                    l = ((SQLFromNodeList)fromItem).ColumnNamesList;
                else
                    l = null;
            if (l != null)
            {
                MetadataField field;
                for (int i = 0; i < l.Count; i++)
                {
                    if (i < fromItem.FieldList.Count)
                        field = fromItem.FieldList[i];
                    else
                        field = fromItem.FieldList.Add();
                    field.SetNameAlias(l[i]);
                }
            }

        }
        /// <summary>
        /// Resolves a table reference in FROM. The reference is first matched against the WITH
        /// items in scope, then by alternative name, then by full name in the metadata container.
        /// The field list is then computed.
        /// </summary>
        private void FixupFromObject(SQLFromObject fromObject, object nodeParam)
        {
            // Earlier links are reset so that running the fixup again starts from the reference
            // text alone.
            fromObject.CTEObject = null;
            if (fromObject.MetadataObject != null)
            {
                // A reference that was resolved by its alternative name had its text replaced with
                // the full name. The alternative name is put back here so that the lookup below
                // finds the same object again.
                if (!string.IsNullOrEmpty(fromObject.MetadataObject.AltName))
                {
                    fromObject.FromObj.Clear();
                    fromObject.FromObj.AddName(fromObject.MetadataObject.AltName, false);
                }
                fromObject.MetadataObject = null;
            }
            MetadataContainer metadataContainer = fromObject.SQLContext.MetadataContainer;
            // Only a single unquoted-token identifier can name a WITH item. Items are searched
            // from the last one added, and the first match wins. Items are added as each one is
            // exited, so a WITH item's own body cannot match itself, but later items and the main
            // query can match it.
            for (int i = ((PrepareAndFixupParam)nodeParam).CTEItems.Count - 1; i >= 0; i--)
            {
                if (fromObject.FromObj != null && fromObject.FromObj.Count == 1 && fromObject.FromObj[0] is AstTokenIdentifier)
                    if (fromObject.SQLContext.CompareIdentifiers(((SQLWithClauseItem)((PrepareAndFixupParam)nodeParam).CTEItems[i]).Name, (AstTokenIdentifier)fromObject.FromObj[0]) == 0)
                    {
                        fromObject.CTEObject = (SQLWithClauseItem)((PrepareAndFixupParam)nodeParam).CTEItems[i];
                        break;
                    }
            }
            // Not a WITH item: a single identifier is looked up by alternative name, and a hit
            // rewrites the reference to the object's full name. Otherwise the whole qualified name
            // is looked up by full name.
            if (fromObject.CTEObject == null)
            {
                if (fromObject.FromObj.Count == 1 && fromObject.FromObj[0] is AstTokenIdentifier)
                    fromObject.MetadataObject = metadataContainer.FindObjectByAltName(fromObject.FromObj[0].Token);
                if (fromObject.MetadataObject != null)
                {
                    fromObject.FromObj.Assign(fromObject.MetadataObject.FullName);
                }
                else
                {
                    fromObject.MetadataObject = metadataContainer.FindObjectByFullName(fromObject.FromObj);
                }
            }
            // The field list depends on CTEObject and MetadataObject, so it is computed only after
            // both are settled.
            FixupFromItem(fromObject, nodeParam);
            // The reference keeps a link back to this FROM object. FixupObjectName had already set
            // this link when the reference itself was exited.
            if (fromObject.FromObj != null)
                fromObject.FromObj.Datasource = fromObject;

        }

        /// <summary>
        /// Links a table name to the FROM source it denotes. The name may be the FROM object's own
        /// name, or a qualifier such as the "e" in "e.*". Sources are searched from the most
        /// recently registered one, and the first match wins.
        /// </summary>
        private void FixupObjectName(SQLDatabaseObject objectName, object nodeParam)
        {
            SQLFromSource fi;
            // Stays true unless the name is the FROM source's own name node. Only names resolved
            // in some other way are cleared at the end.
            bool checkAlias = true;

            objectName.Datasource = null;
            for (int i = ((PrepareAndFixupParam)nodeParam).FROMItems.Count - 1; i >= 0; i--)
            {
                fi = (SQLFromSource)((PrepareAndFixupParam)nodeParam).FROMItems[i];
                // Identity test: this node is the name of the FROM object or function itself, and
                // not a reference to it.
                if (fi is SQLFromObject && (object)((SQLFromObject)fi).FromObj == (object)objectName)
                {
                    objectName.Datasource = fi;
                    checkAlias = false;
                }
                else
                    if ((fi is SQLFromFunction) && ((object)((SQLFromFunction)fi).Name == (object)objectName))
                {
                    objectName.Datasource = fi;
                    checkAlias = false;
                }
                else
                    if (objectName.Count == 1 && fi.Alias != null && objectName[0] is AstTokenIdentifier && fi.Alias.Alias != null && objectName.SQLContext.CompareIdentifiers(fi.Alias.Alias, (AstTokenIdentifier)objectName[0]) == 0)
                {
                    objectName.Datasource = fi;
                }
                else
                    if (fi.Alias == null && objectName.Count == 1 && objectName[0] is AstTokenIdentifier && fi.MetadataObject != null && !string.IsNullOrEmpty(fi.MetadataObject.AltName) && fi.MetadataObject.AltName.ToUpper() == objectName[0].Token.ToUpper())
                {
                    objectName.Datasource = fi;
                }
                else
                    if (fi is SQLFromObject && fi.Alias == null && objectName.SQLContext.IsQualifiedNamesEqual(((SQLFromObject)fi).FromObj, objectName))
                {
                    objectName.Datasource = fi;
                }
                else
                    if (fi is SQLFromFunction && fi.Alias == null && objectName.SQLContext.IsQualifiedNamesEqual(((SQLFromFunction)fi).Name, objectName))
                {
                    objectName.Datasource = fi;
                }

                if (objectName.Datasource != null)
                    break;
            }
            // Second pass, used only if the first found nothing. Qualified names now match FROM
            // objects and functions even when those have an alias.
            if (objectName.Datasource == null)
                for (int i = (((PrepareAndFixupParam)nodeParam)).FROMItems.Count - 1; i >= 0; i--)
                {
                    fi = (SQLFromSource)(((PrepareAndFixupParam)nodeParam)).FROMItems[i];
                    if (fi is SQLFromObject && objectName.SQLContext.IsQualifiedNamesEqual(((SQLFromObject)fi).FromObj, objectName))
                    {
                        objectName.Datasource = fi;
                    }
                    else
                        if ((fi is SQLFromFunction) && objectName.SQLContext.IsQualifiedNamesEqual(((SQLFromFunction)fi).Name, objectName))
                    {
                        objectName.Datasource = fi;
                    }

                    if (objectName.Datasource != null)
                        break;
                }
            // A name bound to another source is emptied, and from then on only the Datasource link
            // carries its meaning.
            if ((objectName.Datasource != null) && checkAlias)
            {
                objectName.Clear();
            }
        }


        /// <summary>
        /// Links a column reference to a FROM source, searching from the most recently registered
        /// source, and then normalises its name to the matched field. When no source matches,
        /// Datasource stays null and the name is left as written.
        /// </summary>
        private void FixupColumnName(SQLObjectColumn columnName, object nodeParam)
        {
            SQLFromSource fi;
            columnName.Datasource = null;
            BaseSyntaxProvider sp = columnName.SQLContext.SyntaxProvider;

            for (int i = ((PrepareAndFixupParam)nodeParam).FROMItems.Count - 1; i >= 0; i--)
            {
                fi = (SQLFromSource)((PrepareAndFixupParam)nodeParam).FROMItems[i];
                // The element at the last index is tested as the qualifier against the source
                // alias. On a match one prefix is stripped, so "e.name" with alias e keeps only
                // name, linked to e's source.
                if (columnName.Count > 1 && fi.Alias != null && columnName[columnName.Count - 1] is AstTokenIdentifier && columnName.SQLContext.CompareIdentifiers(fi.Alias.Alias, (AstTokenIdentifier)columnName[columnName.Count - 1]) == 0)
                {
                    columnName.RemoveFirstPrefix();
                    columnName.Datasource = fi;
                    break;
                }
                // With no alias, the qualifier may match the source's alternative name, ignoring
                // case.
                if (fi.Alias == null && columnName.Count > 1 && columnName[columnName.Count - 1] is AstTokenIdentifier && fi.MetadataObject != null && !string.IsNullOrEmpty(fi.MetadataObject.AltName) && fi.MetadataObject.AltName.ToUpper() == columnName[columnName.Count - 1].Token.ToUpper())
                {
                    columnName.RemoveFirstPrefix();
                    columnName.Datasource = fi;
                    break;
                }
                // For an unaliased FROM object and a qualified column, the syntax provider reports
                // how many prefixes belong to the object's own name. A count of 2 strips two
                // prefixes and also drops the database link. A negative count falls back to a
                // plain field lookup.
                if (columnName.Count > 1 && fi is SQLFromObject && fi.Alias == null)
                {
                    int lpc = sp.IsColumnOfDBObject(columnName, ((SQLFromObject)fi).FromObj);
                    if (lpc >= 0)
                    {
                        for (int k = 0; k < lpc; k++)
                        {
                            columnName.RemoveFirstPrefix();
                        }
                        columnName.DBLink = null;
                        columnName.Datasource = fi;
                        break;
                    }
                    if (sp.FindFieldInFieldList(columnName, fi.FieldList) != -1)
                    {
                        columnName.Datasource = fi;
                        break;
                    }
                }
                else
                {
                    if (sp.FindFieldInFieldList(columnName, fi.FieldList) != -1)
                    {
                        columnName.Datasource = fi;
                        break;
                    }
                }
            }
            // Once bound, the column's name is replaced by the field's name as stored in the
            // source's field list, and the metadata field is linked.
            if (columnName.Datasource != null)
            {
                int i = sp.FindFieldInFieldList(columnName, columnName.Datasource.FieldList);
                if (i != -1)
                {
                    columnName.Assign(columnName.Datasource.FieldList[i].Name);
                    columnName.MetadataField = columnName.Datasource.FieldList[i];
                }
            }


        }

        /// <summary>
        /// Records on a parameter what it is compared with. The operator is always set. For a
        /// column bound to a source, it also records the source's alias or name, the metadata
        /// object and field, and the field's name and type. An unbound column sets only
        /// ComparedField, from the first name element, and a null column sets only the operator.
        /// </summary>
        private void LoadParameterProps(SQLExpressionParameter param, string sOperator, SQLObjectColumn column, MetadataContainer metadataContainer)
        {
            param.CompareOperator = sOperator;

            if (column != null)
            {
                if (column.Datasource != null)
                {
                    // An alias takes precedence over the object name. In "FROM emp e WHERE e.id =
                    // :p", ComparedObject is the alias text rather than emp.
                    if (column.Datasource.Alias != null)
                    {
                        param.ComparedObject = column.Datasource.Alias.Alias.SimpleSQL(column.SQLContext.SQLBuilderExpressionForServer);
                    }
                    else
                    {
                        if (column.Datasource is SQLFromObject)
                        {
                            param.ComparedObject = ((SQLFromObject)column.Datasource).FromObj.SimpleSQL(column.SQLContext.SQLBuilderExpressionForServer);
                        }
                        else
                        {
                            if (column.Datasource is SQLFromFunction)
                            {
                                param.ComparedObject = ((SQLFromFunction)column.Datasource).Name.SimpleSQL(column.SQLContext.SQLBuilderExpressionForServer);
                            }
                            else
                            {
                                // Derived tables and other sources without an alias have no name
                                // to report, so ComparedObject is empty.
                                param.ComparedObject = "";
                            }
                        }
                    }
                    if (column.Datasource.MetadataObject != null)
                    {
                        param.MetadataObject = column.Datasource.MetadataObject;
                    }
                    else
                    {
                        param.MetadataObject = null;
                    }
                    if (column.MetadataField != null)
                    {
                        param.MetadataField = column.MetadataField;
                    }
                    else
                    {
                        param.MetadataField = null;
                    }

                    MetadataFieldList fl = column.Datasource.FieldList;
                    // DataType is set only when the field is found. Otherwise ComparedField falls
                    // back to the column's first name element, and DataType is not written.
                    int i = fl.FindFieldByName(column);
                    if ((i != -1))
                    {
                        param.DataType = fl[i].FieldType;
                        param.ComparedField = fl[i].Name.SimpleSQL(column.SQLContext.SQLBuilderExpressionForServer);
                    }
                    else
                    {
                        param.ComparedField = column[0].SimpleSQL(column.SQLContext.SQLBuilderExpressionForServer);
                    }
                }
                else
                {
                    param.ComparedField = column[0].SimpleSQL(column.SQLContext.SQLBuilderExpressionForServer);
                }
            }
        }

        /// <summary>
        /// Handles a logical binary operator that has a parameter on one side and a column on the
        /// other, once brackets are removed. The operator is stored as if the column came first.
        /// Other pairs, such as parameter with parameter or parameter with an expression, are
        /// ignored.
        /// </summary>
        private void FixupExpressionOperatorBinary(SQLExpressionOperatorBinary expression, object nodeParam)
        {
            SQLExpressionItem lExpr;
            SQLExpressionItem rExpr;
            SQLExpressionParameter param;
            SQLExpressionColumn column;
            string operatorName = null;
            MetadataContainer metadataContainer;

            if (expression.IsLogical())
            {
                lExpr = Helpers.ExpressionRemoveBrackets(expression.LExpression);
                rExpr = Helpers.ExpressionRemoveBrackets(expression.RExpression);

                if (lExpr != null && rExpr != null)
                {
                    if ((lExpr is SQLExpressionParameter && rExpr is SQLExpressionColumn) || (rExpr is SQLExpressionParameter && lExpr is SQLExpressionColumn))
                    {
                        if (expression.OperatorObj != null)
                            operatorName = expression.OperatorObj.OperatorName;
                        if (lExpr is SQLExpressionParameter)
                        {
                            param = (SQLExpressionParameter)lExpr;
                            column = (SQLExpressionColumn)rExpr;
                            // With the parameter on the left, the comparison is mirrored. ":p <
                            // price" is recorded as price ">" :p, while "=", "<>" and "!=" are
                            // kept as they are. Any other operator, or a missing one, becomes an
                            // empty string.
                            if (!(operatorName == "=" || operatorName == "<>" || operatorName == "!="))
                                if (operatorName == ">")
                                    operatorName = "<";
                                else
                                    if (operatorName == "<")
                                    operatorName = ">";
                                else
                                        if (operatorName == ">=")
                                    operatorName = "<=";
                                else
                                            if (operatorName == "<=")
                                    operatorName = ">=";
                                else
                                    operatorName = "";
                        }
                        else
                        {
                            param = (SQLExpressionParameter)rExpr;
                            column = (SQLExpressionColumn)lExpr;
                        }
                        metadataContainer = expression.SQLContext.MetadataContainer;
                        LoadParameterProps(param, operatorName, column.Column, metadataContainer);
                    }
                }
            }
        }

        /// <summary>
        /// Handles "column BETWEEN :a AND :b" by giving each bound that is a parameter its own
        /// operator, "&gt;=" for the minimum and "&lt;=" for the maximum. NOT BETWEEN records the
        /// complement, "&lt;" for the minimum and "&gt;" for the maximum, because the column then
        /// lies below :a or above :b.
        /// </summary>
        private void FixupExpressionBetween(SQLExpressionBetween expression, object nodeParam)
        {
            SQLExpressionItem lExpr;
            SQLExpressionItem rExpr;
            SQLExpressionParameter param;
            SQLExpressionColumn column;
            MetadataContainer metadataContainer;

            lExpr = Helpers.ExpressionRemoveBrackets(expression.LExpression);
            // Only a plain column on the left is handled, and each bound is checked separately, so
            // "x BETWEEN :a AND 10" tags only :a.
            if (lExpr != null && lExpr is SQLExpressionColumn)
            {
                metadataContainer = expression.SQLContext.MetadataContainer;
                column = (SQLExpressionColumn)lExpr;
                rExpr = Helpers.ExpressionRemoveBrackets(expression.Min);
                if (rExpr != null && rExpr is SQLExpressionParameter)
                {
                    param = (SQLExpressionParameter)rExpr;
                    if (expression.HaveNot)
                        LoadParameterProps(param, "<", column.Column, metadataContainer);
                    else
                        LoadParameterProps(param, ">=", column.Column, metadataContainer);
                }
                rExpr = Helpers.ExpressionRemoveBrackets(expression.Max);
                if (rExpr != null && rExpr is SQLExpressionParameter)
                {
                    param = (SQLExpressionParameter)rExpr;
                    if (expression.HaveNot)
                        LoadParameterProps(param, ">", column.Column, metadataContainer);
                    else
                        LoadParameterProps(param, "<=", column.Column, metadataContainer);
                }
            }
        }

        /// <summary>
        /// Handles "column LIKE :p". The operator text comes from the expression's LikeOperator,
        /// with "Not " in front when the expression is negated.
        /// </summary>
        private void FixupExpressionLike(SQLExpressionLikeTemplate expression, object nodeParam)
        {
            SQLExpressionItem lExpr;
            SQLExpressionItem rExpr;
            SQLExpressionParameter param;
            SQLExpressionColumn column;
            MetadataContainer metadataContainer;

            lExpr = Helpers.ExpressionRemoveBrackets(expression.LExpression);
            rExpr = Helpers.ExpressionRemoveBrackets(expression.Like);
            if (lExpr != null && rExpr != null && lExpr is SQLExpressionColumn && rExpr is SQLExpressionParameter)
            {
                metadataContainer = expression.SQLContext.MetadataContainer;
                column = (SQLExpressionColumn)lExpr;
                param = (SQLExpressionParameter)rExpr;
                if (expression.HaveNot)
                    LoadParameterProps(param, "Not " + expression.LikeOperator, column.Column, metadataContainer);
                else
                    LoadParameterProps(param, expression.LikeOperator, column.Column, metadataContainer);
            }
        }

        /// <summary>
        /// Handles "column IN (...)" by tagging every parameter in the set with "In", or with "Not
        /// In" when negated. Other set items are skipped. "x IN (:a, 5, :b)" tags :a and :b, both
        /// with column x.
        /// </summary>
        private void FixupExpressionIn(SQLExpressionInSet expression, object nodeParam)
        {
            SQLExpressionItem lExpr;
            SQLExpressionItem rExpr;
            SQLExpressionParameter param;
            SQLExpressionColumn column;
            MetadataContainer metadataContainer;

            lExpr = Helpers.ExpressionRemoveBrackets(expression.LExpression);

            for (int i = 0; i < expression.SetItems.Count; i++)
            {
                rExpr = Helpers.ExpressionRemoveBrackets(expression.SetItems[i]);
                if (lExpr != null && rExpr != null && lExpr is SQLExpressionColumn && rExpr is SQLExpressionParameter)
                {

                    metadataContainer = expression.SQLContext.MetadataContainer;
                    column = (SQLExpressionColumn)lExpr;
                    param = (SQLExpressionParameter)rExpr;
                    if (expression.HaveNot)
                        LoadParameterProps(param, "Not In", column.Column, metadataContainer);
                    else
                        LoadParameterProps(param, "In", column.Column, metadataContainer);
                }
            }
        }


        /// <summary>
        /// Reorders the children list that the base visitor returns so that scopes are filled
        /// before they are used. In a subselect the WITH clause moves to the front. In a select
        /// expression the FROM clause moves to the front, so its sources are registered and fixed
        /// before the select items, WHERE and other clauses are exited. WITH items and FROM group
        /// members are kept in declaration order, so each one sees only those before it.
        /// </summary>
        protected override ArrayList GetNodeChildren(AstNodeBase node, object nodeParam, AstNodeBase parent, object parentParam)
        {
            ArrayList res = base.GetNodeChildren(node, nodeParam, parent, parentParam);
            if (node is SQLSubSelectStatement)
            {
                if (((SQLSubSelectStatement)node).WithClause != null)
                {
                    int k = res.IndexOf(((SQLSubSelectStatement)node).WithClause);
                    Helpers.IListMove(res, k, 0);
                }
            }
            else
                if (node is SQLSubQuerySelectExpression)
            {
                if (((SQLSubQuerySelectExpression)node).From != null)
                {
                    int k = res.IndexOf(((SQLSubQuerySelectExpression)node).From);
                    Helpers.IListMove(res, k, 0);
                }
            }
            else
                    if (node is SQLWithClause)
            {
                if (((SQLWithClause)node).Count > 0)
                    for (int i = 0; i < ((SQLWithClause)node).Count; i++)
                    {
                        int k = res.IndexOf(((SQLWithClause)node)[i]);
                        Helpers.IListMove(res, k, i);
                    }
            }
            else
                        if (node is SQLFromGroup)
            {
                if (((SQLFromGroup)node).Count > 0)
                    for (int i = 0; i < ((SQLFromGroup)node).Count; i++)
                    {
                        int k = res.IndexOf(((SQLFromGroup)node)[i]);
                        Helpers.IListMove(res, k, i);
                    }
            }

            return res;
        }

        /// <summary>
        /// Builds the parameter for this node from its parent's. A subselect that is the subquery
        /// of a derived table in FROM calls CreateLists. Every other subselect, and every select
        /// expression, calls SaveCounters, which ExitFromNode pairs with RestoreCounters. FROM
        /// sources other than groups are registered on entry, so their own name nodes and later
        /// siblings can find them.
        /// </summary>
        protected override object EnterIntoNode(AstNodeBase node, AstNodeBase parent, object parentParam)
        {
            PrepareAndFixupParam param = new PrepareAndFixupParam((PrepareAndFixupParam)parentParam);

            if (node is SQLSubSelectStatement)
            {
                if (parent != null && parent is SQLFromQuery && ((SQLFromQuery)parent).SubQuery == node)
                    param.CreateLists();
                else
                    param.SaveCounters();
            }
            else
                if (node is SQLSubQuerySelectExpression)
            {
                param.SaveCounters();
            }
            else
                    if (node is SQLFromSource && !(node is SQLFromGroup))
                param.AddFROMItem((SQLFromSource)node);

            return param;
        }

        /// <summary>
        /// Runs each fixup after the node's children have been visited. The base exit handling runs
        /// first. The type tests go from the more specific types to the general one, with
        /// SQLFromGroup and SQLFromObject tested before SQLFromSource, so moving a test changes
        /// which fixup a node gets.
        /// </summary>
        protected override void ExitFromNode(AstNodeBase node, object nodeParam, AstNodeBase parent, object parentParam)
        {
            base.ExitFromNode(node, nodeParam, parent, parentParam);

            if (node is SQLSubSelectStatement)
            {
                ((PrepareAndFixupParam)nodeParam).RestoreCounters();
            }
            else
                if (node is SQLSubQuerySelectExpression)
            {
                // The output fields are rebuilt while this select's FROM items are still in scope,
                // and RestoreCounters runs only after that.
                FixupUnionSubQuery((SQLSubQuerySelectExpression)node);
                ((PrepareAndFixupParam)nodeParam).RestoreCounters();

            }
            else
                    if (node is SQLWithClauseItem)
            {
                // The WITH item is fixed and then added to the CTE list, so later WITH items and
                // the main query can reference it by name.
                FixupWithItem((SQLWithClauseItem)node);
                ((PrepareAndFixupParam)nodeParam).CTEItems.Add(node);
            }
            else
                        if (node is SQLFromGroup)
            {
            }
            else
                            if (node is SQLFromObject)
            {
                FixupFromObject((SQLFromObject)node, nodeParam);
            }
            else
                                if (node is SQLFromSource)
            {
                FixupFromItem((SQLFromSource)node, nodeParam);
            }
            else
                                    if (node is SQLObjectColumn)
            {
                FixupColumnName((SQLObjectColumn)node, nodeParam);
            }
            else
                                        if (node is SQLDatabaseObject)
            {
                FixupObjectName((SQLDatabaseObject)node, nodeParam);
            }
            else if (node is SQLExpressionOperatorBinary)
            {
                FixupExpressionOperatorBinary((SQLExpressionOperatorBinary)node, nodeParam);
            }
            else if (node is SQLExpressionBetween)
            {
                FixupExpressionBetween((SQLExpressionBetween)node, nodeParam);
            }
            else if (node is SQLExpressionLikeTemplate)
            {
                FixupExpressionLike((SQLExpressionLikeTemplate)node, nodeParam);
            }
            else if (node is SQLExpressionInSet)
            {
                FixupExpressionIn((SQLExpressionInSet)node, nodeParam);
            }

        }

        /// <summary>
        /// Fixes a whole statement starting from empty CTE and FROM scopes.
        /// </summary>
        public void Fixup(AstNodeBase rootNode)
        {
            PrepareAndFixupParam p = new PrepareAndFixupParam(null);
            Visit(rootNode, p);
        }

        /// <summary>
        /// Fixes a subtree as though it sat inside an existing query. The given CTE and FROM items
        /// are in scope from the start, so names in the subtree can bind to them.
        /// </summary>
        public void FixupInContext(AstNodeBase rootNode, System.Collections.ArrayList cteItems, System.Collections.ArrayList fromItems)
        {
            PrepareAndFixupParam p = new PrepareAndFixupParam(null);
            p.AddCTEItemsFrom(cteItems);
            p.AddFROMItemsFrom(fromItems);
            Visit(rootNode, p);
        }
    }

    // Alias = <expr>
    public class SQLAliasEqualsExpression : SQLAliasExpression
    {
        /// <summary>
        /// Adds only a constructor, so it writes its SQL exactly as SQLAliasExpression does.
        /// </summary>
        public SQLAliasEqualsExpression(BaseSQLContext sqlContext) : base(sqlContext) { }
    }

    // <expr> Alias
    public class SQLAliasExpression : AstNode
    {
        /// <summary>
        /// Alias token, written as the whole output of this node.
        /// </summary>
        public AstToken Alias;

        public SQLAliasExpression(BaseSQLContext sqlContext) : base(sqlContext) { }

        /// <summary>
        /// Registers Alias by reflection in the node's AST field list, next to the fields the base
        /// class lists.
        /// </summary>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLAliasExpression).GetField("Alias", Helpers.FieldFlags));
        }

        /// <summary>
        /// Writes only the alias token, with no keyword.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildASTField(Alias, builder, format);
        }
    }

    // <expr> As Alias
    public class SQLAliasExpressionAlias : SQLAliasExpression
    {

        /// <summary>
        /// Used only under SkipKeywordMode.Default, where it decides whether "As" is written.
        /// </summary>
        public bool AsKeyword;
        public SQLAliasExpressionAlias(BaseSQLContext sqlContext) : base(sqlContext) { }

        /// <summary>
        /// Copies AsKeyword on top of the base Assign, but only when the source is of the same
        /// type.
        /// </summary>
        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLAliasExpressionAlias)
                AsKeyword = ((SQLAliasExpressionAlias)source).AsKeyword;
        }

        /// <summary>
        /// Writes "As " when the syntax provider requires it, when the builder's expression-alias
        /// mode is PrintAlways, or when the mode is Default and AsKeyword is set. Under Default
        /// with AsKeyword false, the output is "expr alias".
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (SQLContext.SyntaxProvider.IsAsKeywordInExpressionAliasMandatory()
                || builder.AsKeywordInExpressionAlias == SkipKeywordMode.PrintAlways
                || (builder.AsKeywordInExpressionAlias == SkipKeywordMode.Default && AsKeyword))
            {
                builder.WriteKeyword("As");
                builder.Space();
            }
            base.BuildSQLDirect(builder, format);
        }
    }

    /// <summary>
    /// Alias of a FROM object, written under the builder's object-alias settings, which are
    /// separate from those for expression aliases.
    /// </summary>
    public class SQLAliasObjectAlias : AstNode
    {
        public bool AsKeyword;
        /// <summary>
        /// Alias identifier, which the visitor above compares with table qualifiers when binding
        /// names.
        /// </summary>
        public AstTokenIdentifier Alias;

        public SQLAliasObjectAlias(BaseSQLContext sqlContext) : base(sqlContext) { }

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLAliasObjectAlias)
                AsKeyword = ((SQLAliasObjectAlias)source).AsKeyword;
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLAliasObjectAlias).GetField("Alias", Helpers.FieldFlags));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The same three-way rule as for expression aliases, but using
            // IsAsKeywordInObjectAliasMandatory and AsKeywordInObjectAlias.
            if (SQLContext.SyntaxProvider.IsAsKeywordInObjectAliasMandatory()
                || builder.AsKeywordInObjectAlias == SkipKeywordMode.PrintAlways
                || (builder.AsKeywordInObjectAlias == SkipKeywordMode.Default && AsKeyword))
            {
                builder.WriteKeyword("As");
                builder.Space();
            }
            BuildASTField(Alias, builder, format);
        }

        /// <summary>
        /// Writes the alias identifier alone, never preceded by "As".
        /// </summary>
        public void BuildAliasName(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildASTField(Alias, builder, format);
        }

    }

    /// <summary>
    /// One WHEN branch of a CASE expression, pairing a test expression with its result.
    /// </summary>
    public class SQLCaseFunctionItem : AstNode
    {
        public SQLExpressionItem Test;
        public SQLExpressionItem Result;
        public SQLCaseFunctionItem(BaseSQLContext sqlContext) : base(sqlContext) { }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // Test and Result are registered by reflection in the node's AST field list, in that
            // order.
            l.Add(typeof(SQLCaseFunctionItem).GetField("Test", Helpers.FieldFlags));
            l.Add(typeof(SQLCaseFunctionItem).GetField("Result", Helpers.FieldFlags));
        }

        /// <summary>
        /// Writes "When &lt;test&gt; Then &lt;result&gt;" with single spaces. The CASE and END
        /// keywords are not written here.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {

            builder.WriteKeyword("When");
            builder.Space();
            BuildASTField(Test, builder, format);
            builder.Space();
            builder.WriteKeyword("Then");
            builder.Space();
            BuildASTField(Result, builder, format);

        }
    }

}
