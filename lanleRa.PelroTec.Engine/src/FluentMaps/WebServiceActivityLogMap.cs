/*
 * Records one row per web service activity: when it happened, who made it, which request and map
 * it concerned, whether it succeeded and any error message. Unlike the security log, ErrorMessage
 * is a plain string column and not ntext.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    ///     The Fluent mapping class for the WebServiceActivityLog Entity
    /// </summary>
    public class WebServiceActivityLogMap : ClassMap<WebServiceActivityLog>
    {
        /// <summary>
        ///     WebServiceActivityLogMap constructor
        /// </summary>
        public WebServiceActivityLogMap()
        {
            Id(m => m.Id);
            Map(m => m.ActivityDate);
            Map(m => m.UserName);
            Map(m => m.RequestName);
            Map(m => m.Successful);
            Map(m => m.ErrorMessage);
            Map(m => m.MapId);
        }
    }
}
