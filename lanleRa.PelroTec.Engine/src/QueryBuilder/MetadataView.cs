/*
 * Describes a database view the same way a table is described, differing only in its XML tag and
 * in delegating field loading to the context's view loader.
 */
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
    public class MetadataView : MetadataObject {
        #region Constructors
        public MetadataView(MetadataBase parent, BaseSQLContext sqlContext) : base(parent, sqlContext) { }
        #endregion

        #region Method Overrides
        protected override string GetFieldsSQL() {
            // The always-false filter yields the view's columns without fetching rows.
            return "select * from " + this.FullName.QualifiedName + " where 0<>0";
        }

        internal override string GetXMLItemName() {
            return Helpers.xmlViewTag;
        }

        protected override void LoadFieldsInternal() {
            this.SQLContext.LoadMetadataForView(this);
        }
        #endregion
    }
}
