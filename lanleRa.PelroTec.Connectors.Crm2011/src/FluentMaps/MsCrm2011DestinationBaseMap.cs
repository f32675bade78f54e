/*
 * Maps the settings that every CRM destination shares. A destination keeps its own server,
 * organization and credential values next to the DefaultOverridden flag. Credentials go through
 * EncryptedString. The selected entity and metadata lists are stored as unbounded text, and
 * MsCrmDestinationModel reads several of these values back.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    public class MsCrm2011DestinationBaseMap : SubclassMap<MsCrm2011DestinationBase>
    {
        public MsCrm2011DestinationBaseMap()
        {
            Map(x => x.DefaultOverridden);
            Map(m => m.Organization);
            Map(x => x.ServerAndPort);
            Map(x => x.UseCredentials);
            Map(x => x.AuthenticationType);
            // The destination's own credentials are encrypted in the same way as the connector's
            // and the instance's.
            Map(x => x.Username).CustomType(typeof(EncryptedString));
            Map(x => x.Password).CustomType(typeof(EncryptedString));
            Map(x => x.Domain).CustomType(typeof(EncryptedString));
            Map(x => x.UseSsl);
            Map(x => x.IncludeAdvanced);
            // StringClob with ntext lets the selection lists grow past the short default string
            // length.
            Map(x => x.SelectedEntities).CustomType("StringClob").CustomSqlType("ntext");
            Map(x => x.SelectedMetaData).CustomType("StringClob").CustomSqlType("ntext");
            Map(x => x.SuppressDuplicateDetection);
        }
    }
}
