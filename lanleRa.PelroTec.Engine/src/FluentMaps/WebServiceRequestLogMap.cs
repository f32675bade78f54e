/*
 * Logs each web service request with its date, user, request name, map id, success flag and the
 * request itself in serialized form.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    ///     The Fluent mapping class for the WebServiceRequestLog Entity
    /// </summary>
    public class WebServiceRequestLogMap : ClassMap<WebServiceRequestLog>
    {
        /// <summary>
        ///     WebServiceRequestLogMap constructor
        /// </summary>
        public WebServiceRequestLogMap()
        {
            Id(m => m.Id);
            Map(m => m.RequestDate);
            Map(m => m.UserName);
            Map(m => m.RequestName);
            Map(m => m.MapId);
            // Unlike the ntext columns elsewhere, the serialized request pairs StringClob with
            // nvarchar(MAX), so schema generation creates an nvarchar(MAX) column for it.
            Map(m => m.SerializedRequest)
                .CustomType("StringClob")
                .CustomSqlType("nvarchar(MAX)");
            Map(m => m.Successful);
        }
    }
}
