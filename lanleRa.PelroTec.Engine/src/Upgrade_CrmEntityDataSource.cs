/*
 * Turns a CrmEntityDataSource into a saved MsCrmRealTimeDataSource whose QueryString is a SQL
 * SELECT built from the entity's attributes and its nested sub-entities.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine
{
    public class Upgrade_CrmEntityDataSource
    {
        private CrmEntityDataSource _crmEntityDataSource;
        private MsCrmRealTimeDataSource _realTimeDataSource;

        public Upgrade_CrmEntityDataSource(CrmEntityDataSource crmEntityDataSource)
        {
            _crmEntityDataSource = crmEntityDataSource;
        }

        /// <summary>
        /// Collects the root columns first, then the joins and columns of every sub-entity. It
        /// trims the last separator, builds the query and saves the real-time source. For example,
        /// entity x with attributes a and b gives the select text x.a,\nx.b,\n, which is trimmed to
        /// x.a,\nx.b.
        /// </summary>
        public bool Upgrade()
        {
            string parentEntityNames = string.Empty;
            string selectClause = string.Empty;
            // first select part
            BuildSelectStatement(_crmEntityDataSource.Attributes, ref selectClause);

            // join part with select part
            BuildStatements(_crmEntityDataSource.CrmSubEntities, ref parentEntityNames, ref selectClause);

            if(selectClause != string.Empty)
                selectClause = selectClause.Substring(0, selectClause.Length - 2); // removes comma & new line from last field


            _realTimeDataSource = new MsCrmRealTimeDataSource(_crmEntityDataSource.OrganisationName, _crmEntityDataSource.EntityName, _crmEntityDataSource.Connection, _crmEntityDataSource.LanguageID);
            _realTimeDataSource.QueryString = "SELECT " + selectClause.Replace("'", "''") + " FROM " + _crmEntityDataSource.EntityName.Replace("'","''") + "\n" + parentEntityNames + " WHERE " + _realTimeDataSource.EntityTechnicalName.Trim() + "id = '00000000-0000-0000-0000-000000000000'";

            _realTimeDataSource.Changed = true;
            _realTimeDataSource.Save();

            return true;
        }

        /// <summary>
        /// Walks sub-entities depth first. For each one it adds a LEFT OUTER JOIN aliased by the
        /// lookup entity name, then that entity's columns, then its own children. For example,
        /// parent x with lookup l to entity y gives the join condition x.l = y.yid and columns such
        /// as y.name.
        /// </summary>
        private void BuildStatements(List<CrmSubEntity> linkedEntities, ref string joinStatement, ref string selectStatement)
        {
            string joinType;
            string parentName;
            foreach (CrmSubEntity child in linkedEntities)
            {
                joinType = "\n LEFT OUTER";
                parentName = string.Empty;
                parentName = child.ParentEntity;
                joinStatement += (joinType + " JOIN " + child.LookupEntityName +" as "+ child.LookupEntityName +" ON \n"+parentName + "." + child.LookupName + " = " + child.LookupEntityName +"."+child.LookupEntityName+"id");


                foreach (CrmAttribute a in child.Attributes)
                {
                    selectStatement += child.LookupEntityName + "." + a.Name + ",\n";
                }
                BuildStatements(child.CrmSubEntities, ref joinStatement, ref selectStatement);
            }
        }

        /// <summary>
        /// Qualifies each root attribute with the root entity name and ends it with a comma and
        /// newline, the same separator the join columns use.
        /// </summary>
        private void BuildSelectStatement(List<CrmAttribute> attributes, ref string statement)
        {
            foreach (CrmAttribute attribute in attributes)
            {
                statement += _crmEntityDataSource.EntityName + "." + attribute.Name + ",\n";
            }
        }
    }
}
