/*
 * Written for the build: the Xero connector's maps. The connector keeps its consumer key and
 * certificate password encrypted (Engine.EncryptedString) and the certificate as binary; a query
 * data source keeps its entity, chosen fields and conditions; a destination its selected entities
 * (and the file destination its folder); a lookup column its entity, attribute and fields.
 * Properties that the classes leave null until a screen or a run sets them may be null.
 */
namespace lanleRa.PelroTec.Connectors.Xero.FluentMaps
{
    public class XeroConnectorMap : FluentNHibernate.Mapping.SubclassMap<XeroConnector>
    {
        public XeroConnectorMap()
        {
            base.Map(m => m.ConsumerKey).CustomType(typeof(Engine.EncryptedString));
            base.Map(m => m.CertificateBinary).Length(int.MaxValue);
            base.Map(m => m.CertificatePassword).CustomType(typeof(Engine.EncryptedString));
        }
    }

    public class XeroConnectorPermissionMap : FluentNHibernate.Mapping.SubclassMap<XeroConnectorPermission>
    {
    }

    public class XeroTenantMap : FluentNHibernate.Mapping.SubclassMap<XeroTenant>
    {
    }

    public class XeroQueryDataSourceMap : FluentNHibernate.Mapping.SubclassMap<XeroQueryDataSource>
    {
        public XeroQueryDataSourceMap()
        {
            base.Map(m => m.EntityName);
            base.Map(m => m.FieldsString).CustomType("StringClob").CustomSqlType("ntext");
            base.HasMany(m => m.Conditions).Cascade.AllDeleteOrphan().Not.LazyLoad();
        }
    }

    public class XeroDataSourceConditionMap : FluentNHibernate.Mapping.ClassMap<XeroDataSourceCondition>
    {
        public XeroDataSourceConditionMap()
        {
            this.Id(m => m.Id);
            this.Map(m => m.EntityProperty);
            this.Map(m => m.Operator);
            this.Map(m => m.RowValue).Nullable();
            this.Map(m => m.IsItemId);
            this.References(m => m.XeroQueryDataSource);
        }
    }

    public class XeroDestinationBaseMap : FluentNHibernate.Mapping.SubclassMap<XeroDestinationBase>
    {
    }

    public class XeroDestinationMap : FluentNHibernate.Mapping.SubclassMap<XeroDestination>
    {
        public XeroDestinationMap()
        {
            base.Map(m => m.SelectedEntities);
        }
    }

    public class XeroFileDestinationMap : FluentNHibernate.Mapping.SubclassMap<XeroFileDestination>
    {
        public XeroFileDestinationMap()
        {
            base.Map(m => m.SelectedEntities);
            base.Map(m => m.Path).Nullable();
        }
    }

    public class XeroEntityLookupColumnMap : FluentNHibernate.Mapping.SubclassMap<XeroEntityLookupColumn>
    {
        public XeroEntityLookupColumnMap()
        {
            this.Map(m => m.Organisation).Nullable();
            this.Map(m => m.Attribute).Nullable();
            this.Map(m => m.AttributeType).Nullable();
            this.Map(m => m.Entity);
            this.Map(m => m.EntityName);
            this.HasMany(m => m.Fields).Not.LazyLoad();
        }
    }

    public class XeroEntityLookupFieldMap : FluentNHibernate.Mapping.ClassMap<XeroEntityLookupField>
    {
        public XeroEntityLookupFieldMap()
        {
            this.Id(m => m.Id);
            this.Map(m => m.ColumnName);
            this.Map(m => m.Operator);
            this.Map(m => m.EntityAttribute);
            this.References(m => m.ColumnBase);
            this.References(m => m.XeroEntityLookupColumn);
        }
    }
}
