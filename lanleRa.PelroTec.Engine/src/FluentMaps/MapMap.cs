/*
 * Maps the integration map, the root that most other mappings point back to through a map foreign
 * key. Its scalar settings cover audit dates and users, logging and debug flags, run and publish
 * state, and no-data outcomes. The destination and data source are many-to-one references that
 * cascade from the map. All six child collections load eagerly, so loading one map reads its
 * tasks, tenants, lines, key columns, columns and variables at once.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class MapMap : ClassMap<Map>
    {
        public MapMap()
        {
            Id(m => m.Id);
            Map(m => m.CreatedDate);
            Map(m => m.CreatedUser);
            Map(m => m.DataSourceType);
            Map(m => m.DestinationDefinition).CustomType("StringClob").CustomSqlType("ntext");
            Map(m => m.DestinationType);
            Map(m => m.ErrorPath);
            Map(m => m.LastRunDate);
            Map(m => m.LogEnabled);
            Map(m => m.LogErrors);
            Map(m => m.LogSourceData);
            Map(m => m.LogSuccess);
            Map(m => m.LogXml);
            Map(m => m.LogDebugDocDetails);
            Map(m => m.LogDebugDocItems);
            Map(m => m.LogDebugDocTasks);
            Map(m => m.LogDebugMapDetails);
            Map(m => m.LogDebugMapTasks);
            Map(x => x.LogDebugSchedule);
            Map(x => x.LogDebugWebservice);
            Map(m => m.ValidateDataTypes);
            Map(m => m.MapDescription);
            Map(m => m.RunNumber);
            Map(m => m.ScriptLanguage);
            Map(m => m.RunMapAsUser);
            Map(m => m.IsPublished);
            Map(m => m.PublishedDate);
            Map(m => m.PublishedUser);
            Map(m => m.ModifiedDate);
            Map(m => m.ModifiedUser);
            Map(m => m.DataSourceExclusion);
            Map(m => m.ReturnSuccessIfNoData);
            Map(m => m.ReturnFailIfNoData);
            Map(m => m.AllowAnyRun);
            Map(m => m.Owner);
            Map(m => m.IntegrationGroupId);
            Map(m => m.SaveProcessErrorsAsCsv);
            Map(m => m.SaveProcessErrorsAsXml);
            Map(m => m.UsesDefinedDestination);

            // Cascade.All means saving or deleting a map also saves or deletes its destination and
            // data source rows. A destination or data source shared by two maps would therefore be
            // deleted along with either one.
            References(m => m.Destination).Cascade.All();
            References(m => m.DataSource).Cascade.All();

            HasMany(m => m.Tasks).Not.LazyLoad();
            HasMany(m => m.Tenants).Not.LazyLoad();
            HasMany(m => m.Lines).Not.LazyLoad();
            HasMany(m => m.KeyColumns).Not.LazyLoad();
            HasMany(m => m.Columns).Not.LazyLoad();
            HasMany(m => m.Variables).Not.LazyLoad();
        }
    }
}
