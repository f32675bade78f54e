/*
 * Links a node to a node type, which is looked up either by number or by identifier, through one
 * shared session. Each overload finds the type and returns early when it is missing. It then
 * reuses an association that already holds the node, or builds a new one with the given sequence,
 * and updates or inserts it. A name record carrying the node's display name and the association's
 * sequence is added only when no existing name matches, and it is inserted after the association.
 */
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    using lanleRa.PelroTec.Engine;
    using System;
    using System.Diagnostics;

    public static partial class MSGPInstall
    {
        /// <summary>
        /// The type is resolved by number, and when two associations hold the same node the first
        /// one found is used. A reused association keeps its stored sequence, so the sequence
        /// argument only reaches new associations.
        /// </summary>
        static void CreateNodeAssocation(Node node, int nodeTypeNumber, int sequence)
        {
            try
            {
                bool update = false;

                NodeType nodeType = GetNodeTypeByNumber(nodeTypeNumber);

                if (nodeType == null)
                {
                    return;
                }

                NodeToNodeTypeAssociation association = null;

                foreach (NodeToNodeTypeAssociation nodeTo in nodeType.NodeTypeAssociations)
                {
                    if (nodeTo.Node.Id == node.Id)
                    {
                        association = nodeTo;

                        break;
                    }
                }

                if (association == null)
                {
                    association = new NodeToNodeTypeAssociation(node, nodeType, sequence);
                }
                else
                {
                    update = true;
                }

                bool nameExists = false;

                // nameExists ends true when a name already matches the node's display name; an
                // empty name collection leaves it false, so a record is added.
                foreach (NodeToNodeTypeAssociationName name in association.NodeToNodeTypeAssociationNames)
                {
                    if (name.DisplayName == association.Node.DisplayName)
                    {
                        nameExists = true;

                        break;
                    }
                }

                if (update)
                {
                    _session.Update(association);
                }
                else
                {
                    _session.Insert(association);
                }

                // The name takes association.Sequence, which for a reused association in this
                // overload is the stored value, not the argument.
                if (!nameExists)
                {
                    NodeToNodeTypeAssociationName newAssociationName = new NodeToNodeTypeAssociationName(association, association.Node.DisplayName, association.Sequence);

                    association.NodeToNodeTypeAssociationNames.Add(newAssociationName);

                    _session.Insert(newAssociationName);
                }
            }
            catch (Exception ex)
            {
                EventLogHelper.Entry(string.Format("Could not create/update the association of node {0} with node type {1}", node?.Id, nodeTypeNumber) +
                                     Environment.NewLine + ex.Message, EventLogEntryType.Error);
            }
        }

        static void CreateNodeAssocation(Node node, string nodeTypeId, int sequence)
        {
            try
            {
                bool update = false;

                NodeType nodeType = GetNodeType(nodeTypeId);

                if (nodeType == null)
                {
                    return;
                }

                NodeToNodeTypeAssociation association = null;

                // There is no break here, so when several associations hold the node, the last one
                // found is used.
                foreach (NodeToNodeTypeAssociation nodeTo in nodeType.NodeTypeAssociations)
                {
                    if (nodeTo.Node.Id == node.Id)
                    {
                        association = nodeTo;
                    }
                }

                if (association == null)
                {
                    association = new NodeToNodeTypeAssociation(node, nodeType, sequence);
                }
                else
                {
                    update = true;
                }

                // Unlike the numeric overload, the sequence is overwritten on reused associations
                // too, and the name record added below takes this new value.
                association.Sequence = sequence;

                bool nameExists = false;

                foreach (NodeToNodeTypeAssociationName name in association.NodeToNodeTypeAssociationNames)
                {
                    if (name.DisplayName == association.Node.DisplayName)
                    {
                        nameExists = true;

                        break;
                    }
                }

                if (update)
                {
                    _session.Update(association);
                }
                else
                {
                    _session.Insert(association);
                }

                if (!nameExists)
                {
                    NodeToNodeTypeAssociationName newAssociationName = new NodeToNodeTypeAssociationName(association, association.Node.DisplayName, association.Sequence);

                    association.NodeToNodeTypeAssociationNames.Add(newAssociationName);

                    _session.Insert(newAssociationName);
                }
            }
            catch (Exception ex)
            {
                EventLogHelper.Entry(string.Format("Could not create/update the association of node {0} with node type {1}", node?.Id, nodeTypeId) +
                                     Environment.NewLine + ex.Message, EventLogEntryType.Error);
            }
        }
    }
}
