/*
 * Describes the ANSI SQL-89 dialect: its scanner and parser, identifiers that are case-insensitive
 * by default, and schema support. It reports both ANSI JOIN and CROSS JOIN syntax as unsupported.
 * Unlike the SQL-92 and SQL-2003 providers, it adds no metadata loading, built-in functions or set
 * operators, so all of these come from the base provider.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    // Syntax provider for SQL'89
    [ToolboxItem(true), ToolboxBitmap(typeof(SQL89SyntaxProvider), "Syntax.SQL89SyntaxProvider.bmp")]
    public class SQL89SyntaxProvider : BaseSyntaxProvider
    {

        /// <summary>
        /// Set only through SetIdentCaseSens, which notifies listeners when the value changes.
        /// </summary>
        private IdentCaseSensitivity fIdentCaseSens;

        public SQL89SyntaxProvider()
        {
            fIdentCaseSens = IdentCaseSensitivity.Insensitive;
        }

        public override BaseSyntaxProvider Clone()
        {
            SQL89SyntaxProvider provider = (SQL89SyntaxProvider)base.Clone();
            // The case setting is the only state this class adds, so it is the only value copied
            // onto the base clone.
            provider.fIdentCaseSens = IdentCaseSens;
            return provider;
        }

        internal override Type GetScannerClass()
        {
            return typeof(SQL89Scanner);
        }

        internal override Type GetParserClass()
        {
            return typeof(SQL89Parser);
        }

        public override string GetSyntaxProviderDescription()
        {
            return ("ANSI SQL-89");
        }

        protected override IdentCaseSensitivity GetIdentCaseSens()
        {
            return fIdentCaseSens;
        }

        protected override void SetIdentCaseSens(IdentCaseSensitivity value)
        {
            // Compares against the field directly, so assigning an equal value sends no
            // notification.
            if (fIdentCaseSens != value)
            {
                fIdentCaseSens = value;
                SendNotifications();
            }
        }

        // Joins

        public override bool IsSupportANSIJoins()
        {
            // Both join capabilities are reported as absent for this dialect, and CROSS JOIN below
            // returns the same.
            return false;
        }

        public override bool IsSupportCrossJoin()
        {
            return false;
        }

        public override bool IsSupportSchemas()
        {
            return true;
        }

        public override Type GetEditPropsFormClass(object forObj)
        {
            if (forObj is Link)
            {
                // Links and data sources use the shared property forms; anything else falls
                // through to the base provider.
                return ControlFactory.GetLinkPropertiesFormType();
            }
            if (forObj is DataSource)
            {
                return ControlFactory.GetDataSourcePropertiesFormType();
            }
            return base.GetEditPropsFormClass(forObj);
        }

        /// <summary>
        /// Same type list as the other ANSI providers: false for sized character and binary types
        /// such as nchar or varbinary, and true for every other name, including null.
        /// </summary>
        public override bool IsFixedSizeType(string type)
        {
            // Common for all SQL
            return (string.Compare(type, "char", true) != 0) & (string.Compare(type, "character", true) != 0) & (string.Compare(type, "nchar", true) != 0) & (string.Compare(type, "national char", true) != 0) & (string.Compare(type, "national character", true) != 0) & (string.Compare(type, "varchar", true) != 0) & (string.Compare(type, "char varying", true) != 0) & (string.Compare(type, "character varying", true) != 0) & (string.Compare(type, "nvarchar", true) != 0) & (string.Compare(type, "national char varying", true) != 0) & (string.Compare(type, "national character varying", true) != 0) & (string.Compare(type, "binary", true) != 0) & (string.Compare(type, "varbinary", true) != 0);
        }
    }
}
