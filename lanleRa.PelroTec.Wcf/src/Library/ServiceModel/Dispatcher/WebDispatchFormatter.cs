/*
 * Written for the build: wraps the formatter of a web operation. Requests are read by the wrapped
 * formatter; in the Incoming and Both directions an XML body that the web encoder left raw (Mono
 * reads only application/xml as XML, .NET also text/xml, which the CRM plug-in posts) is handed
 * over as XML. An operation that takes its body as a Stream gets it raw in every direction: the
 * web encoder reads a JSON or XML content type as JSON or XML, and Mono's formatter then looks for
 * the Stream parameter as an element of that body, so the body is written back out in its format
 * and handed over in Mono's raw message. A request the wrapped formatter cannot read is not failed
 * here (a fault on a web endpoint ends the process under Mono): its error is kept in the message
 * properties for WebOperationInvoker, which answers 400. In the Outgoing and Both directions a
 * caller whose Accept header asks for JSON gets the reply written as JSON, any other caller gets
 * the wrapped formatter's reply (XML).
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Text;
using System.Xml;

namespace lanleRa.PelroTec.Wcf.Library.ServiceModel.Dispatcher
{
    public class WebDispatchFormatter : IDispatchMessageFormatter
    {
        public enum FormatterDirection
        {
            Incoming,
            Outgoing,
            Both
        }

        public const string RequestErrorProperty = "lanleRa.PelroTec.Wcf.RequestError";

        private readonly IDispatchMessageFormatter _formatter;
        private readonly FormatterDirection _direction;
        private readonly bool _streamBody;

        public WebDispatchFormatter(IDispatchMessageFormatter formatter, FormatterDirection direction, bool streamBody)
        {
            _formatter = formatter;
            _direction = direction;
            _streamBody = streamBody;
        }

        public void DeserializeRequest(Message message, object[] parameters)
        {
            try
            {
                if (_streamBody)
                    message = ReadRawBody(message);
                else if (_direction != FormatterDirection.Outgoing)
                    message = ReadRawXml(message);
                _formatter.DeserializeRequest(message, parameters);
            }
            catch (Exception ex)
            {
                OperationContext.Current.IncomingMessageProperties[RequestErrorProperty] = ex;
            }
        }

        public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
        {
            var accept = WebOperationContext.Current == null ? null : WebOperationContext.Current.IncomingRequest.Accept;
            if (_direction == FormatterDirection.Incoming || result == null || result is Stream ||
                accept == null || accept.IndexOf("json", StringComparison.OrdinalIgnoreCase) < 0)
                return _formatter.SerializeReply(messageVersion, parameters, result);

            var reply = Message.CreateMessage(messageVersion, null, new JsonBodyWriter(result));
            reply.Properties.Add(WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty(WebContentFormat.Json));
            WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            return reply;
        }

        private static Message ReadRawXml(Message message)
        {
            object format;
            string contentType = WebOperationContext.Current == null ? null : WebOperationContext.Current.IncomingRequest.ContentType;
            if (!message.Properties.TryGetValue(WebBodyFormatMessageProperty.Name, out format) ||
                ((WebBodyFormatMessageProperty)format).Format != WebContentFormat.Raw ||
                contentType == null || contentType.IndexOf("xml", StringComparison.OrdinalIgnoreCase) < 0)
                return message;

            // Mono's raw message keeps the request body as its Stream
            var body = message.GetType().GetProperty("Stream") == null ? null : message.GetType().GetProperty("Stream").GetValue(message, null) as Stream;
            if (body == null)
                return message;

            Message xml = Message.CreateMessage(message.Version, null, XmlReader.Create(body));
            xml.Headers.CopyHeadersFrom(message);
            xml.Properties.CopyProperties(message.Properties);
            xml.Properties[WebBodyFormatMessageProperty.Name] = new WebBodyFormatMessageProperty(WebContentFormat.Xml);
            return xml;
        }

        private static Message ReadRawBody(Message message)
        {
            object format;
            if (message.Properties.TryGetValue(WebBodyFormatMessageProperty.Name, out format) &&
                ((WebBodyFormatMessageProperty)format).Format == WebContentFormat.Raw)
                return message;

            var body = new MemoryStream();
            if (!message.IsEmpty)
            {
                using (XmlDictionaryWriter writer = format != null && ((WebBodyFormatMessageProperty)format).Format == WebContentFormat.Json
                    ? JsonReaderWriterFactory.CreateJsonWriter(body, Encoding.UTF8, false)
                    : XmlDictionaryWriter.CreateTextWriter(body, Encoding.UTF8, false))
                using (XmlDictionaryReader reader = message.GetReaderAtBodyContents())
                    writer.WriteNode(reader, false);
                body.Position = 0;
            }

            var raw = (Message)Activator.CreateInstance(typeof(WebHttpBehavior).Assembly.GetType("System.ServiceModel.Dispatcher.WebMessageFormatter+RawMessage", true), body);
            raw.Headers.CopyHeadersFrom(message);
            raw.Properties.CopyProperties(message.Properties);
            raw.Properties[WebBodyFormatMessageProperty.Name] = new WebBodyFormatMessageProperty(WebContentFormat.Raw);
            return raw;
        }

        private class JsonBodyWriter : BodyWriter
        {
            private readonly object _result;

            public JsonBodyWriter(object result) : base(true)
            {
                _result = result;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                new DataContractJsonSerializer(_result.GetType()).WriteObject(writer, _result);
            }
        }
    }
}
