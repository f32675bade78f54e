/*
 * Translates a SQL-style SELECT into the CRM's query text by rewriting the SQL in stages and
 * building a tree of SoqlBuilder nodes, one per queried object. ParseSql runs the stages in a
 * fixed order: it cleans the text, expands object.* into field lists, finds the base object after
 * the outer FROM, attaches joined objects as child nodes, and then walks the tree depth-first to
 * add each node's fields and conditions before asking the root for its text. Helpers report
 * failure through an error string instead of exceptions, and the first non-empty error ends the
 * run with an empty result. Objects and fields are checked with describe calls on the connector,
 * and names already confirmed are remembered for the rest of the parse.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;

#endregion

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public class SoqlHelper
    {
        #region Fields

        /// <summary>
        /// Supplies the describe lookups used to confirm objects, fields and child relationships.
        /// </summary>
        private readonly SalesForceConnector _connector;
        /// <summary>
        /// Shared slot for the out error of helper calls; each call overwrites it and the caller
        /// checks it straight after.
        /// </summary>
        private string _error;
        /// <summary>
        /// Object names confirmed by a describe during the current parse. FixSelectAll and
        /// ProcessLinkedTable fill it, and it lets a later join skip describing the same object
        /// again.
        /// </summary>
        private IList<string> _entities;
        /// <summary>
        /// Root node for the base object, with joined objects below it as SoqlChildren. Several
        /// methods compare a node's SoqlName with the root's to tell whether that node is the base
        /// object.
        /// </summary>
        private SoqlBuilder _soql;

        #endregion
        #region Construct/Destruct

        // default construct
        public SoqlHelper(SalesForceConnector connector)
        {
            _connector = connector;
        }

        /// <summary>
        /// Returns the query text, or an empty string with the message in error. Empty input gives
        /// empty text and an empty error without any describe call.
        /// </summary>
        public string ParseSql(string sql, out string error)
        {
            // Reset on every call so that names from an earlier query don't let this one skip a
            // describe.
            this._entities = new List<string>();

            // check for empty
            if (sql == string.Empty)
            {
                error = string.Empty;
                return string.Empty;
            }


            // detect selection of all *
            sql = this.FixSelectNothing(sql, out _error);
            if (_error != string.Empty)
            {
                error = _error;
                return string.Empty;
            }

            // remove special characters from the text
            sql = this.FixSpecialCharacters(sql);

            // convert all not equal to to inWorks !=
            sql = this.FixNotEqualTo(sql);

            // find all select sobject.*
            sql = this.FixSelectAll(sql, out _error);
            if (_error != string.Empty)
            {
                error = _error;
                return string.Empty;
            }

            // get the base query object, fail if needed
            var baseObject = this.GetBaseQueryObject(sql, out _error);
            if (_error != string.Empty)
            {
                error = _error;
                return string.Empty;
            }

            // create the base soql builder
            _soql = new SoqlBuilder { SoqlName = baseObject, SoqlLinkName = baseObject };

            // process table joins
            this.ProcessTableLinks(sql, baseObject, out _error);
            if (_error != string.Empty)
            {
                error = _error;
                return string.Empty;
            }

            // process table wheres
            this.ProcessTableWheres(sql, baseObject, out error);
            if (_error != string.Empty)
            {
                error = _error;
                return string.Empty;
            }

            // add selects
            this.AddSelects(_soql, sql, out _error);
            if (_error != string.Empty)
            {
                error = _error;
                return string.Empty;
            }


            // add wheres
            this.AddWheres(_soql, sql, out _error);
            if (_error != string.Empty)
            {
                error = _error;
                return string.Empty;
            }

            // no errors
            error = string.Empty;
            return _soql.GetSoql(true);
        }

        /// <summary>
        /// Turns a bare select-all written with two spaces before from, in all lower or all upper
        /// case, into 'SELECT Base.* FROM' so FixSelectAll can expand it. Example: 'select *  from
        /// Account' becomes 'SELECT Account.* FROM Account'.
        /// </summary>
        public string FixSelectNothing(string sql, out string error)
        {
            // check for query
            if (sql.ToLower().Contains("select *  from"))
            {
                var baseObject = this.GetBaseQueryObject(sql, out _error);
                if (_error != string.Empty)
                {
                    error = _error;
                    return string.Empty;
                }

                if (sql.Contains("SELECT *  FROM"))
                {
                    sql = sql.Replace("SELECT *  FROM", "SELECT " + baseObject + ".* FROM");
                }
                else
                {
                    sql = sql.Replace("select *  from", "SELECT " + baseObject + ".* FROM");
                }
            }

            error = string.Empty;
            return sql;
        }

        public string FixSelectAll(string sql, out string error)
        {
            // Each ' Obj.*' or ',Obj.*' becomes a comma list of that object's fields, sorted by
            // name and without base64 fields. Every field is prefixed with the object name as
            // written, and each occurrence of the same text is replaced at once.
            var r = new Regex(" \\w+.\\*|,\\w+.\\*", RegexOptions.IgnoreCase);
            var replacements = r.Matches(sql);
            foreach (Match match in replacements)
            {
                var fieldBuilder = new StringBuilder();
                // Drops the leading comma or space to get the exact text to replace, such as
                // 'Account.*', and the object name before the dot.
                var senttok = match.Value.Replace(",", "").Trim();
                var objectTok = senttok.Substring(0, senttok.IndexOf("."));
                var describes = _connector.Help.GetLiveSObjectByName(objectTok, out _error);
                if ((describes == null) || (_error != string.Empty))
                {
                    // Retries with the last character dropped, so a plural like 'Contacts' can
                    // resolve to 'Contact'. The shorter name goes into _entities, but the field
                    // prefix keeps the name as written.
                    var objectTokRedux = objectTok.Substring(0, (objectTok.Length - 1));

                    describes = _connector.Help.GetLiveSObjectByName(objectTokRedux, out _error);
                    if ((describes == null) || (_error != string.Empty))
                    {
                        error = "Failed to parse query string  : Could not find sObject " + objectTok + " : " + _error;
                        return string.Empty;
                    }

                    if (!this._entities.Contains(objectTokRedux))
                        this._entities.Add(objectTokRedux);
                    
                }
                else
                {
                    if (!this._entities.Contains(objectTok))
                        this._entities.Add(objectTok);
                }

                // An object that can't be queried ends the whole parse.
                if (describes.queryable)
                {
                    foreach (var field in describes.fields.OrderBy(f => f.name))
                    {
                        if (field.type != fieldType.base64)
                        {
                            fieldBuilder.AppendFormat("{0}{1}.{2}",
                                (fieldBuilder.Length == 0 ? "" : ","), objectTok, field.name);
                        }
                    }

                    sql = sql.Replace(senttok, fieldBuilder.ToString());
                }
                else
                {
                    error = "Error parsing query string, selected sObject " + objectTok + " is not queryable";
                    return string.Empty;
                }
            }

            error = string.Empty;
            return sql;
        }

        public string FixNotEqualTo(string sql)
        {
            // Gives not-equal a single spelling, so conditions copied into the output use '!='.
            return sql.Replace("<>", "!=");
        }

        public string FixSpecialCharacters(string sql)
        {
            // Example: '[Account].[Name],[Account].[Id]' becomes 'Account.Name , Account.Id'.
            return sql.Replace("[", "").Replace("]", "").Replace(",", " , ").Replace("\n", " ")
                .Replace("\r", " ").Replace("\t", " ");
        }

        public string GetBaseQueryObject(string sql, out string error)
        {
            // Bracketed parts are removed first so that a FROM inside a subquery or function call
            // is not picked. Example: 'SELECT Account.Name , Contact.Email FROM Account , Contact
            // WHERE ...' gives 'Account'.
            var workswith = this.RemoveBracketedStatements(sql);
            var from = workswith.Substring(Math.Max(0, workswith.ToLower().LastIndexOf("from ")));

            var r = new Regex(@"FROM (\w+)", RegexOptions.IgnoreCase);
            var mbase = r.Match(from);
            if (!mbase.Success)
            {
                error = "Failed to parse query : Could not determine the base object";
                return string.Empty;
            }

            try
            {
                error = string.Empty;
                // The regex allows exactly one space after FROM, so the second word of the match
                // is the name.
                return mbase.Value.Trim().Split(' ')[1];
            }
            catch (Exception ex)
            {
                error = "Failed to parse query : " + ex.Message;
                return string.Empty;
            }
        }

        #region select stuff

        /// <summary>
        /// Walks the tree depth-first, children before their parent, and stops at the first node
        /// that fails.
        /// </summary>
        public void AddSelects(SoqlBuilder soql, string sql, out string error)
        {
            foreach (var childSoql in soql.SoqlChildren)
            {
                this.AddSelects(childSoql, sql, out _error);
                if (_error != string.Empty)
                {
                    error = _error;
                    return;
                }
            }

            this.AddSelectFields(sql, soql, out _error);
            if (_error != string.Empty)
            {
                error = _error;
                return;
            }

            error = string.Empty;
        }

        #endregion
        /// <summary>
        /// Every node scans the same select list. Tokens before the first 'from' that start with
        /// the node's name or alias and a dot give a field name, which is added once. Example: for
        /// node 'Account', 'Account.Name' adds 'Name'. Aggregate arguments are not seen here
        /// because bracketed parts were removed.
        /// </summary>
        public void AddSelectFields(string sql, SoqlBuilder soql, out string error)
        {
            // soql selects are easy - just look for stuff in between select and from (strip loops)
            foreach (var toker in this.RemoveBracketedStatements(sql).Replace(",", " , ").Split(' '))
            {
                if ((toker.Trim() == string.Empty) || (toker.Trim() == ","))
                    continue;

                // Only the select list is read, so join terms and conditions after FROM are not
                // taken as fields.
                if (toker.Trim().ToLower() == "from")
                    break;

                if (toker.Trim().StartsWith((soql.SoqlName + ".")) || toker.Trim().StartsWith((soql.SoqlAlias + ".")))
                {
                    if (!soql.SoqlSelects.Contains(toker.Trim().Substring(toker.Trim().IndexOf(".") + 1)))
                        soql.SoqlSelects.Add(toker.Trim().Substring(toker.Trim().IndexOf(".") + 1));
                }
            }

            // look for possible aggregate functions (saleforce only allows these on the base object)
            if (soql.SoqlName == _soql.SoqlName)
            {
                // Aggregates are read from the whole query, brackets included, and only for the
                // root node. The patterns cover sum or count of a field, of Object.Field, or of *.
                const string sumRegex = @"sum *\( *\w+ *\)|sum *\( *\w+.\w+ *\)|count *\( *\* *\)|count *\( *\w+ *\)|count *\( *\w+.\w+ *\)";
                var aggRegex = new Regex(sumRegex, RegexOptions.IgnoreCase);
                // sum(abc)
                var matches = aggRegex.Matches(sql);
                foreach (Match aggMatch in matches)
                {
                    // count(*) is rejected, because a field has to be named.
                    if (aggMatch.Value.Trim().Contains("*"))
                    {
                        error = "You cannot use * in a soql aggregation, you must select a field to aggregate";
                        return;
                    }

                    if (aggMatch.Value.Trim().Contains("."))
                    {
                        if (aggMatch.Value.Trim().StartsWith((soql.SoqlName + ".")))
                        {
                            soql.SoqlSelects.Add(aggMatch.Value.Trim().Replace(" ", ""));
                        }
                        else
                        {
                            error = "You cannot perform an aggregation in soql on objects other than the base object";
                            return;
                        }
                    }
                    else
                    {
                        // For an undotted argument, the base object is described and the name
                        // inside the brackets must match exactly one of its fields. Example: 'SUM
                        // ( Amount )' checks 'Amount' and adds 'SUM(Amount)'.
                        var result = _connector.Help.GetSFObjectByName(soql.SoqlName, out _error);
                        if (_error != string.Empty)
                        {
                            error = "Failed to validate sum fields '" + aggMatch.Value.Trim().Replace(" ", "") + "' : " + _error;
                            return;
                        }

                        var fieldName = aggMatch.Value.Replace("sum", "").Replace("SUM", "").Replace("count", "").Replace("COUNT", "").Replace("(", "").Replace(")", "").Trim();
                        if (result.fields.Where(f => f.name == fieldName).Count() == 1)
                        {
                            soql.SoqlSelects.Add(aggMatch.Value.Trim().Replace(" ", ""));
                        }
                        else
                        {
                            error = "You cannot perform an aggregate sum in soql on objects other than the base object";
                            return;
                        }
                    }
                }
            }

            // done!
            error = string.Empty;
        }

        #region wheres

        /// <summary>
        /// Uses the same depth-first walk as AddSelects, but adds conditions instead of fields.
        /// </summary>
        public void AddWheres(SoqlBuilder soql, string sql, out string error)
        {
            foreach (var childSoql in soql.SoqlChildren)
            {
                this.AddWheres(childSoql, sql, out _error);
                if (_error != string.Empty)
                {
                    error = _error;
                    return;
                }
            }

            this.AddWhereFields(soql, sql, out _error);
            if (_error != string.Empty)
            {
                error = _error;
                return;
            }

            error = string.Empty;
        }

        #endregion
        /// <summary>
        /// Finds simple comparisons anywhere in the query: a dotted field against a quoted word, a
        /// number, empty quotes, true or false, or an undotted field against a quoted word. It then
        /// finds 'in (...)' lists and gives each match to the node it belongs to.
        /// </summary>
        public void AddWhereFields(SoqlBuilder soql, string sql, out string error)
        {
            // find simple basic stuff
            var whereRegex = new Regex(@" *\w+.\w+ *[=<>!]+ *'\w+' *| *\w+.\w+ *[=<>! ]+ *\d+|\w *[=<>!]+ *'\w+' *| *\w+.\w+ *[=<>! ] + *'' *| *\w+.\w+ *[=<>! ] *false| *\w+.\w+ *[=<>! ] *true", RegexOptions.IgnoreCase);
            var matches = whereRegex.Matches(sql);
            foreach (Match match in matches)
            {
                // we missed that cos we're not very smart but it starts with our object name
                if (match.Value.Trim().StartsWith((soql.SoqlName + ".")))
                {
                    var outWorks = soql.SoqlName == _soql.SoqlName
                                    ? match.Value.Trim()
                                    : match.Value.Trim().Substring(match.Value.Trim().IndexOf(".") + 1).Trim();

                    if (!soql.SoqlWheres.Contains(outWorks))
                        soql.SoqlWheres.Add(outWorks);
                }
                    // ok well we missed some stuff so use the basic soql parent wheres
                else if (!match.Value.Contains("."))
                {
                    // Padding the operators with spaces makes the text before the first space the
                    // field name. For example, Status='Open' gives Status.
                    var fieldWorks = match.Value.Trim().Replace("=", " = ").Replace("<", " < ").Replace(">", " > ").Replace("!", " ! ");
                    var field = fieldWorks.Substring(0, fieldWorks.IndexOf(" "));

                    var result = _connector.Help.GetSFObjectByName(soql.SoqlName, out _error);
                    if (_error != string.Empty)
                    {
                        error = _error;
                        return;
                    }

                    if (result.fields.Where(f => f.name == field).Count() == 1 && !soql.SoqlWheres.Contains(match.Value.Trim()))
                    {
                        soql.SoqlWheres.Add(match.Value.Trim());
                    }
                }
            }

            // find "in" stuff
            var whereInRegex = new Regex(@"\w+\.\w+ in *\([A-Za-z0-9_', =!<>\.]+\)|\w+ *in *\([A-Za-z0-9_', =!<>\.]+\)", RegexOptions.IgnoreCase);
            matches = whereInRegex.Matches(sql);
            foreach (Match match in matches)
            {
                // we missed that cos we're not very smart but it starts with our object name
                if (match.Value.Trim().StartsWith((soql.SoqlName + ".")))
                {
                    // Dotted IN lists are added without a duplicate check.
                    soql.SoqlWheres.Add(soql.SoqlName == _soql.SoqlName
                                    ? match.Value.Trim()
                                    : match.Value.Trim().Substring(match.Value.Trim().IndexOf(".")));
                }
                    // ok well we missed some stuff so use the basic soql parent wheres
                else if (!match.Value.Contains("."))
                {
                    var fieldWorks = match.Value.Replace("IN", " IN ").Replace("in", " in ");
                    var field = fieldWorks.Substring(0, fieldWorks.IndexOf(" "));

                    var result = _connector.Help.GetSFObjectByName(soql.SoqlName, out _error);
                    if (_error != string.Empty)
                    {
                        error = _error;
                        return;
                    }

                    // An undotted IN list is kept only on the root, and only when the base object
                    // has exactly one field of that name.
                    if (result.fields.Where(f => f.name == field).Count() == 1 && result.name == _soql.SoqlName)
                    {
                        soql.SoqlWheres.Add(match.Value.Trim());
                    }
                }
            }

            error = string.Empty;
        }

        #region group by

        public void AddGroupBys(SoqlBuilder soql, string sql, out string error)
        {
            error = string.Empty;
        }

        #endregion

        #region havings

        public void AddHavings(SoqlBuilder soql, string sql, out string error)
        {
            error = string.Empty;
        }

        #endregion

        #region order bys

        public void AddOrderBys(SoqlBuilder soql, string sql, out string error)
        {
            error = string.Empty;
        }

        #endregion

        /// <summary>
        /// Searches the tree in pre-order by object name and returns the first node found, or null.
        /// The LINQ query is lazy, so FirstOrDefault stops at the first branch that yields a node.
        /// </summary>
        public SoqlBuilder GetSoqlObject(SoqlBuilder soql, string objectName)
        {
            if (soql.SoqlName == objectName)
                return soql;

            return (from child in soql.SoqlChildren select GetSoqlObject(child, objectName)).FirstOrDefault(cSoql => cSoql != null);
        }

        /// <summary>
        /// Same search, but the link name must also match, which tells apart two joins to one
        /// object under different relationship names.
        /// </summary>
        public SoqlBuilder GetSoqlObject(SoqlBuilder soql, string objectName, string linkName)
        {
            if ((soql.SoqlName == objectName) && (soql.SoqlLinkName == linkName))
                return soql;

            return (from child in soql.SoqlChildren select GetSoqlObject(child, objectName, linkName)).FirstOrDefault(cSoql => cSoql != null);
        }

        /// <summary>
        /// Each pass cuts from the first '(' through the first ')', so 'SUM(Amount) , Account.Name'
        /// becomes 'SUM , Account.Name'. A '(' in text that has no ')' at all cuts off the rest.
        /// </summary>
        public string RemoveBracketedStatements(string sql)
        {
            var returner = sql;

            while (returner.IndexOf("(") != -1)
            {
                if (returner.IndexOf(")") == -1)
                {
                    returner = returner.Substring(0, returner.IndexOf("("));
                }
                else
                {
                    returner = returner.Substring(0, returner.IndexOf("(")) + returner.Substring(returner.IndexOf(")") + 1);
                }
            }

            return returner;
        }

        public void ProcessTableLinks(string sql, string baseObject, out string error)
        {
            // Looks for 'Obj.Field = Obj.Field' pairs only after the last FROM, with brackets
            // removed, so pairs in the FROM list and in WHERE both count. Pairs are handled in
            // text order, and the first failure stops the loop.
            var workswith = this.RemoveBracketedStatements(sql);
            var from = workswith.Substring(workswith.ToLower().LastIndexOf("from "));

            var equalsRegex = new Regex(@" *\w+\.\w+ *= *\w+\.\w+ *");
            var equalsMatches = equalsRegex.Matches(from);

            foreach (Match match in equalsMatches)
            {
                this.ProcessLinkedTable(match, sql, out _error);
                if (_error != string.Empty)
                {
                    error = _error;
                    return;
                }
            }

            error = string.Empty;
        }


        public void ProcessLinkedTable(Match match, string query, out string error)
        {
            // Example: 'Contact.AccountId = Account.Id' gives Contact and AccountId on the left
            // and Account and Id on the right.
            var tabletok = match.Value.Trim().Replace("=", " = ");
            var leftObject = tabletok.Substring(0, tabletok.IndexOf(".")).Trim();
            // The length runs past the '=', which is then removed along with the surrounding
            // spaces.
            var leftField = tabletok.Substring(tabletok.IndexOf(".") + 1, tabletok.IndexOf("=") - tabletok.IndexOf(".") + 1).Replace("=", "").Trim();
            var rightObject = tabletok.Substring(tabletok.LastIndexOf(" "), tabletok.LastIndexOf(".") - tabletok.LastIndexOf(" ")).Trim();
            var rightField = tabletok.Substring(tabletok.LastIndexOf(".") + 1).Trim();
            DescribeSObjectResult leftdesc = null;
            DescribeSObjectResult rightdesc = null;

            // check left object exists
            if (!_entities.Contains(leftObject))
            {
                var sobjectdescribe = _connector.Help.GetSFObjectByName(leftObject, out _error);
                if ((sobjectdescribe == null) || (_error != string.Empty))
                {
                    leftObject = leftObject.Substring(0, leftObject.Length - 1);

                    sobjectdescribe = _connector.Help.GetSFObjectByName(leftObject, out _error);
                    if ((sobjectdescribe == null) || (_error != string.Empty))
                    {
                        error = _error;
                        return;
                    }
                }

                leftdesc = sobjectdescribe;
                _entities.Add(leftObject);
            }

            if (!_entities.Contains(rightObject))
            {
                // check right object exists
                var sobjectdescribe = _connector.Help.GetSFObjectByName(rightObject, out _error);
                if ((sobjectdescribe == null) || (_error != string.Empty))
                {
                    rightObject = rightObject.Substring(0, rightObject.Length - 1);

                    sobjectdescribe = _connector.Help.GetSFObjectByName(rightObject, out _error);
                    if ((sobjectdescribe == null) || (_error != string.Empty))
                    {
                        error = _error;
                        return;
                    }
                }

                rightdesc = sobjectdescribe;
                _entities.Add(rightObject);
            }

            // validate field :: left object
            if ((leftdesc != null) && (rightdesc != null) && leftdesc.fields.Any(t => t.name == leftField)
                && rightdesc.fields.Any(t => t.name == rightField))
            {
                if (leftdesc.fields.First(t => t.name == leftField).type == fieldType.reference)
                {
                    var parentSoql = GetSoqlObject(_soql, leftObject);
                    if (parentSoql != null)
                    {
                        parentSoql = GetSoqlObject(_soql, leftObject);
                        var linkedSoql = parentSoql.SoqlChildren.Where(q => q.SoqlName == rightObject).Count() > 0 ? parentSoql.SoqlChildren.Where(q => q.SoqlName == rightObject).First() : new SoqlBuilder();
                        linkedSoql.SoqlName = leftField.ToLower().EndsWith("id") ? leftField.Substring(0, (leftField.Length - 2))
                                                : rightObject;
                        linkedSoql.SoqlLinkName = string.Empty;
                        linkedSoql.SoqlAlias = rightObject;
                        if (parentSoql.SoqlChildren.Where(q => q.SoqlName == rightObject).Count() == 0) parentSoql.SoqlChildren.Add(linkedSoql);

                        error = string.Empty;
                        return;
                    }
                }
            }

            // is this a look up field
            if (leftField.ToLower().EndsWith("id") && (leftField.ToLower() != "id"))
            {
                leftField = leftField.Substring(0, (leftField.Length - 2));
            }

            // validate relationship using describe for right object
            var linkedsoql = this.GetSoqlObject(_soql, rightObject,
                (rightObject == "User") ? leftField : (rightObject.Replace("__", "_") + "__r"));
            if (linkedsoql == null)
            {
                linkedsoql = this.GetSoqlObject(_soql, leftObject);
                if (linkedsoql == null)
                {
                    error = "Could not find soql parent, parsing failed";
                    return;
                }

                // this must be a join link in the child object
                var describeResult = _connector.Help.GetSFObjectByName(linkedsoql.SoqlName, out _error);
                if (_error != string.Empty)
                {
                    error = _error;
                    return;
                }

                SoqlBuilder childSoql = null;

                if (describeResult.childRelationships != null)
                {
                    foreach (var relation in describeResult.childRelationships)
                    {
                        if ((relation.childSObject == rightObject) && (relation.field == rightField))
                        {
                            childSoql = linkedsoql.SoqlChildren.Where(q => q.SoqlName == rightObject).Count() > 0 ? linkedsoql.SoqlChildren.Where(q => q.SoqlName == rightObject).First() : new SoqlBuilder();
                            childSoql.SoqlName = rightObject;
                            childSoql.SoqlLinkName = !string.IsNullOrEmpty((relation.relationshipName ?? string.Empty).Trim())
                                    ? relation.relationshipName : leftField;
                            if (linkedsoql.SoqlChildren.Where(q => q.SoqlName == rightObject).Count() == 0)
                            {
                                linkedsoql.SoqlChildren.Add(childSoql);
                                break;
                            }
                        }
                    }
                }

                // not registered as a parent
                if (childSoql == null)
                {
                    childSoql = new SoqlBuilder
                    {
                        SoqlName = rightObject,
                        SoqlLinkName = (rightObject == "User") ? leftField : (rightObject.Replace("__", "_") + "__r")
                    };

                    if (linkedsoql.SoqlChildren.Where(q => q.SoqlName == rightObject && q.SoqlLinkName == childSoql.SoqlLinkName).Count() == 0)
                    {
                        linkedsoql.SoqlChildren.Add(childSoql);
                    }
                }
            }

            error = string.Empty;
        }

        public void ProcessTableWheres(string sql, string baseObject, out string error)
        {
            // we will match any field.field = "test" or field.field = 10
            var workswith = this.RemoveBracketedStatements(sql);
            // Reads literal comparisons written in the FROM section, stopping before ' where', and
            // passes each to ProcessTableWhere. The first error ends the loop.
            var from = workswith.Substring(workswith.ToLower().LastIndexOf("from "));
            if (from.ToLower().Contains(" where"))
            {
                from = from.Substring(0, from.ToLower().IndexOf(" where"));
            }
            var whereRegex = new Regex(@" *\w+.\w+ *[=<>!]+ *'\w+' *| *\w+.\w+ *[=<>! ]+ *\d+|\w *[=<>!]+ *'\w+' *| *\w+.\w+ *[=<>! ] + *'' *| *\w+.\w+ *[=<>! ] *false| *\w+.\w+ *[=<>! ] *true", RegexOptions.IgnoreCase);
            var whereMatches = whereRegex.Matches(from);
            foreach (Match match in whereMatches)
            {
                this.ProcessTableWhere(match, sql, out _error);
                if (_error != string.Empty)
                {
                    error = _error;
                    return;
                }
            }

            error = string.Empty;
        }
        public void ProcessTableWhere(Match match, string query, out string error)
        {
            error = string.Empty;
        }
        #endregion
    }
}
