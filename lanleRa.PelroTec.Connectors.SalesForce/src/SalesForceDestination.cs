/*
 * Sends mapped records to the CRM each time the engine calls Send, rather than waiting for the run
 * to end. The base class line and parameter events collect SFSendObject entries into SendObjects.
 * Send passes them all to Help.Send with the map's key columns and turns the returned error text
 * into the result. It then clears the list so the next call starts empty.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Connectors.SalesForce.Online;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using DevExpress.XtraEditors;
using Newtonsoft.Json;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    [DataContract]
    [Destination("SalesForce", true, false, false, "salesforce_service_destination.png")]
    public class SalesForceDestination : SalesForceDestinationBase
    {
        #region Properties

        /// <summary>
        /// Hides the base property so it is serialized with this class. Setting it also clears the
        /// cached object detail, so the next read describes the new entity.
        /// </summary>
        [DataMember]
        public new virtual string SalesForceObject
        {
            get => base.SalesForceObject;
            set
            {
                base.SalesForceObject = value;
                base.SalesForceObjectDetail = null;
            }
        }

        [DataMember]
        public new string UpdateField {
            get { return base.UpdateField; }
            set {
                base.UpdateField = value; }
        }

        #endregion

        #region Contructors

        public SalesForceDestination()
        {
        }

        public SalesForceDestination(Map map) : base(map)
        {
        }

        #endregion

        #region Methods

        public override bool HandleSend(SFSendObject sFSendObject, SendEventArgs args, long current, Map map, string tenantName)
        {
            return true;
        }

        /// <summary>
        /// Success is true only when Help.Send reports an empty error string. With no collected
        /// records, no call is made and the result is a success with an empty error.
        /// </summary>
        public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
        {
            var result = new SendEventArgs(new SalesForceTenant())
            {
                RunPostTasks = true
            };
            
            var errors = string.Empty;

            if (this.SendObjects != null)
            {
                this.SalesForceConnector.Help.Send(this.SendObjects, out errors, map.KeyColumns);

            }
         
            result.Success = errors == string.Empty;
            result.Error = errors;

            // Clearing the list here means the next HandleLineParametersEnd starts a new one, so a
            // record is not sent again on a later call.
            this.SendObjects = null;

            return result;
        }

        public override string GetDestinationJson()
        {
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();

            var model = new SalesForceDestinationModel(this);

            return serializer.Serialize(model);
        }

        public override string GetDestinationDetailUrl()
        {
            return "../../SalesForce/SFDestination";
        }

        public override void UpdateDestinationJson(string json)
        {

        }

        public override string HandleStartDestinationRun()
        {
            return string.Empty;
        }

        #endregion
    }
}
