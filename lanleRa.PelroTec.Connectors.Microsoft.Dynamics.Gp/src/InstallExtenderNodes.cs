/*
 * Rebuilds the Extender group's node types, nodes, node-type associations and input fields in the
 * integration tool's configuration store, then installs the matching SQL procedures and functions
 * from embedded resources. InstallAll is the only entry point: it caches the GP version, picks an
 * Extender flavour, opens one NHibernate stateless session and runs the steps in a fixed order:
 * delete old fields, drop detail types where needed, create types, then nodes, then associations,
 * then fields, and finally the SQL objects. Every step shares static state: the session, the
 * group, the version, the flavour and four lists that mirror stored entities, so each create call
 * can choose Update or Insert.
 */
using lanleRa.PelroTec.Engine;
using NHibernate;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// Static holder for one install run. Nothing here clears the four lists or resets _group, so a
    /// second InstallAll call in the same process starts from whatever the previous run left in
    /// them, plus whatever CreateLists adds.
    /// </summary>
    public static class InstallExtenderNodes { 

        #region Properties
        /// <summary>
        /// Mirror of stored node types. CreateLists seeds it from the group, CreateNodeType appends
        /// what it writes and RemoveDetailNodes takes entries out. GetNodeType searches it by Id,
        /// and a hit means the type is updated while a miss means it is inserted.
        /// </summary>
        private static IList<NodeType> _nodeTypes = new List<NodeType>();
        /// <summary>
        /// Mirror of stored nodes. GetNode and GetNodeByName search it by Id and GetNodeByNumber by
        /// number. CreateNode appends every node it handles, even when that node's insert threw.
        /// </summary>
        private static IList<Node> _nodes = new List<Node>();
        /// <summary>
        /// Filled by CreateLists and trimmed by RemoveDetailNodes. CreateNodeAssocation does not
        /// consult it; it scans the node type's own association collection instead.
        /// </summary>
        private static IList<NodeToNodeTypeAssociation> _associations = new List<NodeToNodeTypeAssociation>();
        /// <summary>
        /// Filled by CreateLists, from fields already attached to the group's nodes, and by
        /// CreateField, which puts each field it writes at the front so GetFieldByNodeAndName
        /// finds it before any older entry.
        /// </summary>
        private static IList<Field> _fields = new List<Field>();

        /// <summary>
        /// The configuration group whose Id is "Extender". Every node type written here gets it as
        /// its Group, and RemoveDetailNodes detaches types from its NodeTypes collection.
        /// </summary>
        private static Group _group;
        /// <summary>
        /// One stateless session for the whole run, opened in InstallAll and closed at its end. A
        /// stateless session does no change tracking, which is why every create helper calls Update
        /// or Insert explicitly instead of relying on a flush.
        /// </summary>
        private static IStatelessSession _session;
        /// <summary>
        /// Extender flavour chosen in InstallAll. It decides which AddFields block runs and, before
        /// GP 2013, which resource script variants CreateExtenderNodes installs.
        /// </summary>
        private static ExtenderType _type;
        /// <summary>
        /// Version read once per run. PreGP2013, PostGP2010 and most branches test this copy; only
        /// the final cleanup in CreateExtenderNodes reads the connector's version again.
        /// </summary>
        private static MsGpConnector.GpVersions _currentVersion;

        /// <summary>
        /// True for every version other than GP 2013, 2015, 2016 and 2018, which includes GP 10 and
        /// GP 2010. It is always the exact negation of PostGP2010.
        /// </summary>
        private static bool PreGP2013 { get { return _currentVersion != MsGpConnector.GpVersions.GP2013 && _currentVersion != MsGpConnector.GpVersions.GP2015 && _currentVersion != MsGpConnector.GpVersions.GP2016 && _currentVersion != MsGpConnector.GpVersions.GP2018; } }
        /// <summary>
        /// True exactly for GP 2013, 2015, 2016 and 2018. It gates the line, note-delete and
        /// UpdateIfExists steps, the GP2013 script variants and the removal of the detail node
        /// types.
        /// </summary>
        private static bool PostGP2010 { get { return _currentVersion == MsGpConnector.GpVersions.GP2013 || _currentVersion == MsGpConnector.GpVersions.GP2015 || _currentVersion == MsGpConnector.GpVersions.GP2016 || _currentVersion == MsGpConnector.GpVersions.GP2018; } }

        #endregion

        #region Enums /Constants
        /// <summary>
        /// Two Extender flavours. The value is never read from the store; InstallAll derives it
        /// from the GP version and, on GP 2010 only, from ExtenderHelper.IsSecondKeyAvailable.
        /// </summary>
        public enum ExtenderType 
        {
            MicrosoftExtender,
            ExtenderEnterprise
        }

        #endregion

        #region Methods

        /// <summary>
        /// This is the main method that kicks off Extender integration. 
        /// </summary>
        /// <param name="nodes">list of nodes that are already configured.</param>
        public static void InstallAll(IList<Node> nodes)
        {
            // The version is cached first because the flavour choice, DeleteFields' follow-up and
            // every create step branch on it.
            _currentVersion = MsGpConnector.Instance.GpVersion;
            // The session opened here is the only one used by the configuration steps;
            // CreateExtenderNodes works through DataHelper and the connector connection instead.
            _session = SessionFactory.GetSession().OpenStatelessSession();
            
            // Keeps the last group whose Id is "Extender". When none exists, _group keeps its
            // previous value, null on the first run, CreateLists is skipped and new node types are
            // written with a null Group.
            foreach (var grp in GPQueryHelper.GetGroups().Where(grp => grp.Id == "Extender"))
            {
                _group = grp;
            }
            // CreateLists must run before any create step, since every upsert decides between
            // Update and Insert by looking in the lists it fills.
            if (_group != null)
                CreateLists();
            
            // GP 10 always gets Extender Enterprise and GP 2013 or later always the Microsoft
            // flavour. For any other version no branch matches and _type keeps its earlier value,
            // which on the first run is MicrosoftExtender because it is the enum's zero value.
            if (_currentVersion == MsGpConnector.GpVersions.GP10)
                _type = ExtenderType.ExtenderEnterprise;
            else if (_currentVersion == MsGpConnector.GpVersions.GP2010)
            {
                // On GP 2010 the flavour depends only on ExtenderHelper.IsSecondKeyAvailable: true
                // selects MicrosoftExtender and false selects ExtenderEnterprise.
                if (ExtenderHelper.IsSecondKeyAvailable())//should be the new Extender
                    _type = ExtenderType.MicrosoftExtender;
                else//should be Extender Enterprise or not installed
                    _type = ExtenderType.ExtenderEnterprise;
            }
        else if (_currentVersion == MsGpConnector.GpVersions.GP2013 || _currentVersion == MsGpConnector.GpVersions.GP2015 || _currentVersion == MsGpConnector.GpVersions.GP2016 || _currentVersion == MsGpConnector.GpVersions.GP2018)
                _type = ExtenderType.MicrosoftExtender;

            // Order matters here. Old fields and their list items are deleted through plain SQL
            // before anything else, so AddFields rebuilds every parameter list from scratch and
            // the detail nodes removed next no longer have field rows of their own.
            DeleteFields();
            // From GP 2013 the detail form and detail window types are deleted with their
            // associations and nodes; CreateNodeTypes and CreateNodes then leave them out because
            // PreGP2013 is false.
            if (PostGP2010)
                RemoveDetailNodes();
            // Types come before nodes and nodes before associations, because an association needs
            // both its node and its node type in the lists, and a field needs its node.
            CreateNodeTypes();
            CreateNodes();
            CreateNodeTypeAssociations();
            
            // Fields are written last among the configuration steps since CreateField finds its
            // node through the list CreateNodes just filled.
            AddFields();

            // Runs after all configuration commits; it creates SQL objects only and does not use
            // _session.
            CreateExtenderNodes();
            
            // Close and Dispose are reached only when no earlier step throws; RemoveDetailNodes,
            // CreateNodeTypes and CreateNodes have no catch of their own.
            _session.Close();
            _session.Dispose();
        }

        /// <summary>
        /// Creates lists of already configured nodes, associations and fields
        /// </summary>
        private static void CreateLists()
        {
            // Walks group, then node types, then each type's associations, then the associated
            // node, then that node's fields, adding each object once. A node only appears here if
            // at least one Extender node type links to it.
            foreach (var nt in _group.NodeTypes)
            {
                if (!_nodeTypes.Contains(nt))
                    _nodeTypes.Add(nt);
                // Each association contributes its node, so a node linked to two types is reached
                // twice but stored once thanks to the Contains checks.
                foreach (var assoc in nt.NodeTypeAssociations)
                {
                    if (!_associations.Contains(assoc))
                        _associations.Add(assoc);
                    if (!_nodes.Contains(assoc.Node))
                        _nodes.Add(assoc.Node);
                    // GetFieldByNodeAndName can return these fields later in the run unless
                    // CreateField has since written a newer one.
                    foreach (var f in assoc.Node.Fields)
                    {
                        if (!_fields.Contains(f))
                            _fields.Add(f);
                    }
                }

            }
        }

        /// <summary>
        /// removes extender detail nodes if GP 2013 or later as they are no longer available
        /// </summary>
        private static void RemoveDetailNodes()
        {
            // Types to drop are gathered here and taken out of _nodeTypes after the loop, because
            // removing from a List<T> while a foreach walks it throws InvalidOperationException.
            IList<NodeType> toRemove = new List<NodeType>();
            foreach (var type in _nodeTypes)
            {
                // Only these two ids are removed; they are the same ids CreateNodeTypes gives the
                // detail types before GP 2013.
                if (type.Id == "ExtenderDetailFormType" || type.Id == "ExtenderDetailWindowType")
                {
                    // The type is detached from the group's in-memory collection; the group itself
                    // is not written through the session here.
                    _group.NodeTypes.Remove(type);
                    foreach (var ntna in type.NodeTypeAssociations)
                    {
                        // Deletes go child before parent: the association's name rows, then the
                        // association, then its node, and finally the type itself after the inner
                        // loop.
                        foreach (var name in ntna.NodeToNodeTypeAssociationNames)
                            _session.Delete(name);
                        _session.Delete(ntna);
                        _session.Delete(ntna.Node);
                        // Removing these entries during the loop does not disturb enumeration,
                        // because the loop walks type.NodeTypeAssociations, not _associations or
                        // _nodes.
                        _associations.Remove(ntna);
                        _nodes.Remove(ntna.Node);
                    }
                    _session.Delete(type);
                    toRemove.Add(type);
                }
            }
            foreach (var type in toRemove)
                _nodeTypes.Remove(type);
        }

        /// <summary>
        /// Delete all fields associated with the extender node types
        /// </summary>
        private static void DeleteFields()
        {
            // Works in raw SQL rather than through the session: it finds every NodeType row in the
            // Extender group, every node associated with each type and every field of each node,
            // then deletes each field's list items and the field. The in-memory lists are
            // untouched, so _fields still holds objects for the deleted rows afterwards.
            foreach (string nodeTypeId in EntityBase.ReturnSQLResults("Select NodeTypeId from NodeType where GroupId = 'Extender'"))
            {
                // Each id read back from the database is passed through SqlEscape before it is
                // spliced into the next query's quoted literal.
                foreach (string nId in EntityBase.ReturnSQLResults(string.Format("Select NodeId from NodeToNodeTypeAssociation where NodeTypeId = '{0}'", SqlEscape(nodeTypeId))))
                {
                    // Each row is an object array: tn[0] is the field's technical name and tn[1]
                    // its node value, both reused as keys in the two deletes below.
                    foreach (object[] tn in EntityBase.ReturnSQLResults(string.Format("Select TechnicalName, Node from Field where NodeId = '{0}'", SqlEscape(nId))))
                    {
                        // List items are removed before the field they belong to; reversing the
                        // two statements would leave FieldListItem rows pointing at a field that
                        // no longer exists.
                        EntityBase.ExecuteSQLQuery("Delete from FieldListItem where FieldTechnicalName = '" + SqlEscape(tn[0]) + "' and NodeId = '" + SqlEscape(tn[1]) + "'");
                        EntityBase.ExecuteSQLQuery("Delete from Field where TechnicalName = '" + SqlEscape(tn[0]) + "' and Node = '" + SqlEscape(tn[1]) + "'");
                    }
                }
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. Convert.ToString turns null into an empty string, so a null value gives an
        /// empty literal instead of an exception.
        /// </summary>
        private static string SqlEscape(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Create all extender node types that are supported
        /// </summary>
        private static void CreateNodeTypes()
        {
            // All node type writes share one transaction, committed at the end; nothing here rolls
            // back, so an exception before Commit leaves the transaction open and skips the
            // commit.
            _session.Transaction.Begin();
            // The detail types exist only before GP 2013, mirroring RemoveDetailNodes, which
            // deletes them on later versions.
            if (PreGP2013)
            {
                // Arguments are node type number, Id, display name and database option. The Id is
                // the key that GetNodeType and CreateNodeAssocation search for, so it must match
                // those string literals exactly.
                CreateNodeType(6327, "ExtenderDetailFormType", "Detail Forms", NodeType.DatabaseOptions.Company);
                CreateNodeType(6330, "ExtenderDetailWindowType", "Detail Windows", NodeType.DatabaseOptions.Company);
            }
            CreateNodeType(6326, "ExtenderFormType", "Forms", NodeType.DatabaseOptions.Company);
            CreateNodeType(6331, "ExtenderNoteType", "Notes", NodeType.DatabaseOptions.Company);
            CreateNodeType(6328, "ExtenderWindowType", "Windows", NodeType.DatabaseOptions.Company);
            _session.Transaction.Commit();

        }

        /// <summary>
        /// Upsert keyed on technicalName against _nodeTypes: an existing entry is overwritten
        /// property by property and updated, otherwise a new entity is inserted. Every property is
        /// set in both cases, so a changed number or display name in a caller is written to the
        /// store on the next run.
        /// </summary>
        private static void CreateNodeType(int nodeTypeNumber, string technicalName, string displayName, NodeType.DatabaseOptions databaseOption)
        {
            bool update = false;
            var nt = GetNodeType(technicalName);
            if (nt == null)
                nt = new NodeType();
            else
                update = true;
            nt.DisplayName = displayName;
            nt.Group = _group;
            nt.Id = technicalName;
            nt.NodeTypeNumber = nodeTypeNumber;
            nt.DatabaseOption = databaseOption;
            if (update)
                _session.Update(nt);
            else
                _session.Insert(nt);
            // After an insert the new object is added so later GetNodeType calls find it; after an
            // update it is already in the list and the Contains check skips it.
            if (!_nodeTypes.Contains(nt))
                _nodeTypes.Add(nt);
        }

        /// <summary>
        /// Linear search by Id, first match wins. Returns null when the type is absent, which
        /// CreateNodeAssocation treats as a reason to skip the association.
        /// </summary>
        private static NodeType GetNodeType(string id)
        {
            foreach (var nt in _nodeTypes)
            {
                if (nt.Id == id)
                    return nt;
            }
            return null;
        }

        /// <summary>
        /// Creates all Extender Nodes
        /// </summary>
        private static void CreateNodes()
        {
            // All node writes share one transaction, committed after the last CreateNode call.
            _session.Transaction.Begin();
            // Detail nodes are created only before GP 2013, the same condition that governs their
            // node types.
            if (PreGP2013)
            {
                // Arguments are Id, display name, node number, Dynamics flag and company flag.
                // Every Extender node here is a company node and never a Dynamics node.
                CreateNode("taExtenderDetailFormAddUpdate", "Extender Detail Form Add Update", 5233, false,true);
                CreateNode("taExtenderDetailFormDelete", "Extender Detail Form Delete", 5238,false,true);
                CreateNode("taExtenderDetailFormDeleteLine", "Extender Detail Form Delete Line", 5239, false, true);
                CreateNode("taExtenderDetailFormExtraWindowAddUpdate", "Extender Detail Form Extra Window Add Update", 5235, false, true);
                CreateNode("taExtenderDetailFormExtraWindowNoteAdd", "Extender Detail Form Extra Window Note Add", 5236, false, true);
                CreateNode("taExtenderDetailFormLineAddUpdate", "Extender Detail Form Line Add Update", 5234, false, true);
                CreateNode("taExtenderDetailFormSetValue", "Extender Detail Form Set Value", 5237, false, true);
                CreateNode("taExtenderDetailWindowAddUpdate", "Extender Detail Window Add Update", 5240, false, true);
                CreateNode("taExtenderDetailWindowDelete", "Extender Detail Window Delete", 5242, false, true);
                CreateNode("taExtenderDetailWindowDeleteLine", "Extender Detail Window Delete Line", 5243, false, true);
                CreateNode("taExtenderDetailWindowSetValue", "Extender Detail Window Set Value", 5241, false, true);
            }
            // These eleven form, window and note nodes are created on every version and keep fixed
            // node numbers.
            CreateNode("taExtenderFormAddUpdate", "Extender Form Add Update", 5225, false, true);
            CreateNode("taExtenderFormDelete", "Extender Form Delete", 5226, false, true);
            CreateNode("taExtenderFormExtraWindowAddUpdate", "Extender Form Extra Window Add Update", 5227, false, true);
            CreateNode("taExtenderFormExtraWindowNoteAdd", "Extender Form Extra Window Note Add", 5228, false, true);
            CreateNode("taExtenderFormSetValue", "Extender Form Set Value", 5229, false, true);
            CreateNode("taExtenderNoteAdd", "Extender Note Add", 5249, false, true);
            CreateNode("taExtenderNoteDelete", "Extender Note Delete", 5250, false, true);
            CreateNode("taExtenderWindowAddUpdate", "Extender Window Add Update", 5230, false, true);
            CreateNode("taExtenderWindowDelete", "Extender Window Delete", 5231, false, true);
            CreateNode("taExtenderWindowSetValue", "Extender Window Set Value", 5232, false,true);
            CreateNode("taExtenderNoteDeleteAll", "Extender Note Delete All", 5251, false, true);
            // Nodes added for GP 2013 and later are all created with node number 0.
            if (PostGP2010)
            {
                CreateNode("taExtenderFormDeleteLine", "Extender Form Delete Line", 0, false, true);
                CreateNode("taExtenderFormLineAddUpdate", "Extender Form Line Add Update", 0, false, true);
                CreateNode("taExtenderWindowDeleteLine", "Extender Window Delete Line", 0, false, true);
                CreateNode("taExtenderWindowLineAddUpdate", "Extender Window Line Add Update", 0, false, true);
                CreateNode("taExtenderFormExtraWindowNoteDelete", "Extender Form Extra Window Note Delete", 0, false, true);
                CreateNode("taExtenderFormExtraWindowNoteDeleteAll", "Extender Form Extra Window Note Delete All", 0, false, true);
            }
            _session.Transaction.Commit();

        }
        /// <summary>
        /// Creates or updates a node
        /// </summary>
        /// <param name="id">TechnicalName</param>
        /// <param name="displayName">Displayname</param>
        /// <param name="nodeNumber">NodeNumber, unique to all nodes.</param>
        /// <param name="dynamics">Dynamics Node (executes against the dynamics database)</param>
        /// <param name="company">Is this a company node (executes in context of the company)</param>
        private static void CreateNode(string id, string displayName, int nodeNumber, bool dynamics, bool company)
        {
            // Same upsert pattern as CreateNodeType, keyed on id against _nodes. A failed insert
            // is swallowed and the node is still added to _nodes, so later steps still attempt
            // associations and fields for it.
            bool update = false;
            var node = GetNode(id);
            if (node == null)
                node = new Node();
            else
                update = true;
            node.Id = id;
            node.DisplayName = displayName;
            node.NodeNumber = nodeNumber;
            node.DynamicsNode = dynamics;
            node.CompanyNode = company;
            if (update)
                _session.Update(node);
            else
            {
                try
                {
                    _session.Insert(node);
                }
                catch (Exception)
                { }
            }
            if (!_nodes.Contains(node))
                _nodes.Add(node);
        }
        /// <summary>
        /// gets node from list based on Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private static Node GetNode(string id)
        {
            // Linear search by Id with the first match returned, or null when the node is not in
            // _nodes; the association and field steps call it with literal ids.
            foreach (var nd in _nodes)
            {
                if (nd.Id == id)
                    return nd;
            }
            return null;
        }

        /// <summary>
        /// creates node type associations
        /// </summary>
        private static void CreateNodeTypeAssociations()
        {
            // One transaction for all association writes. Each call passes a node looked up by id,
            // the id of the type it belongs to and its position within that type.
            _session.Transaction.Begin();
            if (PreGP2013)
            {
                //Detail Form 
                CreateNodeAssocation(GetNode("taExtenderDetailFormAddUpdate"), "ExtenderDetailFormType", 1);
                // Detail form positions run 1 to 7: add/update, line add/update, extra window
                // add/update, extra window note add, set value, delete, delete line. Call order
                // does not matter because each call carries its own number.
                CreateNodeAssocation(GetNode("taExtenderDetailFormDelete"), "ExtenderDetailFormType", 6);
                CreateNodeAssocation(GetNode("taExtenderDetailFormDeleteLine"), "ExtenderDetailFormType", 7);
                CreateNodeAssocation(GetNode("taExtenderDetailFormExtraWindowAddUpdate"), "ExtenderDetailFormType", 3);
                CreateNodeAssocation(GetNode("taExtenderDetailFormExtraWindowNoteAdd"), "ExtenderDetailFormType", 4);
                CreateNodeAssocation(GetNode("taExtenderDetailFormLineAddUpdate"), "ExtenderDetailFormType", 2);
                CreateNodeAssocation(GetNode("taExtenderDetailFormSetValue"), "ExtenderDetailFormType", 5);

                //Detail Window
                CreateNodeAssocation(GetNode("taExtenderDetailWindowAddUpdate"), "ExtenderDetailWindowType", 1);
                CreateNodeAssocation(GetNode("taExtenderDetailWindowDelete"), "ExtenderDetailWindowType", 3);
                CreateNodeAssocation(GetNode("taExtenderDetailWindowDeleteLine"), "ExtenderDetailWindowType", 4);
                CreateNodeAssocation(GetNode("taExtenderDetailWindowSetValue"), "ExtenderDetailWindowType", 2);
            }

            //Forms
            CreateNodeAssocation(GetNode("taExtenderFormAddUpdate"), "ExtenderFormType", 1);
            // The first three form positions are fixed on every version.
            CreateNodeAssocation(GetNode("taExtenderFormExtraWindowAddUpdate"), "ExtenderFormType", 2);
            CreateNodeAssocation(GetNode("taExtenderFormExtraWindowNoteAdd"), "ExtenderFormType", 3);
            // The counter continues after the three fixed form steps. Before GP 2013 it stays at
            // 4, so Set Value gets 4 and Delete 5. From GP 2013 the line add/update, note delete
            // and note delete all steps take 4 to 6, Set Value moves to 7 and Delete to 8.
            int sequence = 4;
            if (PostGP2010)
            {
                CreateNodeAssocation(GetNode("taExtenderFormLineAddUpdate"), "ExtenderFormType", sequence);
                ++sequence;
                CreateNodeAssocation(GetNode("taExtenderFormExtraWindowNoteDelete"), "ExtenderFormType", sequence);
                ++sequence;
                CreateNodeAssocation(GetNode("taExtenderFormExtraWindowNoteDeleteAll"), "ExtenderFormType", sequence);
                ++sequence;
            }
            CreateNodeAssocation(GetNode("taExtenderFormSetValue"), "ExtenderFormType", sequence);
            ++sequence;
            CreateNodeAssocation(GetNode("taExtenderFormDelete"), "ExtenderFormType", sequence);
            ++sequence;
            // Before GP 2013 these nodes were never created, so GetNode yields null and
            // CreateNodeAssocation's catch absorbs whatever that raises; from GP 2013 the delete
            // line step takes position 9.
            CreateNodeAssocation(GetNode("taExtenderFormDeleteLine"), "ExtenderFormType", sequence);
            if (PreGP2013)
            {
                ++sequence;
                CreateNodeAssocation(GetNode("taExtenderFormExtraWindowNoteDelete"), "ExtenderFormType", sequence);
                ++sequence;
                CreateNodeAssocation(GetNode("taExtenderFormExtraWindowNoteDeleteAll"), "ExtenderFormType", sequence);
            }
            

            //Notes
            CreateNodeAssocation(GetNode("taExtenderNoteAdd"), "ExtenderNoteType", 1);
            // Note positions are fixed on every version: add 1, delete 2, delete all 3.
            CreateNodeAssocation(GetNode("taExtenderNoteDelete"), "ExtenderNoteType", 2);
            CreateNodeAssocation(GetNode("taExtenderNoteDeleteAll"), "ExtenderNoteType", 3);

            //Windows
            CreateNodeAssocation(GetNode("taExtenderWindowAddUpdate"), "ExtenderWindowType", 1);

            sequence = 2;
            if (PostGP2010)
            {
                CreateNodeAssocation(GetNode("taExtenderWindowLineAddUpdate"), "ExtenderWindowType",sequence);
                sequence++;
            }

            CreateNodeAssocation(GetNode("taExtenderWindowSetValue"), "ExtenderWindowType", sequence);
            sequence++;
            CreateNodeAssocation(GetNode("taExtenderWindowDelete"), "ExtenderWindowType", sequence);
            sequence++;
            CreateNodeAssocation(GetNode("taExtenderWindowDeleteLine"), "ExtenderWindowType",sequence);
            
            _session.Transaction.Commit();
        }

        /// <summary>
        /// Create association
        /// </summary>
        /// <param name="node">the node to associate</param>
        /// <param name="nodeTypeId">the nodetype (e.g. back office)</param>
        /// <param name="sequence">the order of the node in the list</param>
        private static void CreateNodeAssocation(Node node, string nodeTypeId, int sequence)
        {
            // The whole body sits in a catch-all, so any failure, including a null node, leaves
            // just that one association unwritten and the run continues with the next call.
            try
            {
                bool update = false;
            
                NodeType nt = GetNodeType(nodeTypeId);
                // A type not in _nodeTypes, such as a detail type on GP 2013 or later, makes the
                // call a silent no-op.
                if (nt == null)
                    return;
                
               NodeToNodeTypeAssociation ntna = null;
                // Scans the type's own association collection by node Id without breaking, so if
                // several associations match, the last one is the one reused.
                foreach (var n in nt.NodeTypeAssociations)
                {
                    if (n.Node.Id == node.Id)
                    {
                        ntna = n;
                    }
                }
                if (ntna == null)
                   ntna = new NodeToNodeTypeAssociation(node, nt, sequence);
                else
                    update = true;
                // The sequence is reassigned even on an existing association, so changing a number
                // in the callers reorders the node on the next run.
                ntna.Sequence = sequence;
                bool assocNameExists = false;
                // Looks for a name row whose display name equals the node's current one; a node
                // renamed since an earlier run gets an extra name row rather than having its old
                // one changed.
                foreach (NodeToNodeTypeAssociationName name in ntna.NodeToNodeTypeAssociationNames)
                {
                    if (name.DisplayName == ntna.Node.DisplayName)
                    {
                        assocNameExists = true;
                        break;
                    }
                }

                // The association is written before its name row is inserted, because the name
                // object is constructed around the association.
                if (update)
                    _session.Update(ntna);
                else
                    _session.Insert(ntna);
                if (!assocNameExists)
                {
                    // The new name row takes the node's display name and the association's
                    // sequence, and is added to the association's collection so a later scan in
                    // this run sees it.
                    NodeToNodeTypeAssociationName name = new NodeToNodeTypeAssociationName(ntna, ntna.Node.DisplayName, ntna.Sequence);
                    ntna.NodeToNodeTypeAssociationNames.Add(name);
                    _session.Insert(name);
                }
            }
            catch (Exception)
            { }
        }

        
        /// <summary>
        /// Creates the input parameter list for each node.
        /// 
        /// If Microsoft extender or later input management becomes more dynamic this code can be streamlined.
        /// </summary>
        private static void AddFields()
        {
            // One transaction for every field write, committed at the end. Each CreateField call
            // gives parameter number, technical name, display name, type code, required flag and
            // node id; the number is the parameter's position and is set explicitly, so call order
            // within a node does not decide it.
            _session.Transaction.Begin();
            
            // Microsoft-flavour block, which InstallAll always selects from GP 2013 on. Extender
            // Enterprise installs skip it and use the block after it.
            if(_type == ExtenderType.MicrosoftExtender || PostGP2010)
            {
                // FormID gets a different type code from GP 2013 on; CreateField casts whichever
                // code is passed to Field.FieldTypes.
                if (PostGP2010)
                    CreateField(1, "FormID", "Form ID", 6, true, "taExtenderFormAddUpdate");
                else
                    CreateField(1, "FormID", "Form ID", 1, true, "taExtenderFormAddUpdate");
                // Record ID is required while the second record id and the description are
                // optional.
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderFormAddUpdate");
                CreateField(3, "RecordID2", "Record ID 2", 1, false, "taExtenderFormAddUpdate");
                CreateField(4, "RecordDesc", "Record Desc", 1, false, "taExtenderFormAddUpdate");
                // Column 1 rows 1 to 12 take parameters 5 to 16 on every version.
                CreateField(5, "Field_Value_Col_1_Row_1", "Field  Value  Col 1 Row 1", 1, false, "taExtenderFormAddUpdate");
                CreateField(6, "Field_Value_Col_1_Row_2", "Field  Value  Col 1 Row 2", 1, false, "taExtenderFormAddUpdate");
                CreateField(7, "Field_Value_Col_1_Row_3", "Field  Value  Col 1 Row 3", 1, false, "taExtenderFormAddUpdate");
                CreateField(8, "Field_Value_Col_1_Row_4", "Field  Value  Col 1 Row 4", 1, false, "taExtenderFormAddUpdate");
                CreateField(9, "Field_Value_Col_1_Row_5", "Field  Value  Col 1 Row 5", 1, false, "taExtenderFormAddUpdate");
                CreateField(10, "Field_Value_Col_1_Row_6", "Field  Value  Col 1 Row 6", 1, false, "taExtenderFormAddUpdate");
                CreateField(11, "Field_Value_Col_1_Row_7", "Field  Value  Col 1 Row 7", 1, false, "taExtenderFormAddUpdate");
                CreateField(12, "Field_Value_Col_1_Row_8", "Field  Value  Col 1 Row 8", 1, false, "taExtenderFormAddUpdate");
                CreateField(13, "Field_Value_Col_1_Row_9", "Field  Value  Col 1 Row 9", 1, false, "taExtenderFormAddUpdate");
                CreateField(14, "Field_Value_Col_1_Row_10", "Field  Value  Col 1 Row 10", 1, false, "taExtenderFormAddUpdate");
                CreateField(15, "Field_Value_Col_1_Row_11", "Field  Value  Col 1 Row 11", 1, false, "taExtenderFormAddUpdate");
                CreateField(16, "Field_Value_Col_1_Row_12", "Field  Value  Col 1 Row 12", 1, false, "taExtenderFormAddUpdate");
                // param carries on from 17 so the optional rows slot in without hand renumbering.
                // Before GP 2013 column 2 rows 1 to 12 take 17 to 28. From GP 2013 column 1 rows
                // 13 to 15 take 17 to 19, column 2 rows 1 to 12 take 20 to 31, rows 13 to 15 take
                // 32 to 34 and UpdateIfExists takes 35.
                int param = 17;
                if (PostGP2010)
                {
                    CreateField(param, "Field_Value_Col_1_Row_13", "Field  Value  Col 1 Row 13", 1, false, "taExtenderFormAddUpdate");
                    ++param;
                    CreateField(param, "Field_Value_Col_1_Row_14", "Field  Value  Col 1 Row 14", 1, false, "taExtenderFormAddUpdate");
                    ++param;
                    CreateField(param, "Field_Value_Col_1_Row_15", "Field  Value  Col 1 Row 15", 1, false, "taExtenderFormAddUpdate");
                    ++param;
                }
                CreateField(param, "Field_Value_Col_2_Row_1", "Field  Value  Col 2 Row 1", 1, false, "taExtenderFormAddUpdate");
                ++param;
                CreateField(param, "Field_Value_Col_2_Row_2", "Field  Value  Col 2 Row 2", 1, false, "taExtenderFormAddUpdate");
                ++param;
                CreateField(param, "Field_Value_Col_2_Row_3", "Field  Value  Col 2 Row 3", 1, false, "taExtenderFormAddUpdate");
                ++param;
                CreateField(param, "Field_Value_Col_2_Row_4", "Field  Value  Col 2 Row 4", 1, false, "taExtenderFormAddUpdate");
                ++param;
                CreateField(param, "Field_Value_Col_2_Row_5", "Field  Value  Col 2 Row 5", 1, false, "taExtenderFormAddUpdate");
                ++param;
                CreateField(param, "Field_Value_Col_2_Row_6", "Field  Value  Col 2 Row 6", 1, false, "taExtenderFormAddUpdate");
                ++param;
                CreateField(param, "Field_Value_Col_2_Row_7", "Field  Value  Col 2 Row 7", 1, false, "taExtenderFormAddUpdate");
                ++param;
                CreateField(param, "Field_Value_Col_2_Row_8", "Field  Value  Col 2 Row 8", 1, false, "taExtenderFormAddUpdate");
                ++param;
                CreateField(param, "Field_Value_Col_2_Row_9", "Field  Value  Col 2 Row 9", 1, false, "taExtenderFormAddUpdate");
                ++param;
                CreateField(param, "Field_Value_Col_2_Row_10", "Field  Value  Col 2 Row 10", 1, false, "taExtenderFormAddUpdate");
                ++param;
                CreateField(param, "Field_Value_Col_2_Row_11", "Field  Value  Col 2 Row 11", 1, false, "taExtenderFormAddUpdate");
                ++param;
                CreateField(param, "Field_Value_Col_2_Row_12", "Field  Value  Col 2 Row 12", 1, false, "taExtenderFormAddUpdate");
                ++param;
                if (PostGP2010)
                {
                    CreateField(param, "Field_Value_Col_2_Row_13", "Field  Value  Col 2 Row 13", 1, false, "taExtenderFormAddUpdate");
                    ++param;
                    CreateField(param, "Field_Value_Col_2_Row_14", "Field  Value  Col 2 Row 14", 1, false, "taExtenderFormAddUpdate");
                    ++param;
                    CreateField(param, "Field_Value_Col_2_Row_15", "Field  Value  Col 2 Row 15", 1, false, "taExtenderFormAddUpdate");
                    ++param;
                    // UpdateIfExists here gets two list items: TRUE with value 1 marked as default
                    // and FALSE with value 0.
                    CreateField(param, "UpdateIfExists", "Update If Exists", 99, false, "taExtenderFormAddUpdate");
                    // The field is found through GetFieldByNodeAndName, which finds the entry
                    // CreateField just placed at the front of _fields; when the field is not there the lookup
                    // returns null and CreateFieldListItem's catch absorbs the failure, so no item
                    // is written.
                    CreateFieldListItem(GetFieldByNodeAndName(GetNodeByName("taExtenderFormAddUpdate"), "UpdateIfExists"), "TRUE", "1", true);
                    CreateFieldListItem(GetFieldByNodeAndName(GetNodeByName("taExtenderFormAddUpdate"), "UpdateIfExists"), "FALSE", "0", false);
                }

                //taExtenderFormExtraWindowAddUpdate
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderFormExtraWindowAddUpdate");
                // Extra window add/update takes form id, record ids and window number at 1 to 4,
                // then fifteen optional values at 5 to 19; from GP 2013 UpdateIfExists follows at
                // 20.
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderFormExtraWindowAddUpdate");
                CreateField(3, "RecordID2", "Record ID 2", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(4, "WindowNumber", "Window Number", 1, true, "taExtenderFormExtraWindowAddUpdate");
                CreateField(5, "Field_Value_1", "Field  Value  1", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(6, "Field_Value_2", "Field  Value  2", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(7, "Field_Value_3", "Field  Value  3", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(8, "Field_Value_4", "Field  Value  4", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(9, "Field_Value_5", "Field  Value  5", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(10, "Field_Value_6", "Field  Value  6", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(11, "Field_Value_7", "Field  Value  7", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(12, "Field_Value_8", "Field  Value  8", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(13, "Field_Value_9", "Field  Value  9", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(14, "Field_Value_10", "Field  Value  10", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(15, "Field_Value_11", "Field  Value  11", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(16, "Field_Value_12", "Field  Value  12", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(17, "Field_Value_13", "Field  Value  13", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(18, "Field_Value_14", "Field  Value  14", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(19, "Field_Value_15", "Field  Value  15", 1, false, "taExtenderFormExtraWindowAddUpdate");
                if (PostGP2010)
                    CreateField(20, "UpdateIfExists", "Update if exists", 99, false, "taExtenderFormExtraWindowAddUpdate");
                //taExtenderFormExtraWindowNoteAdd
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderFormExtraWindowNoteAdd");
                // Extra window note add has the same four leading keys as the window step, then
                // note type, note text and note id at 5 to 7 and UpdateIfExists at 8 on every
                // version in this block.
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderFormExtraWindowNoteAdd");
                CreateField(3, "RecordID2", "Record ID 2", 1, false, "taExtenderFormExtraWindowNoteAdd");
                CreateField(4, "WindowNumber", "Window Number", 1, true, "taExtenderFormExtraWindowNoteAdd");
                CreateField(5, "NoteType", "Note Type", 1, false, "taExtenderFormExtraWindowNoteAdd");
                CreateField(6, "Note", "Note", 1, false, "taExtenderFormExtraWindowNoteAdd");
                CreateField(7, "NoteID", "Note ID", 1, false, "taExtenderFormExtraWindowNoteAdd");
                CreateField(8, "UpdateIfExists", "Update If Exists", 99, false, "taExtenderFormExtraWindowNoteAdd");
                // TRUE and FALSE list items for the note add UpdateIfExists field, subject to the
                // same _fields lookup as above.
                CreateFieldListItem(GetFieldByNodeAndName(GetNodeByName("taExtenderFormExtraWindowNoteAdd"), "UpdateIfExists"), "TRUE", "1", true);
                CreateFieldListItem(GetFieldByNodeAndName(GetNodeByName("taExtenderFormExtraWindowNoteAdd"), "UpdateIfExists"), "FALSE", "0", false);

                //taExtenderFormExtraWindowNoteDelete
                if (PostGP2010)
                {
                    // Extra window note delete exists only from GP 2013 and requires all five
                    // parameters, including the second record id and the note number.
                    CreateField(1, "FormID", "Form ID", 1, true, "taExtenderFormExtraWindowNoteDelete");
                    CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderFormExtraWindowNoteDelete");
                    CreateField(3, "RecordID2", "Record ID 2", 1, true, "taExtenderFormExtraWindowNoteDelete");
                    CreateField(4, "WindowNumber", "Window Number", 1, true, "taExtenderFormExtraWindowNoteDelete");
                    CreateField(5, "NoteNumber", "Note Number", 1, true, "taExtenderFormExtraWindowNoteDelete");
                }

                //taExtenderFormExtraWindowNoteDeleteAll
                if (PostGP2010)
                {
                    // Extra window note delete all takes the same four keys without a note number,
                    // all required.
                    CreateField(1, "FormID", "Form ID", 1, true, "taExtenderFormExtraWindowNoteDeleteAll");
                    CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderFormExtraWindowNoteDeleteAll");
                    CreateField(3, "RecordID2", "Record ID 2", 1, true, "taExtenderFormExtraWindowNoteDeleteAll");
                    CreateField(4, "WindowNumber", "Window Number", 1, true, "taExtenderFormExtraWindowNoteDeleteAll");
                }

                //taExtenderFormLineAddUpdate
                if (PostGP2010)
                {
                    // Form line add/update takes the form keys and line item at 1 to 4, two rows
                    // of five column values at 5 to 14, then UpdateIfExists at 15.
                    CreateField(1, "FormID", "Form ID", 1, true, "taExtenderFormLineAddUpdate");
                    CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderFormLineAddUpdate");
                    CreateField(3, "RecordID2", "Record ID 2", 1, false, "taExtenderFormLineAddUpdate");
                    CreateField(4, "LineItem", "Line Item", 1, false, "taExtenderFormLineAddUpdate");
                    CreateField(5, "Field_Value_Row_1_Column_1", "Field Value Row 1 Column 1", 1, false, "taExtenderFormLineAddUpdate");
                    CreateField(6, "Field_Value_Row_1_Column_2", "Field Value Row 1 Column 2", 1, false, "taExtenderFormLineAddUpdate");
                    CreateField(7, "Field_Value_Row_1_Column_3", "Field Value Row 1 Column 3", 1, false, "taExtenderFormLineAddUpdate");
                    CreateField(8, "Field_Value_Row_1_Column_4", "Field Value Row 1 Column 4", 1, false, "taExtenderFormLineAddUpdate");
                    CreateField(9, "Field_Value_Row_1_Column_5", "Field Value Row 1 Column 5", 1, false, "taExtenderFormLineAddUpdate");
                    CreateField(10, "Field_Value_Row_2_Column_1", "Field Value Row 2 Column 1", 1, false, "taExtenderFormLineAddUpdate");
                    CreateField(11, "Field_Value_Row_2_Column_2", "Field Value Row 2 Column 2", 1, false, "taExtenderFormLineAddUpdate");
                    CreateField(12, "Field_Value_Row_2_Column_3", "Field Value Row 2 Column 3", 1, false, "taExtenderFormLineAddUpdate");
                    CreateField(13, "Field_Value_Row_2_Column_4", "Field Value Row 2 Column 4", 1, false, "taExtenderFormLineAddUpdate");
                    CreateField(14, "Field_Value_Row_2_Column_5", "Field Value Row 2 Column 5", 1, false, "taExtenderFormLineAddUpdate");
                    CreateField(15, "UpdateIfExists", "Update if exists", 99, false, "taExtenderFormLineAddUpdate");
                }
                //taExtenderFormSetValue
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderFormSetValue");
                // Form set value takes the form keys, then window, column and field numbers, all
                // three required, and the optional value at 7.
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderFormSetValue");
                CreateField(3, "RecordID2", "Record ID 2", 1, false, "taExtenderFormSetValue");
                CreateField(4, "WindowNumber", "Window Number", 1, true, "taExtenderFormSetValue");
                CreateField(5, "ColumnNumber", "Column Number", 1, true, "taExtenderFormSetValue");
                CreateField(6, "FieldNumber", "Field Number", 1, true, "taExtenderFormSetValue");
                CreateField(7, "FieldValue", "Field Value", 1, false, "taExtenderFormSetValue");

                //taExtenderFormDelete
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderFormDelete");
                // Form delete needs only the form id and record id; the second record id is
                // optional.
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderFormDelete");
                CreateField(3, "RecordID2", "Record ID 2", 1, false, "taExtenderFormDelete");
                
                //taExtenderFormDeleteLine
                if (PostGP2010)
                {
                    // Form delete line adds a required line item at 4 to the three form keys.
                    CreateField(1, "FormID", "Form ID", 1, true, "taExtenderFormDeleteLine");
                    CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderFormDeleteLine");
                    CreateField(3, "RecordID2", "Record ID 2", 1, false, "taExtenderFormDeleteLine");
                    CreateField(4, "LineItem", "Line Item", 1, true, "taExtenderFormDeleteLine");
                }
                
                //taExtenderWindowAddUpdate
                CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderWindowAddUpdate");
                // Window steps key on WindowID plus up to five keys, of which only Key1 is
                // required; window add/update then takes fifteen optional values at 7 to 21.
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderWindowAddUpdate");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderWindowAddUpdate");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderWindowAddUpdate");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderWindowAddUpdate");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderWindowAddUpdate");
                CreateField(7, "FieldValue1", "Field Value 1", 1, false, "taExtenderWindowAddUpdate");
                CreateField(8, "FieldValue2", "Field Value 2", 1, false, "taExtenderWindowAddUpdate");
                CreateField(9, "FieldValue3", "Field Value 3", 1, false, "taExtenderWindowAddUpdate");
                CreateField(10, "FieldValue4", "Field Value 4", 1, false, "taExtenderWindowAddUpdate");
                CreateField(11, "FieldValue5", "Field Value 5", 1, false, "taExtenderWindowAddUpdate");
                CreateField(12, "FieldValue6", "Field Value 6", 1, false, "taExtenderWindowAddUpdate");
                CreateField(13, "FieldValue7", "Field Value 7", 1, false, "taExtenderWindowAddUpdate");
                CreateField(14, "FieldValue8", "Field Value 8", 1, false, "taExtenderWindowAddUpdate");
                CreateField(15, "FieldValue9", "Field Value 9", 1, false, "taExtenderWindowAddUpdate");
                CreateField(16, "FieldValue10", "Field Value 10", 1, false, "taExtenderWindowAddUpdate");
                CreateField(17, "FieldValue11", "Field Value 11", 1, false, "taExtenderWindowAddUpdate");
                CreateField(18, "FieldValue12", "Field Value 12", 1, false, "taExtenderWindowAddUpdate");
                CreateField(19, "FieldValue13", "Field Value 13", 1, false, "taExtenderWindowAddUpdate");
                CreateField(20, "FieldValue14", "Field Value 14", 1, false, "taExtenderWindowAddUpdate");
                CreateField(21, "FieldValue15", "Field Value 15", 1, false, "taExtenderWindowAddUpdate");
                if (PostGP2010)
                    CreateField(22, "UpdateIfExists", "Update if exists", 99, false, "taExtenderWindowAddUpdate");

                //taExtenderWindowLineAddUpdate
                if (PostGP2010)
                {
                    // Window line add/update takes WindowID and five keys at 1 to 6, line item at
                    // 7, two rows of five column values at 8 to 17 and UpdateIfExists at 18.
                    CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderWindowLineAddUpdate");
                    CreateField(2, "Key1", " Key 1", 1, true, "taExtenderWindowLineAddUpdate");
                    CreateField(3, "Key2", " Key 2", 1, false, "taExtenderWindowLineAddUpdate");
                    CreateField(4, "Key3", " Key 3", 1, false, "taExtenderWindowLineAddUpdate");
                    CreateField(5, "Key4", " Key 4", 1, false, "taExtenderWindowLineAddUpdate");
                    CreateField(6, "Key5", " Key 5", 1, false, "taExtenderWindowLineAddUpdate");
                    CreateField(7, "LineItem", "Line Item", 1, false, "taExtenderWindowLineAddUpdate");
                    CreateField(8, "Field_Value_Row_1_Column_1", "Field Value Row 1 Column 1", 1, false, "taExtenderWindowLineAddUpdate");
                    CreateField(9, "Field_Value_Row_1_Column_2", "Field Value Row 1 Column 2", 1, false, "taExtenderWindowLineAddUpdate");
                    CreateField(10, "Field_Value_Row_1_Column_3", "Field Value Row 1 Column 3", 1, false, "taExtenderWindowLineAddUpdate");
                    CreateField(11, "Field_Value_Row_1_Column_4", "Field Value Row 1 Column 4", 1, false, "taExtenderWindowLineAddUpdate");
                    CreateField(12, "Field_Value_Row_1_Column_5", "Field Value Row 1 Column 5", 1, false, "taExtenderWindowLineAddUpdate");
                    CreateField(13, "Field_Value_Row_2_Column_1", "Field Value Row 2 Column 1", 1, false, "taExtenderWindowLineAddUpdate");
                    CreateField(14, "Field_Value_Row_2_Column_2", "Field Value Row 2 Column 2", 1, false, "taExtenderWindowLineAddUpdate");
                    CreateField(15, "Field_Value_Row_2_Column_3", "Field Value Row 2 Column 3", 1, false, "taExtenderWindowLineAddUpdate");
                    CreateField(16, "Field_Value_Row_2_Column_4", "Field Value Row 2 Column 4", 1, false, "taExtenderWindowLineAddUpdate");
                    CreateField(17, "Field_Value_Row_2_Column_5", "Field Value Row 2 Column 5", 1, false, "taExtenderWindowLineAddUpdate");
                    CreateField(18, "UpdateIfExists", "Update if exists", 99, false, "taExtenderWindowLineAddUpdate");
                }
                //taExtenderWindowSetValue
                CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderWindowSetValue");
                // Window set value takes the six window keys, then a required field number at 7
                // and the value at 8.
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderWindowSetValue");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderWindowSetValue");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderWindowSetValue");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderWindowSetValue");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderWindowSetValue");
                CreateField(7, "FieldNumber", "Field Number", 1, true, "taExtenderWindowSetValue");
                CreateField(8, "FieldValue", "Field Value", 1, false, "taExtenderWindowSetValue");

                //taExtenderWindowDelete
                CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderWindowDelete");
                // Window delete needs only WindowID and the five keys.
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderWindowDelete");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderWindowDelete");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderWindowDelete");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderWindowDelete");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderWindowDelete");

                //taExtenderWindowDeleteLine
                if (PostGP2010)
                {
                    // Window delete line adds an optional line item at 7 to the six window keys.
                    CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderWindowDeleteLine");
                    CreateField(2, "Key1", " Key 1", 1, true, "taExtenderWindowDeleteLine");
                    CreateField(3, "Key2", " Key 2", 1, false, "taExtenderWindowDeleteLine");
                    CreateField(4, "Key3", " Key 3", 1, false, "taExtenderWindowDeleteLine");
                    CreateField(5, "Key4", " Key 4", 1, false, "taExtenderWindowDeleteLine");
                    CreateField(6, "Key5", " Key 5", 1, false, "taExtenderWindowDeleteLine");
                    CreateField(7, "LineItem", "Line Item", 1, false, "taExtenderWindowDeleteLine");
                }
                    //taExtenderDetailFormAddUpdate
                    CreateField(1, "FormID", "Form ID", 1, true, "taExtenderDetailFormAddUpdate");
                    // The detail node fields below are written for every version in this block.
                    // From GP 2013 the detail nodes were removed and not recreated, so GetNode
                    // returns null for these ids; CreateField passes that null on and swallows any
                    // exception it causes.
                    CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderDetailFormAddUpdate");
                    CreateField(3, "RecordID2", "Record ID 2", 1, false, "taExtenderDetailFormAddUpdate");
                    CreateField(4, "RecordDesc", "Record Desc", 1, false, "taExtenderDetailFormAddUpdate");
                    CreateField(5, "Field_Value_Col_1_Row_1", "Field  Value  Col 1 Row 1", 1, false, "taExtenderDetailFormAddUpdate");
                    CreateField(6, "Field_Value_Col_1_Row_2", "Field  Value  Col 1 Row 2", 1, false, "taExtenderDetailFormAddUpdate");
                    CreateField(7, "Field_Value_Col_1_Row_3", "Field  Value  Col 1 Row 3", 1, false, "taExtenderDetailFormAddUpdate");
                    CreateField(8, "Field_Value_Col_1_Row_4", "Field  Value  Col 1 Row 4", 1, false, "taExtenderDetailFormAddUpdate");
                    CreateField(9, "Field_Value_Col_1_Row_5", "Field  Value  Col 1 Row 5", 1, false, "taExtenderDetailFormAddUpdate");
                    CreateField(10, "Field_Value_Col_1_Row_6", "Field  Value  Col 1 Row 6", 1, false, "taExtenderDetailFormAddUpdate");
                    CreateField(11, "Field_Value_Col_2_Row_1", "Field  Value  Col 2 Row 1", 1, false, "taExtenderDetailFormAddUpdate");
                    CreateField(12, "Field_Value_Col_2_Row_2", "Field  Value  Col 2 Row 2", 1, false, "taExtenderDetailFormAddUpdate");
                    CreateField(13, "Field_Value_Col_2_Row_3", "Field  Value  Col 2 Row 3", 1, false, "taExtenderDetailFormAddUpdate");
                    CreateField(14, "Field_Value_Col_2_Row_4", "Field  Value  Col 2 Row 4", 1, false, "taExtenderDetailFormAddUpdate");
                    CreateField(15, "Field_Value_Col_2_Row_5", "Field  Value  Col 2 Row 5", 1, false, "taExtenderDetailFormAddUpdate");
                    CreateField(16, "Field_Value_Col_2_Row_6", "Field  Value  Col 2 Row 6", 1, false, "taExtenderDetailFormAddUpdate");

                    //taExtenderDetailFormLineAddUpdate
                    CreateField(1, "FormID", "Form ID", 1, true, "taExtenderDetailFormLineAddUpdate");
                    // Detail form line add/update takes form keys and line item at 1 to 4, then
                    // twelve optional values at 5 to 16.
                    CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderDetailFormLineAddUpdate");
                    CreateField(3, "RecordID2", "Record ID 2", 1, false, "taExtenderDetailFormLineAddUpdate");
                    CreateField(4, "LineItem", "Line Item", 1, false, "taExtenderDetailFormLineAddUpdate");
                    CreateField(5, "Field_Value_1", "Field  Value  1", 1, false, "taExtenderDetailFormLineAddUpdate");
                    CreateField(6, "Field_Value_2", "Field  Value  2", 1, false, "taExtenderDetailFormLineAddUpdate");
                    CreateField(7, "Field_Value_3", "Field  Value  3", 1, false, "taExtenderDetailFormLineAddUpdate");
                    CreateField(8, "Field_Value_4", "Field  Value  4", 1, false, "taExtenderDetailFormLineAddUpdate");
                    CreateField(9, "Field_Value_5", "Field  Value  5", 1, false, "taExtenderDetailFormLineAddUpdate");
                    CreateField(10, "Field_Value_6", "Field  Value  6", 1, false, "taExtenderDetailFormLineAddUpdate");
                    CreateField(11, "Field_Value_7", "Field  Value  7", 1, false, "taExtenderDetailFormLineAddUpdate");
                    CreateField(12, "Field_Value_8", "Field  Value  8", 1, false, "taExtenderDetailFormLineAddUpdate");
                    CreateField(13, "Field_Value_9", "Field  Value  9", 1, false, "taExtenderDetailFormLineAddUpdate");
                    CreateField(14, "Field_Value_10", "Field  Value  10", 1, false, "taExtenderDetailFormLineAddUpdate");
                    CreateField(15, "Field_Value_11", "Field  Value  11", 1, false, "taExtenderDetailFormLineAddUpdate");
                    CreateField(16, "Field_Value_12", "Field  Value  12", 1, false, "taExtenderDetailFormLineAddUpdate");

                    //taExtenderDetailFormExtraWindowAddUpdate
                    CreateField(1, "FormID", "Form ID", 1, true, "taExtenderDetailFormExtraWindowAddUpdate");
                    // Detail form extra window add/update takes form keys and window number at 1
                    // to 4, then up to fifteen optional values.
                    CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(3, "RecordID2", "Record ID 2", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(4, "WindowNumber", "Window Number", 1, true, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(5, "Field_Value_1", "Field  Value  1", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(6, "Field_Value_2", "Field  Value  2", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(7, "Field_Value_3", "Field  Value  3", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(8, "Field_Value_4", "Field  Value  4", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(9, "Field_Value_5", "Field  Value  5", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(10, "Field_Value_6", "Field  Value  6", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(11, "Field_Value_7", "Field  Value  7", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(12, "Field_Value_8", "Field  Value  8", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(13, "Field_Value_9", "Field  Value  9", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(14, "Field_Value_10", "Field  Value  10", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(15, "Field_Value_11", "Field  Value  11", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(16, "Field_Value_12", "Field  Value  12", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(17, "Field_Value_13", "Field  Value  13", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(18, "Field_Value_14", "Field  Value  14", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                    CreateField(19, "Field_Value_15", "Field  Value  15", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");

                //taExtenderDetailFormExtraWindowNoteAdd
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderDetailFormExtraWindowNoteAdd");
                // Detail form extra window note add takes the four form keys and the note text at
                // 5, with no note type or update flag.
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderDetailFormExtraWindowNoteAdd");
                CreateField(3, "RecordID2", "Record ID 2", 1, false, "taExtenderDetailFormExtraWindowNoteAdd");
                CreateField(4, "WindowNumber", "Window Number", 1, true, "taExtenderDetailFormExtraWindowNoteAdd");
                CreateField(5, "Note", "Note", 1, false, "taExtenderDetailFormExtraWindowNoteAdd");

                //taExtenderDetailFormSetValue
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderDetailFormSetValue");
                // Detail form set value takes form keys, an optional line item, then required
                // window, column and field numbers before the value at 8.
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderDetailFormSetValue");
                CreateField(3, "RecordID2", "Record ID 2", 1, false, "taExtenderDetailFormSetValue");
                CreateField(4, "LineItem", "Line Item", 1, false, "taExtenderDetailFormSetValue");
                CreateField(5, "WindowNumber", "Window Number", 1, true, "taExtenderDetailFormSetValue");
                CreateField(6, "ColumnNumber", "Column Number", 1, true, "taExtenderDetailFormSetValue");
                CreateField(7, "FieldNumber", "Field Number", 1, true, "taExtenderDetailFormSetValue");
                CreateField(8, "FieldValue", "Field Value", 1, false, "taExtenderDetailFormSetValue");

                //taExtenderDetailFormDelete
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderDetailFormDelete");
                // Detail form delete needs form id and record id, with the second record id
                // optional.
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderDetailFormDelete");
                CreateField(3, "RecordID2", "Record ID 2", 1, false, "taExtenderDetailFormDelete");

                //taExtenderDetailFormDeleteLine
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderDetailFormDeleteLine");
                // Detail form delete line adds a required line item at 4.
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderDetailFormDeleteLine");
                CreateField(3, "RecordID2", "Record ID 2", 1, false, "taExtenderDetailFormDeleteLine");
                CreateField(4, "LineItem", "Line Item", 1, true, "taExtenderDetailFormDeleteLine");

                //taExtenderDetailWindowAddUpdate
                CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderDetailWindowAddUpdate");
                // Detail window add/update takes the six window keys, line item at 7 and twelve
                // optional values at 8 to 19.
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderDetailWindowAddUpdate");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(7, "LineItem", "Line Item", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(8, "FieldValue1", "Field Value 1", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(9, "FieldValue2", "Field Value 2", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(10, "FieldValue3", "Field Value 3", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(11, "FieldValue4", "Field Value 4", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(12, "FieldValue5", "Field Value 5", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(13, "FieldValue6", "Field Value 6", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(14, "FieldValue7", "Field Value 7", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(15, "FieldValue8", "Field Value 8", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(16, "FieldValue9", "Field Value 9", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(17, "FieldValue10", "Field Value 10", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(18, "FieldValue11", "Field Value 11", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(19, "FieldValue12", "Field Value 12", 1, false, "taExtenderDetailWindowAddUpdate");

                //taExtenderDetailWindowSetValue
                CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderDetailWindowSetValue");
                // Detail window set value takes the six window keys, line item at 7, a required
                // field number at 8 and the value at 9.
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderDetailWindowSetValue");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderDetailWindowSetValue");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderDetailWindowSetValue");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderDetailWindowSetValue");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderDetailWindowSetValue");
                CreateField(7, "LineItem", "Line Item", 1, false, "taExtenderDetailWindowSetValue");
                CreateField(8, "FieldNumber", "Field Number", 1, true, "taExtenderDetailWindowSetValue");
                CreateField(9, "FieldValue", "Field Value", 1, false, "taExtenderDetailWindowSetValue");

                //taExtenderDetailWindowDelete
                CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderDetailWindowDelete");
                // Detail window delete takes only the six window keys.
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderDetailWindowDelete");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderDetailWindowDelete");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderDetailWindowDelete");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderDetailWindowDelete");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderDetailWindowDelete");

                //taExtenderDetailWindowDeleteLine
                CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderDetailWindowDeleteLine");
                // Detail window delete line adds an optional line item at 7.
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderDetailWindowDeleteLine");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderDetailWindowDeleteLine");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderDetailWindowDeleteLine");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderDetailWindowDeleteLine");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderDetailWindowDeleteLine");
                CreateField(7, "LineItem", "Line Item", 1, false, "taExtenderDetailWindowDeleteLine");

                //taExtenderNoteAdd
                if (PostGP2010)
                {
                    // From GP 2013 note add starts with WindowID and adds note type at 8, a note
                    // number under the technical name NoteID at 9 and UpdateIfExists at 10 with
                    // TRUE and FALSE items. Before GP 2013 parameter 1 is NoteID instead. Keys 1
                    // to 5 and the note at 2 to 7 are shared by both.
                    CreateField(1, "WindowID", "Window ID", 6, true, "taExtenderNoteAdd");
                    CreateField(8, "NoteType", "Note Type", 1, false, "taExtenderNoteAdd");
                    CreateField(9, "NoteID", "Note Number", 4, false, "taExtenderNoteAdd");
                    CreateField(10, "UpdateIfExists", "Update If Exists", 99, false, "taExtenderNoteAdd");
                    CreateFieldListItem(GetFieldByNodeAndName(GetNodeByName("taExtenderNoteAdd"), "UpdateIfExists"), "TRUE", "1", true);
                    CreateFieldListItem(GetFieldByNodeAndName(GetNodeByName("taExtenderNoteAdd"), "UpdateIfExists"), "FALSE", "0", false);
                }
                else
                    CreateField(1, "NoteID", "Note ID", 1, true, "taExtenderNoteAdd");
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderNoteAdd");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderNoteAdd");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderNoteAdd");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderNoteAdd");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderNoteAdd");
                CreateField(7, "Note", "Note", 1, false, "taExtenderNoteAdd");

                //taExtenderNoteDelete
                if (PostGP2010)
                    CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderNoteDelete");
                else
                    CreateField(1, "NoteID", "Note ID", 1, true, "taExtenderNoteDelete");
                // Note delete keys on WindowID from GP 2013 and on NoteID before it, followed by
                // five keys and an optional note number at 7.
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderNoteDelete");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderNoteDelete");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderNoteDelete");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderNoteDelete");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderNoteDelete");
                CreateField(7, "NoteNumber", "Note Number", 1, false, "taExtenderNoteDelete");

                //taExtenderNoteDeleteAll
                if (PostGP2010)
                    CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderNoteDeleteAll");
                else
                    CreateField(1, "NoteID", "Note ID", 1, true, "taExtenderNoteDeleteAll");
                // Note delete all has the same leading parameter choice and five keys, without a
                // note number.
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderNoteDeleteAll");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderNoteDeleteAll");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderNoteDeleteAll");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderNoteDeleteAll");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderNoteDeleteAll");

            }
            // Extender Enterprise block, reached on GP 10 and on GP 2010 without the second key.
            // Its steps take no RecordID2 parameter, so numbers after RecordID are one lower than
            // in the Microsoft block; form add/update, for example, has RecordDesc at 3, column 1
            // rows 1 to 12 at 4 to 15 and column 2 rows 1 to 12 at 16 to 27. Calls are not grouped
            // by node, but each carries its own number and node id, so numbering does not come
            // from call order.
            if (_type == ExtenderType.ExtenderEnterprise)
            {
                //taExtenderFormAddUpdate
                CreateField(25, "Field_Value_Col_2_Row_10", "Field  Value  Col 2 Row 10", 1, false, "taExtenderFormAddUpdate");
                CreateField(26, "Field_Value_Col_2_Row_11", "Field  Value  Col 2 Row 11", 1, false, "taExtenderFormAddUpdate");

                //taExtenderFormExtraWindowNoteAdd
                CreateField(4, "Note", "Note", 1, false, "taExtenderFormExtraWindowNoteAdd");

                //taExtenderFormSetValue
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderFormSetValue");

                //taExtenderWindowAddUpdate
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderWindowAddUpdate");
                CreateField(7, "FieldValue1", "Field Value 1", 1, false, "taExtenderWindowAddUpdate");
                CreateField(8, "FieldValue2", "Field Value 2", 1, false, "taExtenderWindowAddUpdate");
                CreateField(10, "FieldValue4", "Field Value 4", 1, false, "taExtenderWindowAddUpdate");
                CreateField(11, "FieldValue5", "Field Value 5", 1, false, "taExtenderWindowAddUpdate");
                CreateField(12, "FieldValue6", "Field Value 6", 1, false, "taExtenderWindowAddUpdate");
                CreateField(13, "FieldValue7", "Field Value 7", 1, false, "taExtenderWindowAddUpdate");
                CreateField(14, "FieldValue8", "Field Value 8", 1, false, "taExtenderWindowAddUpdate");
                CreateField(15, "FieldValue9", "Field Value 9", 1, false, "taExtenderWindowAddUpdate");
                CreateField(16, "FieldValue10", "Field Value 10", 1, false, "taExtenderWindowAddUpdate");
                CreateField(17, "FieldValue11", "Field Value 11", 1, false, "taExtenderWindowAddUpdate");
                CreateField(18, "FieldValue12", "Field Value 12", 1, false, "taExtenderWindowAddUpdate");
                CreateField(19, "FieldValue13", "Field Value 13", 1, false, "taExtenderWindowAddUpdate");
                CreateField(20, "FieldValue14", "Field Value 14", 1, false, "taExtenderWindowAddUpdate");
                CreateField(21, "FieldValue15", "Field Value 15", 1, false, "taExtenderWindowAddUpdate");

                //taExtenderWindowDelete
                CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderWindowDelete");
                // Window delete in this flavour takes WindowID and the five keys, as in the
                // Microsoft block.
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderWindowDelete");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderWindowDelete");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderWindowDelete");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderWindowDelete");
                CreateField(9, "FieldValue3", "Field Value 3", 1, false, "taExtenderWindowAddUpdate");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderWindowDelete");


                //taExtenderWindowSetValue
                CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderWindowSetValue");
                // Window set value here matches the Microsoft layout: six window keys, required
                // field number at 7, value at 8.
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderWindowSetValue");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderWindowSetValue");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderWindowSetValue");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderWindowSetValue");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderWindowSetValue");
                CreateField(7, "FieldNumber", "Field Number", 1, true, "taExtenderWindowSetValue");
                CreateField(8, "FieldValue", "Field Value", 1, false, "taExtenderWindowSetValue");


                //taExtenderDetailFormAddUpdate
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderDetailFormAddUpdate");
                // Detail form add/update without a second record id: RecordDesc at 3, column 1
                // rows 1 to 6 at 4 to 9 and column 2 rows 1 to 6 at 10 to 15.
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderDetailFormAddUpdate");
                CreateField(3, "RecordDesc", "Record Desc", 1, false, "taExtenderDetailFormAddUpdate");
                CreateField(4, "Field_Value_Col_1_Row_1", "Field  Value  Col 1 Row 1", 1, false, "taExtenderDetailFormAddUpdate");
                CreateField(5, "Field_Value_Col_1_Row_2", "Field  Value  Col 1 Row 2", 1, false, "taExtenderDetailFormAddUpdate");
                CreateField(6, "Field_Value_Col_1_Row_3", "Field  Value  Col 1 Row 3", 1, false, "taExtenderDetailFormAddUpdate");
                CreateField(7, "Field_Value_Col_1_Row_4", "Field  Value  Col 1 Row 4", 1, false, "taExtenderDetailFormAddUpdate");
                CreateField(8, "Field_Value_Col_1_Row_5", "Field  Value  Col 1 Row 5", 1, false, "taExtenderDetailFormAddUpdate");
                CreateField(9, "Field_Value_Col_1_Row_6", "Field  Value  Col 1 Row 6", 1, false, "taExtenderDetailFormAddUpdate");
                CreateField(10, "Field_Value_Col_2_Row_1", "Field  Value  Col 2 Row 1", 1, false, "taExtenderDetailFormAddUpdate");
                CreateField(11, "Field_Value_Col_2_Row_2", "Field  Value  Col 2 Row 2", 1, false, "taExtenderDetailFormAddUpdate");
                CreateField(12, "Field_Value_Col_2_Row_3", "Field  Value  Col 2 Row 3", 1, false, "taExtenderDetailFormAddUpdate");
                CreateField(13, "Field_Value_Col_2_Row_4", "Field  Value  Col 2 Row 4", 1, false, "taExtenderDetailFormAddUpdate");
                CreateField(14, "Field_Value_Col_2_Row_5", "Field  Value  Col 2 Row 5", 1, false, "taExtenderDetailFormAddUpdate");
                CreateField(15, "Field_Value_Col_2_Row_6", "Field  Value  Col 2 Row 6", 1, false, "taExtenderDetailFormAddUpdate");

                //taExtenderDetailFormLineAddUpdate
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderDetailFormLineAddUpdate");
                // Detail form line add/update here has the line item at 3 and twelve values at 4
                // to 15.
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderDetailFormLineAddUpdate");
                CreateField(3, "LineItem", "Line Item", 1, false, "taExtenderDetailFormLineAddUpdate");
                CreateField(4, "Field_Value_1", "Field  Value  1", 1, false, "taExtenderDetailFormLineAddUpdate");
                CreateField(5, "Field_Value_2", "Field  Value  2", 1, false, "taExtenderDetailFormLineAddUpdate");
                CreateField(6, "Field_Value_3", "Field  Value  3", 1, false, "taExtenderDetailFormLineAddUpdate");
                CreateField(7, "Field_Value_4", "Field  Value  4", 1, false, "taExtenderDetailFormLineAddUpdate");
                CreateField(8, "Field_Value_5", "Field  Value  5", 1, false, "taExtenderDetailFormLineAddUpdate");
                CreateField(9, "Field_Value_6", "Field  Value  6", 1, false, "taExtenderDetailFormLineAddUpdate");
                CreateField(10, "Field_Value_7", "Field  Value  7", 1, false, "taExtenderDetailFormLineAddUpdate");
                CreateField(11, "Field_Value_8", "Field  Value  8", 1, false, "taExtenderDetailFormLineAddUpdate");
                CreateField(12, "Field_Value_9", "Field  Value  9", 1, false, "taExtenderDetailFormLineAddUpdate");
                CreateField(13, "Field_Value_10", "Field  Value  10", 1, false, "taExtenderDetailFormLineAddUpdate");
                CreateField(14, "Field_Value_11", "Field  Value  11", 1, false, "taExtenderDetailFormLineAddUpdate");
                CreateField(15, "Field_Value_12", "Field  Value  12", 1, false, "taExtenderDetailFormLineAddUpdate");

                //taExtenderDetailFormExtraWindowAddUpdate
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderDetailFormExtraWindowAddUpdate");
                // Detail form extra window add/update here has the window number at 3 and fifteen
                // values at 4 to 18.
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderDetailFormExtraWindowAddUpdate");
                CreateField(3, "WindowNumber", "Window Number", 1, true, "taExtenderDetailFormExtraWindowAddUpdate");
                CreateField(4, "Field_Value_1", "Field  Value  1", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                CreateField(5, "Field_Value_2", "Field  Value  2", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                CreateField(6, "Field_Value_3", "Field  Value  3", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                CreateField(7, "Field_Value_4", "Field  Value  4", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                CreateField(8, "Field_Value_5", "Field  Value  5", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                CreateField(9, "Field_Value_6", "Field  Value  6", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                CreateField(10, "Field_Value_7", "Field  Value  7", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                CreateField(11, "Field_Value_8", "Field  Value  8", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                CreateField(12, "Field_Value_9", "Field  Value  9", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                CreateField(13, "Field_Value_10", "Field  Value  10", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                CreateField(14, "Field_Value_11", "Field  Value  11", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                CreateField(15, "Field_Value_12", "Field  Value  12", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                CreateField(16, "Field_Value_13", "Field  Value  13", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                CreateField(17, "Field_Value_14", "Field  Value  14", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");
                CreateField(18, "Field_Value_15", "Field  Value  15", 1, false, "taExtenderDetailFormExtraWindowAddUpdate");

                //taExtenderDetailFormExtraWindowNoteAdd
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderDetailFormExtraWindowNoteAdd");
                // Detail form extra window note add takes form id, record id, window number and
                // the note text at 4.
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderDetailFormExtraWindowNoteAdd");
                CreateField(3, "WindowNumber", "Window Number", 1, true, "taExtenderDetailFormExtraWindowNoteAdd");
                CreateField(4, "Note", "Note", 1, false, "taExtenderDetailFormExtraWindowNoteAdd");

                //taExtenderDetailFormSetValue
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderDetailFormSetValue");
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderDetailFormSetValue");
                // In this flavour the line item is required for detail form set value, unlike the
                // Microsoft block where it is optional, and every later parameter shifts down by
                // one.
                CreateField(3, "LineItem", "Line Item", 1, true, "taExtenderDetailFormSetValue");
                CreateField(4, "WindowNumber", "Window Number", 1, true, "taExtenderDetailFormSetValue");
                CreateField(5, "ColumnNumber", "Column Number", 1, true, "taExtenderDetailFormSetValue");
                CreateField(6, "FieldNumber", "Field Number", 1, true, "taExtenderDetailFormSetValue");
                CreateField(7, "FieldValue", "Field Value", 1, false, "taExtenderDetailFormSetValue");

                //taExtenderDetailFormDelete
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderDetailFormDelete");
                // Detail form delete here needs just form id and record id.
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderDetailFormDelete");

                //taExtenderDetailFormDeleteLine
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderDetailFormDeleteLine");
                // Detail form delete line here has the required line item at 3.
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderDetailFormDeleteLine");
                CreateField(3, "LineItem", "Line Item", 1, true, "taExtenderDetailFormDeleteLine");

                //taExtenderDetailWindowAddUpdate
                CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderDetailWindowAddUpdate");
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderDetailWindowAddUpdate");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderDetailWindowAddUpdate");
                // The line item is required here for detail window add/update, where the Microsoft
                // block leaves it optional; values then run from 8 to 19.
                CreateField(7, "LineItem", "Line Item", 1, true, "taExtenderDetailWindowAddUpdate");
                CreateField(8, "FieldValue1", "Field Value 1", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(9, "FieldValue2", "Field Value 2", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(10, "FieldValue3", "Field Value 3", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(11, "FieldValue4", "Field Value 4", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(12, "FieldValue5", "Field Value 5", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(13, "FieldValue6", "Field Value 6", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(14, "FieldValue7", "Field Value 7", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(15, "FieldValue8", "Field Value 8", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(16, "FieldValue9", "Field Value 9", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(17, "FieldValue10", "Field Value 10", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(18, "FieldValue11", "Field Value 11", 1, false, "taExtenderDetailWindowAddUpdate");
                CreateField(19, "FieldValue12", "Field Value 12", 1, false, "taExtenderDetailWindowAddUpdate");

                //taExtenderDetailWindowSetValue
                CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderDetailWindowSetValue");
                // Detail window set value here also requires the line item at 7, followed by field
                // number and value.
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderDetailWindowSetValue");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderDetailWindowSetValue");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderDetailWindowSetValue");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderDetailWindowSetValue");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderDetailWindowSetValue");
                CreateField(7, "LineItem", "Line Item", 1, true, "taExtenderDetailWindowSetValue");
                CreateField(8, "FieldNumber", "Field Number", 1, true, "taExtenderDetailWindowSetValue");
                CreateField(9, "FieldValue", "Field Value", 1, false, "taExtenderDetailWindowSetValue");

                //taExtenderDetailWindowDelete
                CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderDetailWindowDelete");
                // Detail window delete takes only the six window keys in both flavours.
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderDetailWindowDelete");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderDetailWindowDelete");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderDetailWindowDelete");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderDetailWindowDelete");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderDetailWindowDelete");

                //taExtenderDetailWindowDeleteLine
                CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderDetailWindowDeleteLine");
                // Detail window delete line keeps the line item optional at 7.
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderDetailWindowDeleteLine");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderDetailWindowDeleteLine");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderDetailWindowDeleteLine");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderDetailWindowDeleteLine");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderDetailWindowDeleteLine");
                CreateField(7, "LineItem", "Line Item", 1, false, "taExtenderDetailWindowDeleteLine");
                // The remaining Enterprise parameters for form set value follow: record id 2,
                // window number 3, column number 4, field number 5 and value 6, after the FormID
                // written earlier.
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderFormSetValue");
                CreateField(3, "WindowNumber", "Window Number", 1, true, "taExtenderFormSetValue");
                CreateField(4, "ColumnNumber", "Column Number", 1, true, "taExtenderFormSetValue");
                CreateField(5, "FieldNumber", "Field Number", 1, true, "taExtenderFormSetValue");
                CreateField(6, "FieldValue", "Field Value", 1, false, "taExtenderFormSetValue");
                // Window add/update keys WindowID and Key1 to Key4 at 1 to 5 complete the Key5 and
                // value parameters written above.
                CreateField(1, "WindowID", "Window ID", 1, true, "taExtenderWindowAddUpdate");
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderWindowAddUpdate");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderWindowAddUpdate");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderWindowAddUpdate");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderWindowAddUpdate");
                CreateField(27, "Field_Value_Col_2_Row_12", "Field  Value  Col 2 Row 12", 1, false, "taExtenderFormAddUpdate");
                // Form delete in this flavour takes only form id and record id.
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderFormDelete");
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderFormDelete");
                // Form extra window add/update here has the window number at 3 and fifteen values
                // at 4 to 18.
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderFormExtraWindowAddUpdate");
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderFormExtraWindowAddUpdate");
                CreateField(3, "WindowNumber", "Window Number", 1, true, "taExtenderFormExtraWindowAddUpdate");
                CreateField(4, "Field_Value_1", "Field  Value  1", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(5, "Field_Value_2", "Field  Value  2", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(6, "Field_Value_3", "Field  Value  3", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(7, "Field_Value_4", "Field  Value  4", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(8, "Field_Value_5", "Field  Value  5", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(9, "Field_Value_6", "Field  Value  6", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(10, "Field_Value_7", "Field  Value  7", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(11, "Field_Value_8", "Field  Value  8", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(12, "Field_Value_9", "Field  Value  9", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(13, "Field_Value_10", "Field  Value  10", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(14, "Field_Value_11", "Field  Value  11", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(15, "Field_Value_12", "Field  Value  12", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(16, "Field_Value_13", "Field  Value  13", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(17, "Field_Value_14", "Field  Value  14", 1, false, "taExtenderFormExtraWindowAddUpdate");
                CreateField(18, "Field_Value_15", "Field  Value  15", 1, false, "taExtenderFormExtraWindowAddUpdate");
                // Form extra window note add takes form id, record id and window number here, with
                // the note text already written at 4.
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderFormExtraWindowNoteAdd");
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderFormExtraWindowNoteAdd");
                CreateField(3, "WindowNumber", "Window Number", 1, true, "taExtenderFormExtraWindowNoteAdd");
                // Form add/update leading parameters; here RecordDesc is required, while the
                // Microsoft block leaves it optional.
                CreateField(1, "FormID", "Form ID", 1, true, "taExtenderFormAddUpdate");
                CreateField(2, "RecordID", "Record ID", 1, true, "taExtenderFormAddUpdate");
                CreateField(3, "RecordDesc", "Record Desc", 1, true, "taExtenderFormAddUpdate");
                CreateField(4, "Field_Value_Col_1_Row_1", "Field  Value  Col 1 Row 1", 1, false, "taExtenderFormAddUpdate");
                CreateField(5, "Field_Value_Col_1_Row_2", "Field  Value  Col 1 Row 2", 1, false, "taExtenderFormAddUpdate");
                CreateField(6, "Field_Value_Col_1_Row_3", "Field  Value  Col 1 Row 3", 1, false, "taExtenderFormAddUpdate");
                CreateField(7, "Field_Value_Col_1_Row_4", "Field  Value  Col 1 Row 4", 1, false, "taExtenderFormAddUpdate");
                CreateField(8, "Field_Value_Col_1_Row_5", "Field  Value  Col 1 Row 5", 1, false, "taExtenderFormAddUpdate");
                CreateField(9, "Field_Value_Col_1_Row_6", "Field  Value  Col 1 Row 6", 1, false, "taExtenderFormAddUpdate");
                CreateField(10, "Field_Value_Col_1_Row_7", "Field  Value  Col 1 Row 7", 1, false, "taExtenderFormAddUpdate");
                CreateField(11, "Field_Value_Col_1_Row_8", "Field  Value  Col 1 Row 8", 1, false, "taExtenderFormAddUpdate");
                CreateField(12, "Field_Value_Col_1_Row_9", "Field  Value  Col 1 Row 9", 1, false, "taExtenderFormAddUpdate");
                CreateField(13, "Field_Value_Col_1_Row_10", "Field  Value  Col 1 Row 10", 1, false, "taExtenderFormAddUpdate");
                CreateField(14, "Field_Value_Col_1_Row_11", "Field  Value  Col 1 Row 11", 1, false, "taExtenderFormAddUpdate");
                CreateField(15, "Field_Value_Col_1_Row_12", "Field  Value  Col 1 Row 12", 1, false, "taExtenderFormAddUpdate");
                CreateField(16, "Field_Value_Col_2_Row_1", "Field  Value  Col 2 Row 1", 1, false, "taExtenderFormAddUpdate");
                CreateField(17, "Field_Value_Col_2_Row_2", "Field  Value  Col 2 Row 2", 1, false, "taExtenderFormAddUpdate");
                CreateField(18, "Field_Value_Col_2_Row_3", "Field  Value  Col 2 Row 3", 1, false, "taExtenderFormAddUpdate");
                CreateField(19, "Field_Value_Col_2_Row_4", "Field  Value  Col 2 Row 4", 1, false, "taExtenderFormAddUpdate");
                CreateField(20, "Field_Value_Col_2_Row_5", "Field  Value  Col 2 Row 5", 1, false, "taExtenderFormAddUpdate");
                CreateField(21, "Field_Value_Col_2_Row_6", "Field  Value  Col 2 Row 6", 1, false, "taExtenderFormAddUpdate");
                CreateField(22, "Field_Value_Col_2_Row_7", "Field  Value  Col 2 Row 7", 1, false, "taExtenderFormAddUpdate");
                CreateField(23, "Field_Value_Col_2_Row_8", "Field  Value  Col 2 Row 8", 1, false, "taExtenderFormAddUpdate");
                CreateField(24, "Field_Value_Col_2_Row_9", "Field  Value  Col 2 Row 9", 1, false, "taExtenderFormAddUpdate");
                // Note steps in this flavour always key on NoteID at parameter 1, as the Microsoft
                // block does before GP 2013.
                CreateField(1, "NoteID", "Note ID", 1, true, "taExtenderNoteAdd");
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderNoteAdd");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderNoteAdd");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderNoteAdd");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderNoteAdd");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderNoteAdd");
                CreateField(7, "Note", "Note", 1, false, "taExtenderNoteAdd");
                // Note delete keeps the optional note number at 7, matching the Microsoft layout.
                CreateField(1, "NoteID", "Note ID", 1, true, "taExtenderNoteDelete");
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderNoteDelete");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderNoteDelete");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderNoteDelete");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderNoteDelete");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderNoteDelete");
                CreateField(7, "NoteNumber", "Note Number", 1, false, "taExtenderNoteDelete");
                // Note delete all takes NoteID and the five keys.
                CreateField(1, "NoteID", "Note ID", 1, true, "taExtenderNoteDeleteAll");
                CreateField(2, "Key1", " Key 1", 1, true, "taExtenderNoteDeleteAll");
                CreateField(3, "Key2", " Key 2", 1, false, "taExtenderNoteDeleteAll");
                CreateField(4, "Key3", " Key 3", 1, false, "taExtenderNoteDeleteAll");
                CreateField(5, "Key4", " Key 4", 1, false, "taExtenderNoteDeleteAll");
                CreateField(6, "Key5", " Key 5", 1, false, "taExtenderNoteDeleteAll");

            }
            // Single commit for every field written by both blocks.
            _session.Transaction.Commit();
        }

        /// <summary>
        /// Upsert of one parameter: finds the node by id in _nodes, asks Field.GetById for an
        /// existing field of that node with this technical name, then sets every property and
        /// updates or inserts. The catch-all means one failing parameter never stops the rest of
        /// AddFields.
        /// </summary>
        private static void CreateField(int fieldNumber, string technicalName, string displayname, int fieldType, bool required, string nodeId)
        {
            try
            {
                bool update = false;
                var node = GetNode(nodeId);
                Field field = Field.GetById(node, technicalName);
                if (field == null)
                    field = new Field();
                else
                    update = true;
                field.DisplayName = displayname;
                // The int is cast straight to Field.FieldTypes; C# enum casts are unchecked, so a
                // number with no named member still casts without error.
                field.FieldType = (Field.FieldTypes)fieldType;
                field.Node = node;
                field.ParameterNumber = fieldNumber;
                field.Required = required;
                field.TechnicalName = technicalName;
                if (update)
                    _session.Update(field);
                else
                    _session.Insert(field);
                _fields.Insert(0, field);
            }
            catch
            { }
        }

        /// <summary>
        /// Finds an item on the field by description. A new item is built from all four arguments
        /// and inserted, while an existing one is passed to Update exactly as found, so value and
        /// isDefault only take effect when the item is first created.
        /// </summary>
        private static void CreateFieldListItem(Field field, string description, string value, bool isDefault)
        {
            try
            {
                bool update = false;
                // A null field makes GetListInField throw when it reads the field's item list; the
                // catch below absorbs that and nothing is written.
                var item = GetListInField(field, description);
                if (item == null)
                    item = new FieldListItem(field, description, value, isDefault);
                else
                    update = true;
                if (update)
                    _session.Update(item);
                else
                    _session.Insert(item);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Installs SQL objects from string resources. Each resource key is filtered by name and GP
        /// version, mapped to an object name by stripping version and database suffixes, and run
        /// against every company database, or against the Dynamics database for keys containing
        /// Dynamics. Keys starting with Extender or taExtender are dropped and recreated,
        /// StripTimeFromDate likewise as a function, taErrorCode refreshes rows in the Dynamics
        /// taErrorCode table, and every name except taErrorCode is then granted to DYNGRP.
        /// </summary>
        public static void CreateExtenderNodes()
        {
            try
            {
                //The custom procedures added to the company databases are stored as resources.
                Assembly _assembly = Assembly.GetExecutingAssembly();

                ResourceManager resourceManager = new ResourceManager("lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Properties.Resources", _assembly);
                // With createIfNotExists and tryParents both true the lookup falls back to the
                // neutral resources, so keys are found even when no set exists for the current
                // culture.
                ResourceSet resourceSet = resourceManager.GetResourceSet(CultureInfo.CurrentCulture, true, true);
                IDictionaryEnumerator enumerator = resourceSet.GetEnumerator();
                // The company list is fetched once. Every matching resource runs once per row of
                // its first table, including Dynamics scripts, which therefore run against the
                // same Dynamics database once per company.
                DataSet ds = GPQueryHelper.GetCompanies();
                while (enumerator.MoveNext())
                {
                    // Case-sensitive substring tests on the key: a key containing any of these
                    // four markers is processed and every other resource is ignored.
                    if (enumerator.Key.ToString().Contains("Extender") || enumerator.Key.ToString().Contains("E1") || enumerator.Key.ToString().Contains("taErrorCode") || enumerator.Key.ToString().Contains("StripTimeFromDate"))
                    {
                        //this is a clunky way to toggle ME vs E2. (E1 vs E2)
                         //This will not execute for Dynamics proc's. Dynamics procs and taErrorCode will run everytime the Add on in run.
                        if (!enumerator.Key.ToString().Contains("Dynamics"))
                        {
                            // Version filter for keys without "Dynamics", taErrorCode and
                            // StripTimeFromDate included. From GP 2013 only keys containing GP2013
                            // pass. Before it, GP2013 keys are skipped, the Microsoft flavour
                            // takes only keys containing GP2010 and Extender Enterprise only keys
                            // without GP2010; on GP 2010 with the Microsoft flavour, X_GP2010
                            // passes and X does not.
                            if (PostGP2010)
                            {
                                if (!enumerator.Key.ToString().Contains("GP2013"))
                                    continue;
                            }
                            else if (enumerator.Key.ToString().Contains("GP2013") || _type == ExtenderType.MicrosoftExtender && !enumerator.Key.ToString().Contains("GP2010") || _type == ExtenderType.ExtenderEnterprise && enumerator.Key.ToString().Contains("GP2010"))
                                continue;
                        }
                        //this will execute against all companies in the database that are not in the Dynamics Database.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            string key;
                            string company;
                            // Dynamics keys carry their own version test: a key with _GP2013 runs
                            // only from GP 2013 on and one without it only before. The comparison
                            // uses enum order, so it depends on GpVersions members being declared
                            // oldest first.
                            if (enumerator.Key.ToString().Contains("Dynamics"))
                            {
                                if ((enumerator.Key.ToString().Contains("_GP2013") && _currentVersion < MsGpConnector.GpVersions.GP2013)
                                    || (!enumerator.Key.ToString().Contains("_GP2013") && _currentVersion >= MsGpConnector.GpVersions.GP2013))
                                    continue;
                                // Both suffixes are stripped to get the object name, e.g.
                                // X_Dynamics_GP2013 becomes X, and the target is the Dynamics
                                // database.
                                key = enumerator.Key.ToString().Replace("_Dynamics", "");
                                key = key.Replace("_GP2013", "");
                                company = MsGpConnector.Instance.DynamicsDbName;
                            }
                            else
                            {
                                // Company keys lose _GP2010 or _GP2013, e.g. X_GP2013 becomes X,
                                // and run in the database named by the row's INTERID.
                                key = enumerator.Key.ToString().Replace("_GP2010", "").Replace("_GP2013", "");
                                company = dr["INTERID"].ToString();
                            }
                            // The connection string is retargeted by a case-sensitive text
                            // replace: "initial catalog=" followed by the Dynamics database name
                            // becomes "initial catalog=" followed by the target. When that exact
                            // text is absent the string is unchanged and the script runs in the
                            // original database. The helper is disposed after each company.
                            using (DataHelper helper = new DataHelper(MsGpConnector.Instance.ConnectionString.Replace(string.Format("initial catalog={0}", MsGpConnector.Instance.DynamicsDbName), string.Format("initial catalog={0}", company))))
                            {
                                if (enumerator.Value is string)
                                {
                                    // Only keys starting with Extender or taExtender go through
                                    // drop-and-create here; StripTimeFromDate and taErrorCode fall
                                    // through to the checks below.
                                    if (key.StartsWith("Extender") || key.StartsWith("taExtender"))
                                    {
                                        // Keys with these three prefixes are treated as scalar
                                        // functions, sysobjects type FN, and all other Extender
                                        // keys as procedures. A new object must carry a name that
                                        // lands it in the matching branch, or the drop will not
                                        // find the old copy before the create runs.
                                        if (key.StartsWith("ExtenderDoes") || key.StartsWith("ExtenderIs") || key.StartsWith("ExtenderGetCurrent"))//temporary fix until I can figure out how to store this stuff better. 
                                            helper.Execute = string.Format("if exists (select * from dbo.sysobjects where id = Object_id(N'{0}') and type = 'FN') DROP FUNCTION {0}", key.Replace("'", "''"));
                                        else
                                            helper.Execute = string.Format("if exists (select NAME from dbo.sysobjects where id = object_id(N'{0}') and OBJECTPROPERTY(id, N'IsProcedure') = 1) DROP PROCEDURE {0}", key.Replace("'", "''"));
                                        // Drop and create share one try: a failure in either is
                                        // written to the event log with the object name and the
                                        // loop moves on to the next company.
                                        try
                                        {
                                            helper.ExecuteNonQuery();
                                            // The resource text is the create statement itself,
                                            // executed as stored.
                                            helper.Execute = enumerator.Value.ToString();
                                            helper.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            EventLogHelper.Entry("Stored Procedure: " + key + " could not be created." + Environment.NewLine + ex.Message, EventLogEntryType.Error);
                                        }
                                    }


                                }
                                if (enumerator.Value is string)
                                {
                                    // Dropped as a function and recreated without a local try, so
                                    // a failure here leaves the whole resource loop for the outer
                                    // catch, which logs it and skips the remaining resources and
                                    // the USE statement.
                                    if (key.Trim() == "StripTimeFromDate")
                                    {
                                        helper.Execute = string.Format("if exists (select * from dbo.sysobjects where id = Object_id(N'{0}') and type = 'FN') DROP FUNCTION {0}", key.Replace("'", "''"));
                                        helper.ExecuteNonQuery();
                                        helper.Execute = enumerator.Value.ToString();
                                        helper.ExecuteNonQuery();
                                    }
                                }
                                if (enumerator.Value is string)
                                {
                                    if (key.Trim() == "taErrorCode")
                                    {
                                        // Runs on the shared connector connection rather than
                                        // helper, naming the Dynamics database inside the
                                        // statement. It first deletes error codes 25001 to 25195,
                                        // then runs the resource script with every DYNAMICS in it
                                        // replaced by the actual Dynamics database name; being
                                        // inside the company loop, it repeats once per company.
                                        MsGpConnector.Instance.Connection.Execute = string.Format("DELETE FROM [{0}].[dbo].[taErrorCode] where ErrorCode between 25001 and 25195", MsGpConnector.Instance.DynamicsDbName);
                                        MsGpConnector.Instance.Connection.ExecuteNonQuery();
                                        MsGpConnector.Instance.Connection.Execute = enumerator.Value.ToString().Replace("DYNAMICS", MsGpConnector.Instance.DynamicsDbName);
                                        MsGpConnector.Instance.Connection.ExecuteNonQuery();
                                    }

                                }
                                // A grant is attempted for every key reaching this point except
                                // taErrorCode, including keys whose create failed or that were not
                                // created in this branch; a failing grant is silently ignored.
                                if (key != "taErrorCode")
                                {
                                    try
                                    {
                                        GrantSql(helper, key);
                                    }
                                    catch { }
                                }
                            }
                        }

                    }
                }

                // After the loop the shared connection is switched to the current company database
                // with USE; this is reached only when the loop finished without an exception.
                MsGpConnector.Instance.Connection.Execute = "Use " + MsGpConnector.Instance.InterCompanyId;
                MsGpConnector.Instance.Connection.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // An exception escaping the loop is logged once, and execution continues to the GP
                // 2013 cleanup below.
                EventLogHelper.Entry(ex.Message, EventLogEntryType.Error);
            }
            // Reads GpVersion from the connector again rather than _currentVersion. From GP 2013
            // it drops the four detail window procedures from the database in the unmodified
            // connection string, each drop in its own try so one failure does not stop the others.
            if(MsGpConnector.Instance.GpVersion >= MsGpConnector.GpVersions.GP2013)
            {
                //These procs came out of the integration so they don't exist on prem. This won't execute for older versions of GP.
                using (DataHelper helper = new DataHelper(MsGpConnector.Instance.ConnectionString))
                {
                    // xtype P limits the drop to procedures; an object with this name of any other
                    // kind is left in place.
                    helper.Execute = @"if exists (select * from sysobjects where name = 'taExtenderDetailWindowAddUpdate' and xtype='P')
                                        drop procedure taExtenderDetailWindowAddUpdate";
                    try
                    {
                        helper.ExecuteNonQuery();
                    }
                    catch { }
                    helper.Execute = @"if exists (select * from sysobjects where name = 'taExtenderDetailWindowDelete' and xtype='P')
                                        drop procedure taExtenderDetailWindowDelete";
                    try
                    {
                        helper.ExecuteNonQuery();
                    }
                    catch { }
                    helper.Execute = @"if exists (select * from sysobjects where name = 'taExtenderDetailWindowDeleteLine' and xtype='P')
                                        drop procedure taExtenderDetailWindowDeleteLine";
                    try
                    {
                        helper.ExecuteNonQuery();
                    }
                    catch { }
                    helper.Execute = @"if exists (select * from sysobjects where name = 'taExtenderDetailWindowSetValue' and xtype='P')
                                        drop procedure taExtenderDetailWindowSetValue";
                    try
                    {
                        helper.ExecuteNonQuery();
                    }
                    catch { }
                }
            }
                
        }

        /// <summary>
        /// Grants EXECUTE on dbo.proc to the DYNGRP role through the caller's helper, so it applies
        /// in whatever database that helper targets. Closing brackets are doubled for the bracketed
        /// identifier, e.g. a]b becomes [dbo].[a]]b], and a null name becomes empty.
        /// </summary>
        public static void GrantSql(DataHelper helper, string proc)
        {
            helper.Execute = string.Format("Grant execute on [dbo].[{0}] to DYNGRP", (proc ?? string.Empty).Replace("]", "]]"));
            helper.ExecuteNonQuery();
        }

        /// <summary>
        /// Get Node by number from list
        /// </summary>
        /// <param name="nodeNumber"></param>
        /// <returns></returns>
        public static Node GetNodeByNumber(int nodeNumber)
        {
            // Returns the first node in _nodes with this number, or null. Nodes created for GP
            // 2013 and later all carry number 0, so a lookup for 0 returns whichever of them comes
            // first in the list.
            Node node = null;
            foreach (Node nd in _nodes)
            {
                if (nodeNumber == nd.NodeNumber)
                {
                    node = nd;
                    break;
                }
            }
            return node;
        }
        /// <summary>
        /// Same search as GetNode, by Id with the first match returned, but public; null when the
        /// node is not in _nodes.
        /// </summary>
        public static Node GetNodeByName(string technicalName)
        {
            Node node = null;
            foreach (Node nd in _nodes)
            {
                if (technicalName == nd.Id)
                {
                    node = nd;
                    break;
                }
            }
            return node;
        }
        /// <summary>
        /// Matches on Description, the text such as TRUE or FALSE, not on the stored value; it
        /// reads the field's item list directly, so a null field throws.
        /// </summary>
        private static FieldListItem GetListInField(Field field, string listDescription)
        {
            foreach (FieldListItem itm in field.FieldListItem)
            {
                if (itm.Description == listDescription)
                    return itm;
            }
            return null;
        }

        /// <summary>
        /// Scans _fields for a matching technical name and node, comparing nodes with ==. Returns
        /// null when nothing matches.
        /// </summary>
        private static Field GetFieldByNodeAndName(Node node, string fieldName)
        {
            Field field = null;
            foreach (Field f in _fields)
            {
                if (f.TechnicalName == fieldName && f.Node == node)
                {
                    field = f;
                    break;
                }
            }
            return field;

        }
        #endregion
    }
}
