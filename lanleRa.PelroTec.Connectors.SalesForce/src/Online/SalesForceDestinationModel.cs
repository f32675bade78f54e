/*
 * Builds a serializable view of any CRM destination subclass. It copies the stored object names
 * and resolves each one through the connector's helper into a label and name item in SObjectsList.
 * It then takes the file path and bulk flag from the concrete destination type. Every lookup goes
 * through the connector, so it must be a SalesForceConnector.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Online;
using lanleRa.PelroTec.Connectors.SalesForce.Online.Models;

namespace lanleRa.PelroTec.Connectors.SalesForce.Online
{
    [DataContract(Namespace = "")]
    public class SalesForceDestinationModel : DestinationBaseModel
    {
        public string SObjects { get; set; }
        public GenericList SObjectsList { get; set; }
        public bool IsBulk { get; set; }
        public string Path { get; set; }

        public SalesForceDestinationModel(SalesForceDestinationBase destination) : base(destination)
        {
            CurrentInstance = new SalesForceInstanceModel(destination.Connector as SalesForceConnector);
            SObjects = destination.SalesForceObject;
            SObjectsList = new GenericList();
            // A null or empty SObjects skips all lookups and leaves SObjectsList empty.
            if (!string.IsNullOrEmpty(SObjects))
            {
                // A comma means several names, so "Account,Contact" gives two lookups with no
                // trimming; without a comma the whole string is one name.
                if (SObjects.IndexOf(',') != -1)
                {
                    var objs = SObjects.Split(',').ToList();
                    string labelResultMessage;
                    foreach (var obj in objs)
                    {
                        var result = (destination.Connector as SalesForceConnector).Help.GetSFObjectByDescription(obj, out labelResultMessage);
                        if (labelResultMessage == string.Empty && result != null)
                        {
                            SObjectsList.Items.Add(new GenericListItem(result.label, result.name));
                        }
                    }
                }
                else
                {
                    string labelResultMessage;
                    var result = (destination.Connector as SalesForceConnector).Help.GetSFObjectByDescription(SObjects, out labelResultMessage);
                    if (labelResultMessage == string.Empty && result != null)
                    {
                        SObjectsList.Items.Add(new GenericListItem(result.label, result.name));
                    }
                }
            }

            // Only file destinations carry a path; every other subclass gets an empty string, not
            // null.
            if (destination is SalesForceFileDestination)
            {
                Path = (destination as SalesForceFileDestination).Path;
            }
            else
            {
                Path = string.Empty;
            }
                

            // True only for SalesForceBulkDestination; any other destination type reports false.
            if (destination is SalesForceBulkDestination)
            {
                IsBulk = true;
            }
            else
            {
                IsBulk = false;
            }
        }
    }
}
