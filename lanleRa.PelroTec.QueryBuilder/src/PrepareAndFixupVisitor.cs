/*
 * Walks a parsed SQL tree and binds its names to what they refer to: table references to CTEs or
 * metadata objects, qualifiers and columns to FROM sources, and parameters to the columns they are
 * compared with. GetNodeChildren reorders children so WITH items and FROM sources come before the
 * parts that use them. EnterIntoNode builds a PrepareAndFixupParam per node, registers FROM
 * sources and saves list lengths at subqueries. ExitFromNode performs the fixups and registers
 * each CTE once its field list is computed. Name lookups scan the shared lists from the end, so
 * the innermost scope wins.
 */
using System;
using System.Collections;

namespace lanleRa.PelroTec.QueryBuilder
{
public class PrepareAndFixupVisitor: AstNodeVisitor
{

    /// <summary>
    /// Unwraps any depth of brackets. (x) and ((x)) both give x's Column, while x+1 or a column
    /// node with no Column gives null.
    /// </summary>
    private SQLObjectColumn FindColumnNameInExpression(SQLExpressionItem expression)
    {

        while (expression != null && expression is SQLExpressionBrackets)
        {
            expression = ((SQLExpressionBrackets)expression).LExpression;
        }

        if (expression != null && expression is SQLExpressionColumn &&
                ((SQLExpressionColumn)expression).Column != null)
        {
            return ((SQLExpressionColumn)expression).Column;
        }
        else
        {
            return null;
        }

    }


    /// <summary>
    /// Adds at most one field per select item. A bare column copies its bound field when the
    /// source's field list has it; otherwise a field is built from the column. An alias then
    /// renames it. A non-column expression adds a field only when aliased, so SELECT a, b+1, c AS x
    /// yields two fields, a and x, and positions after b+1 shift.
    /// </summary>
    private void AddSelectExpressionColumn(SQLSubQuerySelectExpression unionSubQuery, SQLSelectItemExpression selectItem)
    {

        MetadataField resultField;
        SQLObjectColumn columnNameExpr;

        columnNameExpr = FindColumnNameInExpression(selectItem.Expression);

        if (columnNameExpr != null)
        {
            if(columnNameExpr.Datasource !=null) {
                int fieldIndex = columnNameExpr.Datasource.FieldList.FindFieldByName(columnNameExpr);
                if (fieldIndex != -1)
                {
                    resultField = unionSubQuery.FieldList.Add();
                    resultField.Assign(columnNameExpr.Datasource.FieldList[fieldIndex]);
                }
                else
                {
                    resultField = unionSubQuery.FieldList.AddField(columnNameExpr);
                }
            }
            else
            {
                resultField = unionSubQuery.FieldList.AddField(columnNameExpr);
            }
            // Clearing the name first makes the alias replace the column's whole name rather than
            // add a part to it.
            if (selectItem.Alias != null)                 {
                resultField.Name.Clear();
                resultField.Name.AddName(selectItem.Alias.Alias.Clone(resultField.SQLContext));
            }
        }
        else if (selectItem.Alias != null)
        {
            unionSubQuery.FieldList.AddField(selectItem.Alias.Alias);
        }

    }


    /// <summary>
    /// Appends a copy of each field of the source, in order. Used for t.* and, per leaf source, for
    /// *.
    /// </summary>
    private void AddAllColumnsOfFromSource(SQLSubQuerySelectExpression unionSubQuery, SQLFromSource fs)
    {

        MetadataField resultField;

        for (int count = 0; count < fs.FieldList.Count; count++)
        {
            resultField = unionSubQuery.FieldList.Add();
            resultField.Assign(fs.FieldList[count]);
        }

    }


    /// <summary>
    /// Descends into nested groups so that every leaf source contributes its fields in group order.
    /// </summary>
    private void AddAllColumnsOfFromItem(SQLSubQuerySelectExpression unionSubQuery, SQLFromGroup fi)
    {

        SQLFromSource fs;

        for (int count = 0; count < fi.Count; count++)
        {
            fs = fi[count];
            if (fs is SQLFromGroup)
            {
                AddAllColumnsOfFromItem(unionSubQuery, (SQLFromGroup)fs);
            }
            else
            {
                AddAllColumnsOfFromSource(unionSubQuery, fs);
            }
        }

    }


    /// <summary>
    /// Rebuilds the field list from scratch; ExitFromNode calls it when leaving the select. Items
    /// of other kinds add nothing, and so do t.* without a bound source and * without a FROM. The
    /// field count can therefore be smaller than the select list.
    /// </summary>
    private void FixupUnionSubQuery(SQLSubQuerySelectExpression unionSubQuery)
    {

        unionSubQuery.FieldList.Clear();
        if (unionSubQuery.SelectItems != null)
        {
            for (int i = 0; i < unionSubQuery.SelectItems.Count; i++)
            {
                SQLSelectItem item = unionSubQuery.SelectItems[i];
                if (item is SQLSelectItemExpression)
                {
                    AddSelectExpressionColumn(unionSubQuery, (SQLSelectItemExpression)item);
                }
                else if (item is SQLSelectItemAllTableColumns && unionSubQuery.From != null && ((SQLSelectItemAllTableColumns)item).DatabaseObject != null && ((SQLSelectItemAllTableColumns)item).DatabaseObject.Datasource != null)
                {
                    AddAllColumnsOfFromSource(unionSubQuery, ((SQLSelectItemAllTableColumns)item).DatabaseObject.Datasource);
                }
                else if (item is SQLSelectItemAllColumns && unionSubQuery.From != null)
                {
                    AddAllColumnsOfFromItem(unionSubQuery, unionSubQuery.From);
                }
            }
        }

    }


    /// <summary>
    /// Depth-first over nested set operations, returning the leftmost plain select. For (A UNION B)
    /// UNION C it returns A. The result is null only when no plain select is found.
    /// </summary>
    private SQLSubQuerySelectExpression FindFirstUnionSubQuery(SQLSubQueryExpressions query)
    {
        // Следует искать самый первый подзапрос
        // Для того чтобы кол-во столбцов было > 0,
        // в первом запросе должны быть выбраны все столбцы:
        // SELECT *
        // либо должен присутствовать алиас любого столбца

        SQLSubQueryExpression subQuery;
        SQLSubQuerySelectExpression result = null;

        for (int i = 0; i < query.Count; i++)
        {
            subQuery = query[i];
            if (subQuery is SQLSubQueryExpressions)
            {
                result = FindFirstUnionSubQuery((SQLSubQueryExpressions)subQuery);
                if (result != null)
                {
                    return result;
                }
            }
            else
            {
                result = (SQLSubQuerySelectExpression)subQuery;
                return result;
            }
        }

        return result;
    }


    /// <summary>
    /// Takes the columns of the CTE's first plain select, then renames them by position from the
    /// declared column list. A longer list adds fields for the extra names; a shorter one leaves
    /// trailing fields as selected. For example, c(x, y, z) over SELECT a, b gives x, y and a new
    /// field z.
    /// </summary>
    private void FixupWithItem(SQLWithClauseItem withItem)
    {

        withItem.FieldList.Clear();
        if (withItem.SubQuery != null)
        {
            SQLSubQuerySelectExpression firstUnionSubQuery =
                FindFirstUnionSubQuery(withItem.SubQuery);
            withItem.FieldList.Assign(firstUnionSubQuery.FieldList);
        }
        if (withItem.ColumnNamesList != null)
        {
            MetadataField resultField;
            for (int i = 0; i < withItem.ColumnNamesList.Count; i++)
            {
                if (i < withItem.FieldList.Count)
                {
                    resultField = withItem.FieldList[i];
                }
                else
                {
                    resultField = withItem.FieldList.Add();
                }
                resultField.SetNameAlias(withItem.ColumnNamesList[i]);
            }
        }

    }


    /// <summary>
    /// Has the source compute its field list against the CTEs and FROM sources currently in scope.
    /// It then renames fields by position from a derived table's or node list's column alias list,
    /// adding fields when that list is longer, as FixupWithItem does.
    /// </summary>
    private void FixupFromItem(SQLFromSource fromItem, object nodeParam)
    {

        fromItem.CalcFieldList(((PrepareAndFixupParam)nodeParam).CTEItems,
            ((PrepareAndFixupParam)nodeParam).FROMItems);
        AstAliasExpressionsList columnNamesList;
        if (fromItem is SQLFromQuery)
        {
            columnNamesList = ((SQLFromQuery)fromItem).ColumnNamesList;
        }
        else if (fromItem is SQLFromNodeList)
        {
            columnNamesList = ((SQLFromNodeList)fromItem).ColumnNamesList;
        }
        else
        {
            columnNamesList = null;
        }
        if (columnNamesList != null)
        {
            MetadataField resultField;
            for (int i = 0; i < columnNamesList.Count; i++)
            {
                if (i < fromItem.FieldList.Count)
                {
                    resultField = fromItem.FieldList[i];
                }
                else
                {
                    resultField = fromItem.FieldList.Add();
                }
                resultField.SetNameAlias(columnNamesList[i]);
            }
        }

    }


    /// <summary>
    /// Resolves a table reference in this order: a CTE with the same single-part name, else a
    /// metadata object by alternative name, else one by full name.
    /// </summary>
    private void FixupFromObject(SQLFromObject fromObject, object nodeParam)
    {

        MetadataContainer mc;

        fromObject.CTEObject = null;
        // A previous binding is dropped first. If it had an alternative name, the reference is
        // reduced to that single name so the lookups below can match it again.
        if (fromObject.MetadataObject != null)
        {
            if (!String.IsNullOrEmpty(fromObject.MetadataObject.AltName))
            {
                fromObject.FromObj.Clear();
                fromObject.FromObj.AddName(fromObject.MetadataObject.AltName, false);
            }
            fromObject.MetadataObject = null;
        }
        mc = fromObject.SQLContext.MetadataContainer;
        // Scanning from the end makes the most recently added CTE of that name win. Only a single
        // identifier can name a CTE.
        for (int i = ((PrepareAndFixupParam)nodeParam).CTEItems.Count - 1; i >= 0; i--)
        {
            if (fromObject.FromObj != null && fromObject.FromObj.Count == 1 &&
                    fromObject.FromObj[0] is AstTokenIdentifier &&
                    fromObject.SQLContext.CompareIdentifiers(
                    ((SQLWithClauseItem)(((PrepareAndFixupParam)nodeParam).CTEItems[i])).Name,
                    (AstTokenIdentifier)fromObject.FromObj[0]) == 0)
            {
                fromObject.CTEObject = (SQLWithClauseItem)(((PrepareAndFixupParam)nodeParam).CTEItems[i]);
                break;
            }
        }
        if (fromObject.CTEObject == null)
        {
            // A match by alternative name rewrites the reference to the object's full name;
            // otherwise the whole qualified name is looked up.
            if (fromObject.FromObj.Count == 1 &&
                fromObject.FromObj[0] is AstTokenIdentifier)
            {
                fromObject.MetadataObject = mc.FindObjectByAltName(fromObject.FromObj[0].Token);
            }
            if (fromObject.MetadataObject != null)
            {
                fromObject.FromObj.Assign(fromObject.MetadataObject.FullName);
            }
            else
            {
                fromObject.MetadataObject = mc.FindObjectByFullName(fromObject.FromObj);
            }
        }
        // The field list is computed only once CTEObject or MetadataObject is settled. The name
        // node is then pointed back at this source.
        FixupFromItem(fromObject, nodeParam);
        if (fromObject.FromObj != null)
        {
            fromObject.FromObj.Datasource = fromObject;
        }

    }


    /// <summary>
    /// Binds a qualifier name to the innermost FROM source it names: by alias, else an unaliased
    /// source by alternative name ignoring case, else a FROM object with the same or an equal
    /// qualified name. The first match ends the scan. A name that is the source's own FromObj, or a
    /// function source's own FromFunction, keeps its tokens. Any other matched name keeps only the
    /// Datasource link and has its tokens cleared.
    /// </summary>
    private void FixupObjectName(SQLDatabaseObject objectName, object nodeParam)
    {

        SQLFromSource fromSource;

        objectName.Datasource = null;
        for (int i = ((PrepareAndFixupParam)nodeParam).FROMItems.Count - 1; i >= 0; i--)
        {
            fromSource = (SQLFromSource)
                (((PrepareAndFixupParam)nodeParam).FROMItems[i]);
            if (objectName.Count == 1 &&
                    fromSource.Alias != null &&
                    objectName[0] is AstTokenIdentifier &&
                    fromSource.Alias.Alias != null &&
                    fromSource.Alias.Alias != null &&
                    objectName.SQLContext.CompareIdentifiers(
                    fromSource.Alias.Alias,
                    (AstTokenIdentifier)objectName[0]) == 0)
            {
                objectName.Datasource = fromSource;
            }
            else if (fromSource.Alias == null &&
                        objectName.Count == 1 &&
                        objectName[0] is AstTokenIdentifier &&
                        fromSource.MetadataObject != null &&
                        !string.IsNullOrEmpty(fromSource.MetadataObject.AltName) &&
                        fromSource.MetadataObject.AltName.ToUpper() == objectName[0].Token.ToUpper())
            {
                objectName.Datasource = fromSource;
            }
            else if (fromSource is SQLFromObject)
            {
                if ((((SQLFromObject)fromSource).FromObj == objectName) ||
                    (objectName.SQLContext.IsQualifiedNamesEqual(
                    ((SQLFromObject)fromSource).FromObj, objectName)))
                {
                    objectName.Datasource = fromSource;
                }
            }
            if (objectName.Datasource != null)
            {
                if ((objectName.Datasource is SQLFromObject) &&
                    (((SQLFromObject)objectName.Datasource).FromObj == objectName))
                {
                    break;
                }
                else if ((objectName.Datasource is SQLFromFunction) &&
                    (((SQLFromFunction)objectName.Datasource).FromFunction == objectName))
                {
                    return;
                }
                else
                {
                    objectName.Clear();
                    return;
                }
            }
        }

    }


    /// <summary>
    /// Binds a column to the innermost FROM source that can own it, then renames it to the matching
    /// field and links that field. The code treats the last element as the outermost qualifier and
    /// element 0 as the column itself, hence the comparisons on the last element and the stripping
    /// with RemoveFirstPrefix.
    /// </summary>
    private void FixupColumnName(SQLObjectColumn columnName, object nodeParam)
    {

        SQLFromSource fromSource;
        BaseSyntaxProvider sp;

        columnName.Datasource = null;
        sp = columnName.SQLContext.SyntaxProvider;
        for (int i = ((PrepareAndFixupParam)nodeParam).FROMItems.Count - 1; i >= 0; i--)
        {
            fromSource = (SQLFromSource)
                ((PrepareAndFixupParam)nodeParam).FROMItems[i];
            // A qualifier matching an alias, as t in t.a with FROM x t, is removed. The source is
            // chosen even if its field list lacks the column.
            if (columnName.Count > 1 &&
                fromSource.Alias != null &&
                columnName[columnName.Count - 1] is AstTokenIdentifier &&
                columnName.SQLContext.CompareIdentifiers(
                fromSource.Alias.Alias,
                (AstTokenIdentifier)(columnName[columnName.Count - 1])) == 0)
            {
                columnName.RemoveFirstPrefix();
                columnName.Datasource = fromSource;
                break;
            }
            else if (fromSource.Alias == null &&
                        columnName.Count > 1 &&
                        columnName[columnName.Count - 1] is AstTokenIdentifier &&
                        fromSource.MetadataObject != null &&
                        !string.IsNullOrEmpty(fromSource.MetadataObject.AltName) &&
                        fromSource.MetadataObject.AltName.ToUpper() == columnName[columnName.Count - 1].Token.ToUpper())
            {
                columnName.RemoveFirstPrefix();
                columnName.Datasource = fromSource;
                break;
            }
            else if (columnName.Count > 1 &&
                        fromSource is SQLFromObject &&
                        fromSource.Alias == null)
            {
                // Достаточно нестандартный код из-за нестандартной
                // обработки префиксов столбцов в точечной нотации
                // Например, для столбца x.y.z определенные провайдеры
                // интерпретируют (или могут интерпретировать) так:
                // 1. Таблица DB.SCHEMA.X имеет столбец y.z
                // 2. Таблица SCHEMA.X имеет столбец y, и его поле
                //    содержит структурированный тип, имеющий
                //    атрибут z
                // по этому приходится совершать MOVE вида (!)
                // x.DB.SCHEMA и x.SCHEMA, которые возвращаются
                // провайдером из метода IsColumnofDBObject
                int outIndex = sp.IsColumnOfDBObject(columnName,
                    ((SQLFromObject)fromSource).FromObj);
                // A non-negative index is the number of prefixes to strip before binding, and
                // DBLink is cleared with them.
                if (outIndex >= 0)
                {
                    for (int j = 0; j < outIndex; j++)
                    {
                        columnName.RemoveFirstPrefix();
                    }
                    columnName.DBLink = null;
                    columnName.Datasource = fromSource;
                    break;
                }
                // Если нет препятствий, то выполняем стандартный код
                int FieldIndex = sp.FindFieldInFieldList(
                    columnName, fromSource.FieldList);
                if (FieldIndex != -1)
                {
                    columnName.Datasource = fromSource;
                    break;
                }
            }
            else if (sp.FindFieldInFieldList(
                columnName, fromSource.FieldList) != -1)
            {
                columnName.Datasource = fromSource;
                break;
            }
        }
        // The field is looked up again so the column takes the field's own name and metadata. If a
        // source chosen by qualifier alone lacks it, MetadataField is left untouched.
        if (columnName.Datasource != null)
        {
            int FieldIndex = sp.FindFieldInFieldList(
                columnName, columnName.Datasource.FieldList);
            if (FieldIndex != -1)
            {
                columnName.Assign(columnName.Datasource.FieldList[FieldIndex].Name);
                columnName.MetadataField = columnName.Datasource.FieldList[FieldIndex];
            }
        }

    }


    /// <summary>
    /// Records on a parameter what it is compared with: the operator, the source's text (alias,
    /// else table or function name, else empty), the metadata object and field, and the field's
    /// name and type. Without a matched field, ComparedField is element 0 of the column and
    /// DataType is left as it was. An unbound column sets only the operator and ComparedField.
    /// </summary>
    private void LoadParameterProps(SQLExpressionParameter param,
                string sOperator,
                SQLObjectColumn column,
                MetadataContainer metadataContainer)
    {

        param.CompareOperator = sOperator;
        if (column != null)
        {
            if (column.Datasource != null)
            {
                if (column.Datasource.Alias != null)
                {
                    param.ComparedObject = column.Datasource.Alias.Alias.
                            SimpleSQL(column.SQLContext.SQLBuilderExpressionForServer);
                }
                else if (column.Datasource is SQLFromObject)
                {
                    param.ComparedObject = ((SQLFromObject)(column.Datasource)).
                            FromObj.SimpleSQL(column.SQLContext.SQLBuilderExpressionForServer);
                }
                else if (column.Datasource is SQLFromFunction)
                {
                    param.ComparedObject = ((SQLFromFunction)(column.Datasource)).
                            FromFunction.SimpleSQL(column.SQLContext.SQLBuilderExpressionForServer);
                }
                else
                {
                    param.ComparedObject = "";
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
                int fieldIndex = fl.FindFieldByName(column);
                if (fieldIndex != -1)
                {
                    param.DataType = fl[fieldIndex].FieldType;
                    param.ComparedField = fl[fieldIndex].Name.SimpleSQL(column.SQLContext.SQLBuilderExpressionForServer);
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
    /// Handles only logical operators where, after brackets are stripped, one side is a parameter
    /// and the other a column.
    /// </summary>
    private void FixupExpressionOperatorBinary(SQLExpressionOperatorBinary expression, object nodeParam)
    {

        SQLExpressionItem lExpression;
        SQLExpressionItem rExpression;
        SQLExpressionParameter param;
        SQLExpressionColumn column;
        MetadataContainer mc;
        string sOperator = null;

        if (expression.IsLogical())
        {
            lExpression = Helpers.ExpressionRemoveBrackets(
                expression.LExpression);
            rExpression = Helpers.ExpressionRemoveBrackets(
                expression.RExpression);
            if (
                    lExpression != null &&
                    rExpression != null &&
                    ((lExpression is SQLExpressionParameter &&
                    rExpression is SQLExpressionColumn) ||
                    (rExpression is SQLExpressionParameter &&
                    lExpression is SQLExpressionColumn)))
            {
                if (expression.OperatorObj != null)
                {
                    sOperator = expression.OperatorObj.OperatorName;
                }
                if (lExpression is SQLExpressionParameter)
                {
                    param = (SQLExpressionParameter)lExpression;
                    column = (SQLExpressionColumn)rExpression;
                    // With the parameter on the left, the operator is mirrored so it reads from
                    // the column's side: :p > col is stored as <, i.e. col < :p. =, <> and != keep
                    // their text; any other operator, or a missing one, becomes empty.
                    if (!(sOperator == "=") &&
                        !(sOperator == "<>") &&
                        !(sOperator == "!="))
                    {
                        if (sOperator == ">")
                        {
                            sOperator = "<";
                        }
                        else if (sOperator == "<")
                        {
                            sOperator = ">";
                        }
                        else if (sOperator == ">=")
                        {
                            sOperator = "<=";
                        }
                        else if (sOperator == "<=")
                        {
                            sOperator = ">=";
                        }
                        else
                        {
                            sOperator = "";
                        }
                    }
                }
                else
                {
                    // With the parameter on the right, the operator is kept as is, null included.
                    param = (SQLExpressionParameter)rExpression;
                    column = (SQLExpressionColumn)lExpression;
                }
                mc = expression.SQLContext.MetadataContainer;
                LoadParameterProps(param, sOperator,
                    column.Column, mc);
            }
        }
    }


    /// <summary>
    /// Turns each bound into a single comparison from the column's side. col BETWEEN :a AND :b
    /// gives :a &gt;= and :b &lt;=, and NOT BETWEEN gives :a &lt; and :b &gt;. Each bound is
    /// checked on its own, so a literal bound is skipped.
    /// </summary>
    private void FixupExpressionBetween(SQLExpressionBetween expression, object nodeParam)
    {

        SQLExpressionItem lExpression =
            Helpers.ExpressionRemoveBrackets(expression.LExpression);
        SQLExpressionColumn column;
        SQLExpressionItem setItemRemovedBrackets;
        SQLExpressionParameter param;
        MetadataContainer mc;

        if (lExpression != null && lExpression is SQLExpressionColumn)
        {
            mc = expression.SQLContext.MetadataContainer;
            column = (SQLExpressionColumn)lExpression;
            setItemRemovedBrackets =
                Helpers.ExpressionRemoveBrackets(expression.Min);
            if (setItemRemovedBrackets != null && setItemRemovedBrackets is SQLExpressionParameter)
            {
                param = (SQLExpressionParameter)setItemRemovedBrackets;
                if (expression.HaveNot)
                {
                    LoadParameterProps(param, "<",
                        column.Column, mc);
                }
                else
                {
                    LoadParameterProps(param, ">=",
                        column.Column, mc);
                }

            }
            setItemRemovedBrackets =
                Helpers.ExpressionRemoveBrackets(expression.Max);
            if (setItemRemovedBrackets != null && setItemRemovedBrackets is SQLExpressionParameter)
            {
                param = (SQLExpressionParameter)setItemRemovedBrackets;
                if (expression.HaveNot)
                {
                    LoadParameterProps(param, ">",
                        column.Column, mc);
                }
                else
                {
                    LoadParameterProps(param, "<=",
                        column.Column, mc);
                }
            }
        }
    }


    /// <summary>
    /// Handles only column LIKE parameter. NOT is recorded as a Not prefix on the LikeOperator
    /// text.
    /// </summary>
    private void FixupExpressionLike(SQLExpressionLikeTemplate expression, object nodeParam)
    {

        SQLExpressionItem lExpression =
            Helpers.ExpressionRemoveBrackets(expression.LExpression);
        SQLExpressionItem setItemRemovedBrackets =
            Helpers.ExpressionRemoveBrackets(expression.Like);
        SQLExpressionColumn column;
        SQLExpressionParameter param;
        MetadataContainer mc;

        if (lExpression != null &&
            setItemRemovedBrackets != null &&
            lExpression is SQLExpressionColumn &&
            setItemRemovedBrackets is SQLExpressionParameter)
        {
            mc = expression.SQLContext.MetadataContainer;
            column = (SQLExpressionColumn)lExpression;
            param = (SQLExpressionParameter)setItemRemovedBrackets;
            if (expression.HaveNot)
            {
                LoadParameterProps(param, "Not "+(expression.LikeOperator),
                    column.Column, mc);
            }
            else
            {
                LoadParameterProps(param, expression.LikeOperator,
                    column.Column, mc);
            }
        }
    }


    /// <summary>
    /// Every parameter in the set gets the same In or Not In operator against the column. Other set
    /// items are skipped, and nothing is recorded when the left side is not a column.
    /// </summary>
    private void FixupExpressionIn(SQLExpressionInSet expression, object nodeParam)
    {

        SQLExpressionItem lExpression =
            Helpers.ExpressionRemoveBrackets(expression.LExpression);
        SQLExpressionItem setItem;
        SQLExpressionItem setItemRemovedBrackets;
        SQLExpressionColumn column;
        SQLExpressionParameter param;
        MetadataContainer mc;

        for (int i = 0; i < expression.SetItems.Count; i++)
        {
            setItem = expression.SetItems[i];
            setItemRemovedBrackets =
                Helpers.ExpressionRemoveBrackets(setItem);
            if (lExpression != null &&
                setItemRemovedBrackets != null &&
                lExpression is SQLExpressionColumn &&
                setItemRemovedBrackets is SQLExpressionParameter)
            {
                mc = expression.SQLContext.MetadataContainer;
                column = (SQLExpressionColumn)lExpression;
                param = (SQLExpressionParameter)setItemRemovedBrackets;
                if (expression.HaveNot)
                {
                    LoadParameterProps(param, "Not In",
                        column.Column, mc);
                }
                else
                {
                    LoadParameterProps(param, "In",
                        column.Column, mc);
                }
            }
        }
    }


    /// <summary>
    /// Reorders the base visitor's children so declarations come before uses: the WITH clause first
    /// in a statement, FROM first in a select, and CTE items and FROM group members in declared
    /// order. FROM sources are registered on entry and CTEs on exit. This order lets the select
    /// list, conditions and later CTEs find them.
    /// </summary>
    protected override ArrayList GetNodeChildren(AstNodeBase node, object nodeParam,
        AstNodeBase parent, object parentParam)
    {

        ArrayList result = base.GetNodeChildren(node, nodeParam, parent, parentParam);

        if (node is SQLSubSelectStatement)
        {
            if (((SQLSubSelectStatement)node).WithClause != null)
            {
                int i = result.IndexOf(((SQLSubSelectStatement)node).WithClause);
                Helpers.IListMove(result, i, 0);
            }
        }
        else if (node is SQLSubQuerySelectExpression)
        {
            if (((SQLSubQuerySelectExpression)node).From != null)
            {
                int i = result.IndexOf(((SQLSubQuerySelectExpression)node).From);
                Helpers.IListMove(result, i, 0);
            }
        }
        else if (node is SQLWithClause)
        {
            if (((SQLWithClause)node).Count > 0)
            {
                for (int i = 0; i < ((SQLWithClause)node).Count; i++)
                {
                    int j = result.IndexOf(((SQLWithClause)node)[i]);
                    Helpers.IListMove(result, j, i);
                }
            }
        }
        else if (node is SQLFromGroup)
        {
            if (((SQLFromGroup)node).Count > 0)
            {
                for (int i = 0; i < ((SQLFromGroup)node).Count; i++)
                {
                    int j = result.IndexOf(((SQLFromGroup)node)[i]);
                    Helpers.IListMove(result, j, i);
                }
            }
        }

        return result;
    }


    /// <summary>
    /// Each node gets its own param sharing the parent's lists. A subquery used as a derived table
    /// gets new lists, so it sees neither outer CTEs nor outer FROM sources. Other statements and
    /// every select save the list lengths so their additions can be dropped on exit. FROM sources
    /// are registered here, but FROM groups are not.
    /// </summary>
    protected override Object EnterIntoNode(AstNodeBase node, AstNodeBase parent, Object parentParam)
    {

        PrepareAndFixupParam param = new PrepareAndFixupParam((PrepareAndFixupParam)parentParam);

        if (node is SQLSubSelectStatement)
        {
            if (parent != null && parent is SQLFromQuery &&
                    ((SQLFromQuery)parent).SubQuery == node)
            {
                param.CreateLists();
            }
            else
            {
                param.SaveCounters();
            }
        }
        else if (node is SQLSubQuerySelectExpression)
        {
            param.SaveCounters();
        }
        else if (node is SQLFromGroup)
        {
            // Nothing to do
        }
        else if (node is SQLFromSource)
        {
            param.AddFROMItem((SQLFromSource)node);
        }

        return param;
    }


    /// <summary>
    /// SQLFromObject is tested before SQLFromSource, from which it derives, so table references get
    /// the full lookup rather than only FixupFromItem.
    /// </summary>
    protected override void ExitFromNode(AstNodeBase node, Object nodeParam,
        AstNodeBase parent, Object parentParam)
    {

        base.ExitFromNode(node, nodeParam, parent, parentParam);

        if (node is SQLSubSelectStatement)
        {
            ((PrepareAndFixupParam)nodeParam).RestoreCounters();
        }
        else if (node is SQLSubQuerySelectExpression)
        {
            // The field list is built before RestoreCounters trims the shared lists back to their
            // lengths on entry.
            FixupUnionSubQuery((SQLSubQuerySelectExpression)node);
            ((PrepareAndFixupParam)nodeParam).RestoreCounters();
        }
        else if (node is SQLWithClauseItem)
        {
            // A CTE is added only after its own fixup, so its body cannot resolve its own name,
            // while later CTEs and the main query can. Inside a nested statement it is removed
            // again when that statement restores its counters.
            FixupWithItem((SQLWithClauseItem)node);
            ((PrepareAndFixupParam)nodeParam).CTEItems.Add(node);
        }
        else if (node is SQLFromGroup)
        {
            // Nothing to do
        }
        else if (node is SQLFromObject)
        {
            FixupFromObject((SQLFromObject)node, nodeParam);
        }
        else if (node is SQLFromSource)
        {
            FixupFromItem((SQLFromSource)node, nodeParam);
        }
        else if (node is SQLObjectColumn)
        {
            FixupColumnName((SQLObjectColumn)node, nodeParam);
        }
        else if (node is SQLDatabaseObject)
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


    public void Fixup(AstNodeBase rootNode)
    {

        PrepareAndFixupParam param = new PrepareAndFixupParam(null);

        Visit(rootNode, param);
    }


    /// <summary>
    /// Seeds a root param with the caller's CTE and FROM items, copied into new lists by AddRange.
    /// The tree also resolves names against them, and the caller's lists are left unchanged.
    /// </summary>
    public void FixupInContext(AstNodeBase rootNode, ArrayList cteItems, ArrayList fromItems)
    {

        PrepareAndFixupParam param = new PrepareAndFixupParam(null);

        param.AddCTEItemsFrom(cteItems);
        param.AddFROMItemsFrom(fromItems);
        Visit(rootNode, param);

    }

}

}
