/*
 * Registers one field definition under a connector node and saves it. Each overload finds the
 * node, reuses the field with the same technical name or creates a new one, copies the given
 * values onto it and saves it in its own transaction. A new field is attached to the node only
 * once saved. Saved fields are added to the shared _fields list and the shared _session is used
 * for persistence; a failed save is written to the event log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public static partial class MSGPInstall
    {
        /// <summary>
        /// Finds the node by number; if that lookup returns null, nothing is saved and the method
        /// returns without a signal.
        /// </summary>
        static void CreateField(int fieldNumber, string technicalName, string displayname, int fieldType, bool required, int nodeNumber)
        {
            try
            {
                var exists = false;
                var node = GetNodeByNumber(nodeNumber);
                if (node == null) { return; }
                var field = GetFieldnNode(node, technicalName);
                // A new field starts with an empty FieldListItem list and is attached to the
                // node's Fields collection once saved; an existing match is reused and later
                // updated rather than inserted.
                if (field == null)
                {
                    field = new Field()
                    {
                          FieldListItem = new List<FieldListItem>()
                    };
                }
                else
                {
                    exists = true;
                }
                // Every property is assigned on both paths, so calling again with the same
                // technical name overwrites the stored values.
                field.DisplayName = displayname;
                field.FieldType = (Field.FieldTypes)fieldType;
                field.Node = node;
                field.ParameterNumber = fieldNumber;
                field.Required = required;
                field.TechnicalName = technicalName;

               // The transaction opens only after the in-memory changes, and each branch commits
               // its own save.
               _session.BeginTransaction();
                if (exists)
                {
                    _session.Update(field);
                    _session.Transaction.Commit();
                }
                else
                {
                    _session.Insert(field);
                    _session.Transaction.Commit();
                }
                if (!exists)
                    { node.Fields.Add(field); }
                // The Contains check keeps _fields free of duplicates when the same field is
                // registered twice.
                if (!_fields.Contains(field))
                    { _fields.Add(field); }
            }
            catch(Exception ex)
            {
                // Any exception is written to the event log after rollback, and the field is not
                // attached to its node, so later steps do not take it for a saved one.
                _session.Transaction.Rollback();
                EventLogHelper.Entry(string.Format("Could not create/update field {0} of node {1}", technicalName, nodeNumber) +
                                     Environment.NewLine + ex.Message, EventLogEntryType.Error);
            } 
        }

        /// <summary>
        /// Same flow, but finds the node by id and creates new fields without initialising
        /// FieldListItem.
        /// </summary>
        static void CreateField(int fieldNumber, string technicalName, string displayname, int fieldType, bool required, string nodeId)
        {
            try
            {
                var exists = false;
                var node = GetNodeById(nodeId);
                if (node == null) { return; }
                var field = GetFieldnNode(node, technicalName);
                if (field == null)
                {
                    field = new Field();
                }
                else
                {
                    exists = true;
                }
                field.DisplayName = displayname;
                field.FieldType = (Field.FieldTypes)fieldType;
                field.Node = node;
                field.ParameterNumber = fieldNumber;
                field.Required = required;
                field.TechnicalName = technicalName;
              
                _session.BeginTransaction();
                if (exists)
                {
                    _session.Update(field);
                    _session.Transaction.Commit();
                }
                else
                {
                    _session.Insert(field);
                    _session.Transaction.Commit();
                }
                if (!exists)
                    { node.Fields.Add(field); }
                if (!_fields.Contains(field))
                    { _fields.Add(field); }
            }
            catch(Exception ex)
            {
                _session.Transaction.Rollback();
                EventLogHelper.Entry(string.Format("Could not create/update field {0} of node {1}", technicalName, nodeId) +
                                     Environment.NewLine + ex.Message, EventLogEntryType.Error);
            } 
        }

        static void CreateField(int fieldNumber, string technicalName, string displayname, Field.FieldTypes fieldType, bool required, string nodeId)
        {

           // Casts the enum to int and forwards to the id-based overload.
           CreateField(fieldNumber, technicalName, displayname, (int)fieldType, required, nodeId);
        }
    }
}
