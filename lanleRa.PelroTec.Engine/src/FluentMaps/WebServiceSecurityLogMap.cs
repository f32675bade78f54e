/*
 * Records web service security events: the event date, client and server hosts, user name, and the
 * rejection reason and raw URL in ntext columns.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    ///     The Fluent mapping class for the WebServiceSecurityLog Entity
    /// </summary>
    public class WebServiceSecurityLogMap : ClassMap<WebServiceSecurityLog>
    {
        /// <summary>
        ///     WebServiceSecurityLogMap constructor
        /// </summary>
        public WebServiceSecurityLogMap()
        {
            Id(m => m.Id);
            Map(m => m.EventDate);
            Map(m => m.ClientHost);
            Map(m => m.ServerHost);
            // StringClob with ntext lets long rejection reasons and URLs be stored without the
            // default string column length.
            Map(m => m.RejectionReason).CustomType("StringClob").CustomSqlType("ntext");
            Map(m => m.RawUrl).CustomType("StringClob").CustomSqlType("ntext");
            Map(m => m.UserName);
        }
    }
}
