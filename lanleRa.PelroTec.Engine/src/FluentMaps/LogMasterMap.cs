/*
 * Persists one run of a map, with its date, map id and run number, as the root record of the run
 * log.
 */
using System.Linq;

using FluentNHibernate.Mapping;
using System.Data.Sql;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    /// The LogMasterMap is a class map type object from the Fluent Nhibernate framework.
    /// It maps a class to a database structure.
    /// This class maps the LogMaster class to the database
    /// </summary>
    public class LogMasterMap : ClassMap<LogMaster>
    {
        /// <summary>
        /// The constructor for the LogMasterMap
        /// </summary>
        public LogMasterMap()
        {
            this.Id(m => m.Id);
            this.Map(m => m.RunDate);
            this.Map(m => m.MapId);
            this.Map(m => m.RunNumber);
            // All four collections are eager, and LogDocument and LogDocumentTask load their own
            // children eagerly too, so loading one master pulls its whole log tree into memory.
            this.HasMany(m => m.DataTables).Not.LazyLoad();
            this.HasMany(m => m.LogMapTasks).Not.LazyLoad();
            this.HasMany(m => m.LogDocuments).Not.LazyLoad();
            this.HasMany(m => m.LogMapDetails).Not.LazyLoad();
        }
    }
}
