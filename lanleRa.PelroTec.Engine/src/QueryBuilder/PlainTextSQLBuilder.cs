/*
 * Toolbox component that wraps a SQLBuilderPiped, so BaseSQLBuilder's forwarding properties,
 * quoting rules and SQL rendering all act on that builder.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(PlainTextSQLBuilder), "SQL_Builder.PlainTextSQLBuilder.bmp")]
    public class PlainTextSQLBuilder : BaseSQLBuilder
    {
        public PlainTextSQLBuilder()
        {
        }

        protected override SQLBuilder CreateSQLBuilder()
        {
            return new SQLBuilderPiped(null);
        }
    }
}
