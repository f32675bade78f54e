/*
 * Adds header, hashing, nested-parameter and timestamp flags to the inherited parameter columns,
 * and ties the parameter to a RestProvider.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestParameterMap : SubclassMap<RestParameter>
    {
        public RestParameterMap()
        {
            this.Map(m => m.IsHeader);
            this.Map(m => m.RequiresHash);
            // HashSecret is read and written through the EncryptedString custom type instead of as
            // a plain string column.
            this.Map(m => m.HashSecret).CustomType(typeof(EncryptedString));
            this.Map(m => m.ContainsParameters);
            this.Map(m => m.IsTimestamp);

            this.References(m => m.RestProvider);
        }
    }
}
