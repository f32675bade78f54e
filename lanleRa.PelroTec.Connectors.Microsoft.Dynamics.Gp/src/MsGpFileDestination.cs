/*
 * Sends outgoing documents for a map either to a local server or to disk. When local sending is
 * allowed and the connector instance is local, HandleSend serialises this destination through
 * GetDestinationJson, adds the document text and posts it to the server's SendData endpoint. The
 * result is copied into the caller's SendEventArgs. Otherwise it writes the XmlDocument to a file
 * named after the destination in _path, or collects the document's XML in OutXmlStrings when
 * IsOutputToXml is set. HandleDerivedSetup clears the path before running the base setup, and
 * CheckRequired needs a non-empty path plus the base rules.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using lanleRa.PelroTec.Engine;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using System.Web;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Online.Models;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    [Destination("Microsoft Dynamics GP - File", true, true, false, "gp_file_destination.png")]
    public class MsGpFileDestination : MsGpDestinationBase
    {
        #region fields
        /// <summary>
        /// Folder for output files. HandleSend builds the full name as _path + "/" + Name + ".xml",
        /// so a path of C:\Out and a Name of Orders gives C:\Out/Orders.xml.
        /// </summary>
        public string _path;
        public bool IsFTP { get; set; }
        public string _ftpName = string.Empty;
        #endregion

        #region xml serialized fields     
        /// <summary>
        /// Gets or sets the name of the FTP preset that it should use to connect.
        /// </summary>
        /// <value>The name of the FTP.</value>
        [DataMember]
        public string FtpName
        {
            get { return _ftpName; }
            set { _ftpName = value; }
        }
        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        /// <value>The path.</value>
        public virtual string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public override bool AllowTasks
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Grows by one entry per send while IsOutputToXml is set. Nothing in this class clears it,
        /// and OutXmlStrings hands out this same instance.
        /// </summary>
        private IList<string> _outputXmlStrings = new List<string>();
        public override IList<string> OutXmlStrings
        {
            get
            {
                return _outputXmlStrings;
            }
        }

        #endregion

        #region construct
        public MsGpFileDestination(Map map)
            : base(map)
        {
        }
        public MsGpFileDestination()
            : base()
        {
            
        }
        #endregion

        public override void HandleDerivedSetup()
        {
            //set defaults. after handle derived end entity base will auto call setup.
            _path = string.Empty;
            
            //now execute base members handle derived, will auto register subscribed handle setup
            base.HandleDerivedSetup();
        }

        public override bool CheckRequired()
        {
            // An empty path fails before the base rules are consulted.
            if (_path == string.Empty)
            {
                return false;
            }

            if (!base.CheckRequired())
            {
                return false;
            }

            return true;
        }

        #region core handlers
        /// <summary>
        /// File output defines no source columns or mappings of its own, so these handlers return
        /// empty lists, and HandleStartDestinationRun returns an empty string.
        /// </summary>
        public override IList<ColumnBase> HandleGetDestinationDefinedSourceColumns(MapLine line)
        {
            return new List<ColumnBase>();
        }

        public override string GetDestinationDetails()
        {
            return base.GetDestinationDetails() + Environment.NewLine + this.Path;
        }

        public override string HandleStartDestinationRun()
        {
            return string.Empty;
        }

        public override IList<Type> GetDestinationMappings()
        {
            return new List<Type>();
        }

        public override bool AllowExportXml
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Handles the send.
        /// Writes and XML document to the specified path directory.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="args">The <see cref="lanleRa.PelroTec.Engine.SendEventArgs"/> instance containing the event data.</param>
        /// <returns></returns>
        public override bool HandleSend(System.Xml.XmlDocument document, SendEventArgs args, long current, Map map, string tenantName)
        {
            // Both branches see these settings. Document holds the full XML of the document,
            // and post tasks are turned off for every send from this destination.
            args.Document = document.OuterXml;
            args.RunPostTasks = false;

            if (AllowLocal && ConnectorInstance.IsLocal)
            {
                //get the server
                var server = (ConnectorInstance as MsGpInstance).LocalServer;

                //url for SendData
                string sendDataUrl = server.ServerUrl + "/MsGp/SendData";

                //get the args and send data to local method with post 
                var javaScriptSerializer = new JavaScriptSerializer();

                //get the self as destination model 
                MsGpDestinationModel destinationModel = javaScriptSerializer.Deserialize<MsGpDestinationModel>(this.GetDestinationJson());
                // The model starts as a JSON round trip of this destination. It then gets the
                // document text, the destination name and a new empty SendEventArgs rather than
                // the caller's.
                destinationModel.eConnectXml = args.Document;
                destinationModel.Name = Name;
                destinationModel.Args = new SendEventArgs();

                // Only Success, Error and LongError come back into the caller's args. This branch
                // has no try block, so a failing call throws to the caller.
                var returnArgs = LocalHelper.SendDataToLocal(sendDataUrl, javaScriptSerializer.Serialize(destinationModel), server.Username, server.Password, server.Domain);
                args.Success = returnArgs.Success;
                args.Error = returnArgs.Error;
                args.LongError = returnArgs.LongError;

                return args.Success;
            }
            else
            {
                try
                {
                    // Debug entries are logged against the document number current and the tenant,
                    // and only when the map asks for debug logging.
                    if (map.LogDebug)
                    {
                        map.Log.AddDocumentDetail(current, "Serializing document for send", "", true, LogDocumentDetailType.DebugMessage, tenantName, "");
                    }

                    // write it to an xml file
                    XmlSerializer serializer = new XmlSerializer(document.GetType());
                    // FileMode.Create replaces any earlier file of the same name, so every send
                    // with the same Name overwrites the last one. When IsOutputToXml is set no
                    // stream is opened, so the file is neither created nor emptied.
                    using (FileStream fs = this.IsOutputToXml ? null : new FileStream(_path + @"/" + Name + ".xml", FileMode.Create))
                    {
                        if (!this.IsOutputToXml)
                        {
                            // new UTF8Encoding() writes UTF-8 without a byte order mark.
                            using (XmlTextWriter xmlWriter = new XmlTextWriter(fs, new UTF8Encoding()))
                            {
                                if (map.LogDebug)
                                {
                                    map.Log.AddDocumentDetail(current, "Writing document to file", "", true, LogDocumentDetailType.DebugMessage, tenantName, "");
                                }
                                serializer.Serialize(xmlWriter, document);
                                xmlWriter.Close();
                            }
                        }
                        if (this.IsOutputToXml)
                        {
                            _outputXmlStrings.Add(document.InnerXml);
                        }
                    }
                    if (map.LogDebug)
                    {
                        map.Log.AddDocumentDetail(current, "Document write to file completed", "", true, LogDocumentDetailType.DebugMessage, tenantName, "");
                    }
                }
                catch (Exception ex)
                {
                    // Failures are reported through args rather than thrown. Error becomes the map
                    // id, a comma and the exception message, and LongError repeats it.
                    args.Error = Map.Id + ", " + ex.Message;
                    args.LongError = args.Error;
                    args.Success = false;
                    return args.Success;
                }

                args.Success = true;
                return args.Success;
            }
        }

        /// <summary>
        /// HandleSend deserialises this JSON into MsGpDestinationModel before posting, so what this
        /// model carries is what the local server receives.
        /// </summary>
        public override string GetDestinationJson()
        {
            var javaScriptSerializer = new JavaScriptSerializer();
            return javaScriptSerializer.Serialize(new MsGpDestinationModel(this));
        }

        public override string GetDestinationDetailUrl()
        {
            return "../../MsGp/GpDestination";
        }

        public override void UpdateDestinationJson(string json)
        {
        }
        #endregion
    }
}
