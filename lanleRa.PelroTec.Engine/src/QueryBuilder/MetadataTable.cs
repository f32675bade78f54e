/*
 * Describes a database table in the metadata tree, giving an empty-result select for reading its
 * columns and handing field loading to the SQL context's table loader.
 */
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
    public class MetadataTable : MetadataObject {

        #region Constructors / Life Cycle / Destructors
        public MetadataTable(MetadataBase parent, BaseSQLContext sqlContext)
            : base(parent, sqlContext) {
        }
        #endregion

        #region Overrides
        protected override string GetFieldsSQL() {
            // Since 0<>0 is never true, the query returns no rows, only the column list.
            return "select * from " + this.FullName.QualifiedName + " where 0<>0";
        }

        internal override string GetXMLItemName() {
            return Helpers.xmlTableTag;
        }

        protected override void LoadFieldsInternal() {
            this.SQLContext.LoadMetadataForTable(this);
        }
        #endregion
    }
}
