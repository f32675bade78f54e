/*
 * Turns each mapped document into one XML string and submits it to eConnect, returning success or
 * error text through the send args. HandleSend is the per-document entry point. It serializes the
 * XmlDocument, stores the text on args.Document, then takes one of two paths. The local path posts
 * a JSON model to a relay server. The direct path calls ExecuteEconnect with the base connection
 * string. The local path rebuilds its model from GetDestinationJson, so that method and the
 * relay's model must stay in agreement. Number is the only data-member state and
 * HandleDerivedSetup resets it to zero.
 */
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    [System.Runtime.Serialization.DataContractAttribute]
    [lanleRa.PelroTec.Engine.DestinationAttribute("Microsoft Dynamics GP", true, true, false, "gp_econnect_destination.png")]
    public class MsGpDestination : lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGpDestinationBase
    {
        /// <summary>
        /// Backing field for Number; set to 0 whenever HandleDerivedSetup runs.
        /// </summary>
        private int _number;

        [System.Runtime.Serialization.DataMemberAttribute]
        public virtual int Number
        {
            get
            {
                return this._number;
            }
            set
            {
                this._number = value;
            }
        }

        public override bool AllowTasks
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Builds a new empty list on every read, so items a caller adds to it are not kept.
        /// </summary>
        public override System.Collections.Generic.IList<string> OutXmlStrings
        {
            get
            {
                return new System.Collections.Generic.List<string>();
            }
        }

        public MsGpDestination(lanleRa.PelroTec.Engine.Map map) : 
                base(map)
        {
        }

        public MsGpDestination()
        {
        }

        public override void HandleDerivedSetup()
        {
            // Cleared before the base setup runs, so the base sees a zeroed number.
            this._number = 0;
            base.HandleDerivedSetup();
        }

        public override System.Collections.Generic.IList<lanleRa.PelroTec.Engine.ColumnBase> HandleGetDestinationDefinedSourceColumns(lanleRa.PelroTec.Engine.MapLine line)
        {
            return new System.Collections.Generic.List<lanleRa.PelroTec.Engine.ColumnBase>();
        }

        public override string GetDestinationDetails()
        {
            // Adds one line to the base details, separated by the platform newline.
            return base.GetDestinationDetails() + System.Environment.NewLine + "update via eConnect";
        }

        public override string HandleStartDestinationRun()
        {
            return string.Empty;
        }

        public override System.Collections.Generic.IList<System.Type> GetDestinationMappings()
        {
            return new System.Collections.Generic.List<System.Type>();
        }

        public override bool AllowExportXml
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Always sets RunPostTasks to true, whatever the outcome, and returns the same value it
        /// stores in args.Success.
        /// </summary>
        public override bool HandleSend(System.Xml.XmlDocument document, lanleRa.PelroTec.Engine.SendEventArgs args, long current, lanleRa.PelroTec.Engine.Map map, string tenantName)
        {
            args.RunPostTasks = true;
            string eConnectXmlStr = string.Empty;
            System.Xml.Serialization.XmlSerializer xser = new System.Xml.Serialization.XmlSerializer(document.GetType());
            System.IO.MemoryStream mem = new System.IO.MemoryStream();
            xser.Serialize(mem, document);
            // Rewinds the stream after writing; without this the reader would start at the end and
            // read nothing.
            mem.Position = 0;
            System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(mem);
            // Appends the outer markup of each node the reader reaches into one string; if no node
            // is reached, the result stays empty.
            while (reader.Read())
            {
                eConnectXmlStr = eConnectXmlStr + reader.ReadOuterXml();
            }
            args.Document = eConnectXmlStr;
            // Relays only when the destination allows local sending and the connector instance is
            // local; the cast requires the instance to be an MsGpInstance.
            if (this.AllowLocal && base.ConnectorInstance.IsLocal)
            {
                lanleRa.PelroTec.Engine.LocalServer localServer = ((MsGpInstance)base.ConnectorInstance).LocalServer;
                string localUrl = localServer.ServerUrl + "/MsGp/SendData";
                System.Web.Script.Serialization.JavaScriptSerializer jSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                // Gets a model copy by round-tripping this destination's own JSON, then attaches
                // the XML and fresh, empty args before posting.
                lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Online.Models.MsGpDestinationModel destinationModel = jSerializer.Deserialize<lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Online.Models.MsGpDestinationModel>(this.GetDestinationJson());
                destinationModel.eConnectXml = eConnectXmlStr;
                destinationModel.Args = new lanleRa.PelroTec.Engine.SendEventArgs();
                lanleRa.PelroTec.Engine.SendEventArgs response = lanleRa.PelroTec.Engine.LocalHelper.SendDataToLocal(localUrl, jSerializer.Serialize(destinationModel), localServer.Username, localServer.Password, localServer.Domain);
                // Copies only Success, Error and LongError back from the relay response; ComError
                // is left untouched on this path.
                args.Success = response.Success;
                args.Error = response.Error;
                args.LongError = response.LongError;
                return args.Success;
            }
            bool hasError = false;
            string ErrorMessage = string.Empty;
            string LongError = string.Empty;
            try
            {
                if (map.LogDebug)
                {
                    map.Log.AddDocumentDetail(current, "Serializing document for send", string.Empty, true, lanleRa.PelroTec.Engine.LogDocumentDetailType.DebugMessage, tenantName, string.Empty);
                }
                if (map.LogDebug)
                {
                    map.Log.AddDocumentDetail(current, "Executing eConnect", string.Empty, true, lanleRa.PelroTec.Engine.LogDocumentDetailType.DebugMessage, tenantName, string.Empty);
                }
                // The third argument is true only when the connector does not require the proxy
                // service.
                MsGpDestinationBase.ExecuteEconnect(eConnectXmlStr, base.ConnectionString, !MsGpConnector.Instance.RequireProxyService);

                if (map.LogDebug)
                {
                    map.Log.AddDocumentDetail(current, "eConnect send complete", string.Empty, true, lanleRa.PelroTec.Engine.LogDocumentDetailType.DebugMessage, tenantName, string.Empty);
                }
            }
            catch (System.Exception e)
            {
                hasError = true;                
                // Flags a communication error on the base for every exception raised in the direct
                // path.
                base.ComError = true;
                // Treated as an eConnect error when there is an inner exception and either its
                // Source or the outer TargetSite contains "econnect", in any letter case.
                if (e.InnerException != null && (e.InnerException.Source.ToLower().Contains("econnect") || (e.TargetSite.ToString().ToLower().Contains("econnect"))))
                {
                    // Takes the message from at most two levels down; for outer→A→B, ErrorMessage
                    // is B's message and LongError is A's.
                    if (e.InnerException.InnerException == null)
                    {
                        ErrorMessage = e.InnerException.Message;
                    }
                    else
                    {
                        ErrorMessage = e.InnerException.InnerException.Message;
                    }

                    LongError = e.InnerException.Message;

                    // Replaces a blank or whitespace-only eConnect message with fixed guidance
                    // text.
                    if (ErrorMessage.Trim() == string.Empty)
                    {
                        ErrorMessage = "An unspecified error message has been received from eConnect. This could mean there has been a mismatch between data types in your map. Check the eConnect help file and event viewer for more info.";
                    }
                }
                else
                {
                    try
                    {
                        // If InnerException is null, this access throws, and the catch falls back
                        // to the outer message; LongError stays empty on this branch.
                        ErrorMessage = e.InnerException.Message;
                    }
                    catch (System.Exception)
                    {
                        ErrorMessage = e.Message;
                    }
                }
            }
            if (hasError)
            {
                args.Error = ErrorMessage;
                args.LongError = LongError;
                args.Success = false;
                return args.Success;
            }
            args.Success = true;
            return args.Success;
        }

        /// <summary>
        /// Serializes a model built from this destination; the local path in HandleSend
        /// deserializes this same JSON.
        /// </summary>
        public override string GetDestinationJson()
        {
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Online.Models.MsGpDestinationModel destinationModel = new lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Online.Models.MsGpDestinationModel(this);
            return serializer.Serialize(destinationModel);
        }

        public override string GetDestinationDetailUrl()
        {
            return "../../MsGp/GpDestination";
        }

        /// <summary>
        /// The body is empty, so the json passed in is ignored.
        /// </summary>
        public override void UpdateDestinationJson(string json)
        {
        }
    }
}
