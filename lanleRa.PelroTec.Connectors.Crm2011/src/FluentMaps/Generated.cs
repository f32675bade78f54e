/*
 * Maps the CRM SDK message and message-field types to their own tables, each with its own Id. A
 * field row is tied to its message only through the plain MessageId value, not an NHibernate
 * reference, so loading a message never loads its fields.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;


namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    public class eCrmSdkMessageFieldMap : ClassMap<eCrmSdkMessageField>
    {
        public eCrmSdkMessageFieldMap()
        {
            Id(m => m.Id);
            Map(m => m.MessageId);
            Map(m => m.FieldName);
            Map(m => m.DisplayName);
            Map(m => m.EntityName);
            Map(m => m.FieldType);
		    Map(m => m.IsRequired);
        }
    }

    public class eCrmSdkMessageMap : ClassMap<eCrmSdkMessage>
    {
        public eCrmSdkMessageMap()
        {
            Id(t => t.Id);
            Map(m => m.RequestName);
            Map(m => m.DisplayName);
            Map(m => m.EntityName);
            Map(m => m.Visible);
            Map(m => m.IsEntityRequest);
            Map(m => m.IsMetaRequest);
            Map(m => m.IsActivityRequest);
        }
    }
}
