/*
 * Stores one set of web service binding limits per connector type. These are the open, close, send
 * and receive timeouts, the buffer and message size limits, and the reader quotas for depth,
 * string content, array length, bytes per read and name table characters.
 */
using FluentNHibernate.Mapping;


namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    ///     The Fluent mapping class for the WebServiceBinding Entity
    /// </summary>
    public class WebServiceBindingMap : ClassMap<WebServiceBinding>
    {
        /// <summary>
        ///     WebServiceBindingMap constructor
        /// </summary>
        public WebServiceBindingMap()
        {
            // The connector type is the key, so each connector type has at most one row of
            // settings.
            Id(t => t.ConnectorType);
            Map(t => t.WebOpenTimeout);
            Map(t => t.WebCloseTimeout);
            Map(t => t.WebSendTimeout);
            Map(t => t.WebReceiveTimeout);
            Map(t => t.MaxBufferSize);
            Map(t => t.MaxBufferPoolSize);
            Map(t => t.MaxReceivedMessageSize);
            Map(t => t.MaxDepth);
            Map(t => t.MaxStringContentLength);
            Map(t => t.MaxArrayLength);
            Map(t => t.MaxBytesPerRead);
            Map(t => t.MaxNameTableCharCount);
        }
    }
}
