/*
 * Turns a tree of builder nodes into query text in the CRM's query language. Each node holds one
 * object's select, where, group, having, order and limit parts. A child with an empty link name
 * has its fields merged into its parent's select list. A child with a link name is rendered as a
 * nested subquery, except the three User lookups, which become dotted field paths. GetSoql(true)
 * is called on the root and recurses with false for each linked child.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public class SoqlBuilder
    {
        /// <summary>
        /// Compared with User to recognise the CreatedBy, LastModifiedBy and Owner lookups.
        /// </summary>
        public string SoqlName { get; set; }
        /// <summary>
        /// Empty means this node's fields are merged into its parent's select. Non-empty makes the
        /// node a subquery, and this name becomes its from target.
        /// </summary>
        public string SoqlLinkName { get; set; }
        public string SoqlAlias { get; set; }
        public IList<string> SoqlSelects { get; set; }
        public IList<string> SoqlWheres { get; set; }
        public IList<string> SoqlHavings { get; set; }
        public IList<string> SoqlOrders { get; set; }
        public IList<string> SoqlGroups { get; set; }
        /// <summary>
        /// Appended as given after "limit", and only on the root.
        /// </summary>
        public string SoqlLimit { get; set; }
        public IList<SoqlBuilder> SoqlChildren { get; set; }

        /// <summary>
        /// Every list starts empty rather than null, so GetSoql can count them directly. SoqlAlias
        /// stays null.
        /// </summary>
        public SoqlBuilder()
        {
            SoqlName = string.Empty;
            SoqlLinkName = string.Empty;
            SoqlSelects = new List<string>();
            SoqlWheres = new List<string>();
            SoqlHavings = new List<string>();
            SoqlOrders = new List<string>();
            SoqlGroups = new List<string>();
            SoqlLimit = string.Empty;
            SoqlChildren = new List<SoqlBuilder>();
        }

        /// <summary>
        /// The root writes "select Object.field, ..." with no from of its own. A non-root node
        /// writes ", (select field, ... from Link where ...)". Group, having, order and limit apply
        /// only to the root. A node with no selects renders as empty, children included.
        /// </summary>
        public string GetSoql(bool isParent)
        {
            
            if (SoqlSelects.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();

            // For the User lookups, fields become dotted paths on the relationship (for example ",
            // CreatedBy.Name"), with no subquery, no from and no closing bracket.
            if (SoqlName == "User" && SoqlLinkName == "CreatedBy" || SoqlName == "User" && SoqlLinkName == "LastModifiedBy" || SoqlName == "User" && SoqlLinkName == "Owner")
            {
                foreach (string item in SoqlSelects)
                {
                    sb.AppendFormat(", {0}.{1}", SoqlLinkName.Trim(), item);
                }
            }
            else if (isParent == false)
            {
                sb.AppendFormat(", (select ");

                int i = 0;
                foreach (string item in SoqlSelects)
                {
                    sb.AppendFormat("{0}{1}", i > 0 ? ", " : "", item);
                    i++;
                }

                // Merged children's fields carry the child's name as prefix, while this node's own
                // fields stay unprefixed.
                foreach (SoqlBuilder children in this.SoqlChildren.Where(c => c.SoqlLinkName == string.Empty))
                {
                    foreach (string item in children.SoqlSelects)
                    {
                        sb.AppendFormat(", {0}.{1}", children.SoqlName, item);
                    }
                }
            }
            else
            {
                sb.AppendFormat("select ");

                int i = 0;
                foreach (string item in SoqlSelects)
                {
                    sb.AppendFormat("{0}{1}.{2}", i > 0 ? ", " : "", SoqlName, item);
                    i++;
                }

                foreach (SoqlBuilder children in this.SoqlChildren.Where(c => c.SoqlLinkName == string.Empty))
                {
                    foreach (string item in children.SoqlSelects)
                    {
                        sb.AppendFormat(", {0}.{1}", children.SoqlName, item);
                    }
                }
            }

            // Linked children follow the select list. For example, a root with Account field Id
            // and a Contacts child selecting LastName gives "select Account.Id, (select LastName
            // from Contacts )".
            foreach (SoqlBuilder child in this.SoqlChildren.Where(t => t.SoqlLinkName != string.Empty))
            {
             
                sb.AppendFormat(" {0} ", child.GetSoql(false));
            }

            if (SoqlLinkName != string.Empty)
            {
                if (SoqlName != "User" || (SoqlLinkName != "CreatedBy" && SoqlLinkName != "LastModifiedBy" && SoqlLinkName != "Owner"))
                {
                    sb.AppendFormat(" from {0} ", this.SoqlLinkName);
                }
            }

            if (SoqlWheres.Count > 0)
            {
                sb.AppendFormat(" where ");
                int i = 0;
                foreach (string item in SoqlWheres)
                {
                    // Conditions are joined with "and", and a leading dot is dropped, so ".Amount
                    // > 0" becomes "Amount > 0".
                    sb.AppendFormat("{0} {1} ", i == 0 ? "" : " and", item.StartsWith(".") ? item.Substring(1) : item);
                    i++;
                }
            }

            // Closes the subquery opened above; the User lookups opened none.
            if (isParent == false)
            {
                if (SoqlName != "User" || (SoqlLinkName != "CreatedBy" && SoqlLinkName != "LastModifiedBy" && SoqlLinkName != "Owner"))
                    sb.Append(") ");
            }

            if (isParent == true)
            {
                if (SoqlGroups.Count > 0)
                {
                    sb.Append(" group by ");
                    int i = 0;
                    foreach (string item in SoqlGroups)
                    {
                        sb.AppendFormat("{0}{1} ", i == 0 ? "" : ",", item);
                        i++;
                    }
                    // Having is written only when grouping is present.
                    if (SoqlHavings.Count > 0)
                    {
                        sb.Append(" having ");
                        i = 0;
                        foreach (string item in SoqlHavings)
                        {
                            sb.AppendFormat("{0} {1}", i == 0 ? "" : " and ", item);
                            i++;
                        }
                    }
                }
                if (SoqlOrders.Count > 0)
                {
                    sb.Append(" order by ");
                    int i = 0;
                    foreach (string item in SoqlOrders)
                    {
                        sb.AppendFormat("{0}{1} ", i == 0 ? "" : ",", item);
                        i++;
                    }
                }
                if (this.SoqlLimit != string.Empty)
                {
                    sb.Append(" limit " + this.SoqlLimit);
                }
            }

            // Shrinks the extra spaces left by the format strings, removes spaces before commas,
            // and trims.
            return Compact(sb.ToString());
        }

        private static string Compact(string text)
        {
            StringBuilder result = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    result.Append(c);
                    if (c == '\\' && i + 1 < text.Length)
                        result.Append(text[++i]);
                    else if (c == '\'')
                        quoted = false;
                    continue;
                }
                bool afterSpace = result.Length > 0 && result[result.Length - 1] == ' ';
                if (c == ' ' && afterSpace)
                    continue;
                if (c == ',' && afterSpace)
                    result.Length--;
                if (c == '\'')
                    quoted = true;
                result.Append(c);
            }
            return result.ToString().Trim();
        }
    }
}
