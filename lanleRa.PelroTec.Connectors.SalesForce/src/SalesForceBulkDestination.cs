/*
 * Collects mapped records across the whole run and pushes them to the CRM in batches when the run
 * ends, instead of sending each record as it arrives. The base class line and parameter events
 * fill SendObjects. Send here only stores the map and returns null. HandleRunEnded splits the
 * collected records by update type and hands each group to SendBulk. Because _map is assigned only
 * in Send, HandleRunEnded relies on Send having run earlier in the same run.
 */
using System.Collections.Generic;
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
    [Destination("SalesForce Bulk", true, false, false, "salesforce_bulk_destination.png")]
    public class SalesForceBulkDestination : SalesForceDestinationBase
    {
        #region Privates

        /// <summary>
        /// Map captured by Send; HandleRunEnded reads its KeyColumns for every batch it sends.
        /// </summary>
        private Map _map;

        #endregion

        #region Properties

        /// <summary>
        /// Hides the base property so the DataMember attribute applies here. Setting it also drops
        /// the cached object detail, so SalesForceObjectDetail describes the new entity on its next
        /// read.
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

        /// <summary>
        /// Re-declared only so the value is serialized with this class; storage stays in the base
        /// property.
        /// </summary>
        [DataMember]
        public new string UpdateField
        {
            get { return base.UpdateField; }
            set
            {
                base.UpdateField = value;
            }
        }

        #endregion

        #region Contructors

        public SalesForceBulkDestination() 
        {
        }

        public SalesForceBulkDestination(Map map) : base(map)
        {
          
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Does no per-record work; records are sent later, in HandleRunEnded.
        /// </summary>
        public override bool HandleSend(SFSendObject sFSendObject, SendEventArgs args, long current, Map map, string tenantName)
        {
            return true;
        }

        public override bool AllowLocal => false;

        /// <summary>
        /// Sends the collected records in four passes: create, delete, update, upsert, in that
        /// order. For example, 3 creates and 1 delete give two SendBulk calls, with the creates
        /// first. Each error string from a pass raises OnRunErrored with the map id. The list is
        /// then replaced, so one pass's errors are not reported again after the next pass.
        /// </summary>
        public override void HandleRunEnded()
        {
            var errors = new List<string>();
            var createList = new List<SFSendObject>();
            var deleteList = new List<SFSendObject>();
            var updateList = new List<SFSendObject>();
            var upsertList = new List<SFSendObject>();

            if (SendObjects != null)
            {
                foreach (var obj in SendObjects)
                {
                    // Records whose type matches none of the four cases are left out of every
                    // batch.
                    if (obj.SFUpdateType == SFHelper.UpdateType.create)
                        createList.Add(obj);
                    else if (obj.SFUpdateType == SFHelper.UpdateType.update)
                        updateList.Add(obj);
                    else if (obj.SFUpdateType == SFHelper.UpdateType.upsert)
                        upsertList.Add(obj);
                    else if (obj.SFUpdateType == SFHelper.UpdateType.delete)
                        deleteList.Add(obj);
                }
            }

            if (createList.Count > 0)
            {
                SalesForceConnector.Help.SendBulk(createList, out errors, _map.KeyColumns,SFHelper.UpdateType.create);

                if (errors.Count > 0)
                {
                    foreach (string s in errors)
                        OnRunErrored(new RunErrorEventArgs(s, Map.Id));

                    errors = new List<string>();
                }
            }

            if (deleteList.Count > 0)
            {
                SalesForceConnector.Help.SendBulk(deleteList, out errors, _map.KeyColumns, SFHelper.UpdateType.delete);

                if (errors.Count > 0)
                {
                    foreach (string s in errors)
                        OnRunErrored(new RunErrorEventArgs(s, Map.Id));

                    errors = new List<string>();
                }
            }

            if (updateList.Count > 0)
            {
                SalesForceConnector.Help.SendBulk(updateList, out errors, _map.KeyColumns, SFHelper.UpdateType.update);

                if (errors.Count > 0)
                {
                    foreach (string s in errors)
                        OnRunErrored(new RunErrorEventArgs(s, Map.Id));

                    errors = new List<string>();
                }
            }

            if (upsertList.Count > 0)
            {
                SalesForceConnector.Help.SendBulk(upsertList, out errors, _map.KeyColumns, SFHelper.UpdateType.upsert);

                if (errors.Count > 0)
                {
                    foreach (string s in errors)
                        OnRunErrored(new RunErrorEventArgs(s, Map.Id));

                    errors = new List<string>();
                }
            }

            if (errors.Count > 0)
            {
                foreach (string s in errors)
                    OnRunErrored(new RunErrorEventArgs(s, Map.Id));
            }
        }

        /// <summary>
        /// Only stores the map for HandleRunEnded; nothing is sent here and the method returns
        /// null.
        /// </summary>
        public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
        {
            var result = new SendEventArgs(new SalesForceTenant())
            {
                RunPostTasks = true
            };

            _map = map;

            return null;
        }

        /// <summary>
        /// Builds a SalesForceDestinationModel from this destination and serializes it to JSON with
        /// JavaScriptSerializer.
        /// </summary>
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
