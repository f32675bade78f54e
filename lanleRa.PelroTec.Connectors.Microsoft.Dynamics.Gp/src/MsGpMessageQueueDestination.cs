/*
 * Sends each generated import document either to a transactional message queue or, when the
 * connector instance runs locally, to a local relay server. HandleSend serializes the XmlDocument
 * with XmlSerializer and flattens the result into one string, which it stores on args.Document.
 * When the local route applies, it posts a JSON model built from GetDestinationJson, with the
 * document text added, to the relay; otherwise it writes the text as a high-priority message
 * inside a queue transaction. The queue path is the only state this class adds, and CheckRequired
 * rejects the destination while that path is empty. Any failure is caught, reported through args
 * and the event log, and returned as false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Messaging;
using System.Xml;
using System.Xml.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// Sends generated documents to a message queue
    /// </summary>
    [Destination("Microsoft Dynamics GP - Message Queue", true, true, false, "gp_queue_destination.png")]
    public class MsGpMessageQueueDestination : MsGpDestinationBase
    {
        #region Properties

        /// <summary>
        /// The full qualified name for the message queue to write data to
        /// </summary>
        private string _queuePath;

        /// <summary>
        /// Wraps _queuePath, but CheckRequired and the queue send read the field directly, so a
        /// derived override of this property does not change the queue that is checked or used.
        /// </summary>
        public virtual string QueuePath
        {
            get { return _queuePath; }
            set { _queuePath = value; }
        }

        /// <summary>
        /// Returns if this destination is allowed to run as a task
        /// </summary>
        public override bool AllowTasks
        {
            get { return true; }
        }

        /// <summary>
        /// Any out xml documents for copy as string
        /// </summary>
        public override IList<string> OutXmlStrings
        {
            get
            {
                // A new empty list is built on every read, so this destination never supplies out
                // documents for copying.
                return new List<string>();
            }
        }

        #endregion

        /// <summary>
        /// Handles destination defined source columns
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public override IList<ColumnBase> HandleGetDestinationDefinedSourceColumns(MapLine line)
        {
            return new List<ColumnBase>();
        }

        /// <summary>
        /// Gets destination details
        /// </summary>
        /// <returns></returns>
        public override string GetDestinationDetails()
        {
            // Puts the queue path on its own line after the base details; a null path adds only
            // the newline.
            return base.GetDestinationDetails() + Environment.NewLine + QueuePath;
        }

        /// <summary>
        /// Handles any start of job code for the destination
        /// </summary>
        /// <returns></returns>
        public override string HandleStartDestinationRun()
        {
            return string.Empty;
        }

        /// <summary>
        /// Handles getting any destination mapping types
        /// </summary>
        /// <returns></returns>
        public override IList<Type> GetDestinationMappings()
        {
            return new List<Type>();
        }

        /// <summary>
        /// Returns if this destination is allowed to export xml
        /// </summary>
        public override bool AllowExportXml
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="map"></param>
        public MsGpMessageQueueDestination(Map map)
            : base(map)
        {
        }

        public MsGpMessageQueueDestination()
        {
            
        }

        /// <summary>Handles setup necessary for any derived classes</summary>
        public override void HandleDerivedSetup()
        {
            base.HandleDerivedSetup();
        }

        #region ValidationEvents

        /// <summary>Methods determines if all required elements of the desitination are present</summary>
        /// <returns>Returns true/false indicating if all required elements are set</returns>
        /// <returns>True/False</returns>
        public override bool CheckRequired()
        {
            // Fails when the path is null or empty or when the base check fails; a path made only
            // of spaces passes this test.
            if (string.IsNullOrEmpty(_queuePath) || !base.CheckRequired())
 return false;
            
return true;
        }

        #endregion

        #region RunTimeCode

        /// <summary>Used to process output document queues as required</summary>
        /// <param name="document">The XmlDocument created by conform if process as one document has been set</param>
        /// <param name="args">Contains arguments for the send which can be used to communicate results back to engine</param>
        /// <param name="current">Current process (or process list) number for the run</param>
        /// <param name="map">Map for the current process</param>
        /// <param name="tenantName">Name of the tenant that is currently running</param>
        /// <returns>True if success, false if failure</returns>
        public override bool
            HandleSend(XmlDocument document, SendEventArgs args, long current, Map map, string tenantName)
        {
            try
            {
                if (map.LogDebug)
                    map.Log.AddDocumentDetail(current, "Serializing document for send", "", true, LogDocumentDetailType.Debug, tenantName, "");

                //serialize and send document to queue
                var xmlSerializer = new XmlSerializer(document.GetType());
                var stream = new MemoryStream();
                xmlSerializer.Serialize(stream, document);
                // Rewinds to the start of the serialized text; without this the reader would begin
                // at the end of the stream and the document string would stay empty.
                stream.Position = 0;
                var xmlReader = new XmlTextReader(stream);

                var documentStr = string.Empty;
                // Each pass advances the reader and appends the outer markup of the node it stops
                // on; ReadOuterXml itself also moves the reader past the node it returns.
                while (xmlReader.Read())
                    documentStr += xmlReader.ReadOuterXml();

                // Set before either route runs, so the engine has the document text even if the
                // send later fails.
                args.Document = documentStr;

                //check if need to push to local server to send
                if (AllowLocal && ConnectorInstance.IsLocal)
                {
                    var localServer = (ConnectorInstance as MsGpInstance).LocalServer;
                    var url = localServer.ServerUrl + "/MsGp/SendData";

                    //create request
                    var jss = new System.Web.Script.Serialization.JavaScriptSerializer();
                    // Round-trips this destination's settings through JSON to get a fresh model.
                    // The model's document text, name and args are then overwritten, so the relay
                    // receives the queue settings together with the document.
                    var mqSettings = jss.Deserialize<Online.Models.MsGpDestinationModel>(GetDestinationJson());
                    mqSettings.eConnectXml = documentStr;
                    mqSettings.Name = Name;
                    mqSettings.Args = new SendEventArgs();

                    // The relay's success and error values are copied onto args, and the method
                    // returns here without touching the queue, so delivery rests with the local
                    // server.
                    var results = LocalHelper.SendDataToLocal(url, jss.Serialize(mqSettings), localServer.Username, localServer.Password, localServer.Domain);
                    args.Success = results.Success;
                    args.Error = results.Error;
                    args.LongError = results.LongError;

                    return args.Success;
                }

                if (map.LogDebug)
                    map.Log.AddDocumentDetail(current, "Sending document to message queue", "", true, LogDocumentDetailType.Debug, tenantName, "");

                // Exceptions from creating or sending to the queue fall through to the catch
                // below.
                var message = new Message();
                var transaction = new MessageQueueTransaction();
                var formatter = new ActiveXMessageFormatter();
                var messageQueue = new MessageQueue(_queuePath);
                try
                {
                    message.Label = Name;
                    message.Body = documentStr;
                    message.Priority = MessagePriority.High;
                    message.Formatter = formatter;
                    // The ActiveX formatter writes the document string into the message body,
                    // replacing the body assigned above.
                    formatter.Write(message, documentStr);
                    // The message becomes visible on the queue only when Commit runs after Send.
                    transaction.Begin();
                    messageQueue.Send(message, transaction);
                    transaction.Commit();
                }
                catch
                {
                    if (transaction.Status == MessageQueueTransactionStatus.Pending)
                        transaction.Abort();
                    throw;
                }
                finally
                {
                    messageQueue.Close();
                    transaction.Dispose();
                }

                if (map.LogDebug)
                    map.Log.AddDocumentDetail(current, "Document message queue send completed", "", true, LogDocumentDetailType.Debug, tenantName, "");

            }
            catch (Exception e)
            {
                // The error text is prefixed with this destination's own Map Id rather than the
                // map parameter's; LongError repeats the same text.
                args.Error = Map.Id + ", " + e.Message;
                args.LongError = args.Error;
                args.Success = false;
 
                EventLogHelper.Entry(args.Error, System.Diagnostics.EventLogEntryType.Error);
                return false;
            }

            // Reached only when the queue send ran without an exception; the local route has
            // already returned the relay's result.
            args.Success = true;
            return args.Success;
        }

        /// <summary>
        /// Returns destination json for use in remote calls
        /// </summary>
        /// <returns></returns>
        public override string GetDestinationJson()
        {
            var jss = new System.Web.Script.Serialization.JavaScriptSerializer();
            // Builds the model from this instance; HandleSend also uses this JSON as the template
            // for relay requests.
            return jss.Serialize(new Online.Models.MsGpDestinationModel(this));
        }

        /// <summary>
        /// Returns url to detail view for destination
        /// </summary>
        /// <returns></returns>
        public override string GetDestinationDetailUrl()
        {
            return "../../MsGp/GpDestination";
        }

        /// <summary>
        /// Called from detail view to update destination from changes made
        /// </summary>
        /// <param name="json"></param>
        public override void UpdateDestinationJson(string json)
        {
        }

        #endregion
    }
}
