/*
 * Writes each queued outgoing CRM record to an XML file in the folder held in Path. Send walks
 * SendObjects and passes each record to HandleSend with the tenant name, then clears the queue.
 * HandleSend writes nothing when IsOutputToXml is set. Otherwise it writes the object name, this
 * destination's Id, every field of the record as a name/value pair, and the update type. The
 * settings that the rest of the engine reads are exposed through the SalesForceObject and
 * UpdateField accessors and GetDestinationJson.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Connectors.SalesForce.Online;
using System.Runtime.Serialization;
using System.Xml;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Schema;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using System.Web.Script.Serialization;
using Newtonsoft.Json;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    /// <summary>
    /// Summary description for SalesForceFileDestination.
    /// </summary>
    [DataContract,
    DestinationAttribute("SalesForce File", true, false, false, "salesforce_file_destination.png")]
    public class SalesForceFileDestination : SalesForceDestinationBase
    {
        /// <summary>
        /// Folder that receives the XML files; HandleSend joins it to the file name with a '/'
        /// separator.
        /// </summary>
        private string _path;
        #region constructors
        public SalesForceFileDestination()
        {
        }

        public SalesForceFileDestination(Map map)
            : base(map)
        {
        }
        #endregion

        #region accessors
        [DataMember]
        public virtual string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        [DataMember]
        public virtual string SalesForceObject
        {
            get { return base.SalesForceObject; }
            set
            {
                // Clearing SalesForceObjectDetail stops detail loaded for the previous object from
                // staying paired with the new object name.
                base.SalesForceObject = value;
                this.SalesForceObjectDetail = null;
            }
        }

        private XmlDocument _xmlDoc = new XmlDocument();
        private XmlElement _xmlElementNode;
        private XmlElement _xmlElementParameter;
        private IList<string> _outputStrings;
        
        public override IList<string> OutXmlStrings
        {
            get
            {
                return _outputStrings;
            }
        }
        #endregion
        #region SalesForceDestinationBase implementation

        [DataMember]
        public string UpdateField
        {
            get
            {
                return base.UpdateField;
            }
            set
            {
                base.UpdateField = value;
            } 
        }
        /// <summary>
        /// Builds a SalesForceDestinationModel from this destination and serializes it with
        /// JavaScriptSerializer.
        /// </summary>
        public override string GetDestinationJson()
        {
            JavaScriptSerializer ser = new JavaScriptSerializer();
            return ser.Serialize(new SalesForceDestinationModel(this));
        }



        public override string GetDestinationDetailUrl()
        {
            return ("../../SalesForce/SFDestination");
        }

        public override void UpdateDestinationJson(string json)
        {

        }
        #endregion
        #region overrides
        public override string HandleStartDestinationRun()
        {
            return string.Empty;
        }

        /// <summary>
        /// Writes one record to its own file and sets args.Success to true, whether or not a file
        /// was written.
        /// </summary>
        public override bool HandleSend(SFSendObject sFSendObject, SendEventArgs args, long current, Map map, string tenantName)
        {
            // The name combines the map id, tenant, object, Count and a new Guid per record. For
            // tenant TenantA, object Account and Count 3 it becomes
            // SC-{map id}-TenantA-Account-3-{guid}.xml.
            string tempName = string.Format("SC-{0}-{1}-{2}-{3}-{4}" ,
                 Map.Id , tenantName , this.SalesForceObject , this.Count.ToString() , System.Guid.NewGuid().ToString("N") );

                    if (!this.IsOutputToXml)
                    {
                        // FileMode.Create replaces any existing file with the same name; the using
                        // block disposes the writer and its stream even if writing throws.
                        using (XmlTextWriter tw = new XmlTextWriter(new FileStream(_path + "/" + tempName + ".xml", FileMode.Create), new UTF8Encoding()))
                        {
                            if (map.LogDebug)
                            {
                                map.Log.AddDocumentDetail(current, "Writing the document to file", "", true, LogDocumentDetailType.send, tenantName, "");
                            }

                            tw.WriteStartDocument();
                            tw.WriteStartElement("SalesForceObject");
                            tw.WriteStartElement("Entity");
                            tw.WriteElementString("Name", this.SalesForceObject);
                            tw.WriteElementString("Id", this.Id.ToString());
                            tw.WriteStartElement("Properties");
                            // Each element of the record's Any array becomes one Property holding
                            // only its name and inner text, so attributes are not written.
                            foreach (XmlElement element in sFSendObject.SFObject.Any)
                            {
                                tw.WriteStartElement("Property");
                                tw.WriteElementString("Name", element.Name);
                                tw.WriteElementString("Value", element.InnerText);
                                tw.WriteEndElement();
                            }
                            // Closes Properties and then Entity, so UpdateType is written as a
                            // sibling of Entity under the SalesForceObject root.
                            tw.WriteEndElement();
                            tw.WriteEndElement();
                            tw.WriteStartElement("UpdateType");
                            tw.WriteString(sFSendObject.SFUpdateType.ToString());
                            tw.WriteEndElement();
                            tw.WriteEndElement();
                            tw.Close();
                        }

                    }
            args.Success = true;
                    return args.Success;

        }
        /// <summary>
        /// All items share one SendEventArgs with RunPostTasks set, and the value HandleSend
        /// returns is not checked. SendObjects is nulled afterwards so a later call does not write
        /// the same records again.
        /// </summary>
        public override SendEventArgs Send(TenantBase tenantBase ,
            long current, Map map)
        {
                SendEventArgs result = new SendEventArgs(new SalesForceTenant());
                result.RunPostTasks = true;
                foreach (var item in this.SendObjects)
                {
                    HandleSend(item, result, current, map, tenantBase.Name);
                }

                this.SendObjects = null;
                return result;

          
        }

        #endregion
    }
}
