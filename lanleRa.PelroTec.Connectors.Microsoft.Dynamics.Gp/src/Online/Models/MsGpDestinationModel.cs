/*
 * Builds the serializable view of a Dynamics GP destination. It copies the group, wraps the owning
 * connector instance in an MsGpInstanceModel, looks up the node type's display name, and picks the
 * output path according to which destination subclass was passed in.
 */
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Online.Models
{
    [DataContract(Namespace = "")]
    public class MsGpDestinationModel : DestinationBaseModel
    {
        public string Name { get; set; }
        public string eConnectXml { get; set; }
        public string OutputPath { get; set; }
        public string Group { get; set; }
        public string NodeType { get; set; }

        public MsGpDestinationModel(MsGpDestinationBase destination) : base(destination)
        {
            Group = destination.GroupName;

            // The connector instance must be an MsGpInstance, because the MsGpInstanceModel
            // constructor casts it to that type.
            CurrentInstance = new MsGpInstanceModel(destination.ConnectorInstance);
            // Single quotes in the node type name are doubled so the name stays one literal inside
            // the query; for example A'B becomes A''B.
            NodeType = EntityBase.GetFirstByQuery<NodeType>($"from NodeType where NodeTypeId = '{destination.NodeTypeName?.Replace("'", "''")}'").DisplayName;


            // A plain MsGpDestination gets an empty path and a file destination gets its file
            // path. Any other subclass is treated as a message-queue destination and gets its
            // queue path.
            if (destination is MsGpDestination)
            {
                OutputPath = string.Empty;
            }
            else if (destination is MsGpFileDestination)
            {
                var file = (MsGpFileDestination)destination;
                OutputPath = file.Path;
            }
            else
            {
                var queue = destination as MsGpMessageQueueDestination;
                OutputPath = queue.QueuePath;
            }
        }
    }
}
