/*
 * Describes one integration object, identified by a text Id, with a display name, a number and a
 * list of fields, plus lookups by Id and by number. New fields get consecutive parameter numbers
 * from GetNextParameterNumber through NewField. eConnectStoredProcedureExists reads the parameters
 * of the stored procedure named by the Id from the system or company database and checks how they
 * are named. It can also fill the field list from the input parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanleRa.PelroTec.Engine.Encryption;
using lanleRa.PelroTec.Engine;
using System.Data;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class Node : EntityBase
    {
        public Node()
        {
        }

        public Node(String Id, String displayname, Int32 nodenumber)
        {
            _id = Id;
            _displayname = displayname;
            _nodenumber = nodenumber;
        }

        private Guid _nodeIdentifier;
        private String _id;
        private String _displayname;
        private Int32 _nodenumber;
        private IList<NodeToNodeTypeAssociation> _nodeTypeAssociations = new List<NodeToNodeTypeAssociation>();
        private IList<Field> _fields = new List<Field>();
        private Boolean _dynamicsNode;
        private Boolean _companyNode;

        [DataMember]
        public virtual String Id { get => _id; set => _id = value; }
        [DataMember]
        public virtual String DisplayName { get => _displayname; set => _displayname = value; }
        [DataMember]
        public virtual Int32 NodeNumber { get => _nodenumber; set => _nodenumber = value; }
        public virtual IList<NodeToNodeTypeAssociation> NodeTypeAssociations { get => _nodeTypeAssociations; set => _nodeTypeAssociations = value; }
        [DataMember]
        public virtual IList<Field> Fields { get => _fields; set => _fields = value; }
        [DataMember]
        public virtual Boolean DynamicsNode { get => _dynamicsNode; set => _dynamicsNode = value; }
        [DataMember]
        public virtual bool CompanyNode { get => _companyNode; set => _companyNode = value; }

        public static Node GetById(String id)
        {
            return Get<Node>(id);
        }

        public static String GetDisplayName(string id)
        {
            return Get<Node>(id).DisplayName;
        }

        public static Node GetNodeByNumber(Int32 nodeNumber)
        {
            return GetFirstByQuery<Node>("from Node where NodeNumber = " + nodeNumber);
        }

        /// <summary>
        /// Returns the highest ParameterNumber among the fields plus one. With no fields it returns
        /// 1, and with numbers 2, 5 and 3 it returns 6.
        /// </summary>
        public virtual Int32 GetNextParameterNumber()
        {
            Int32 parameterNumber = 0;
            foreach (Field f in _fields)
            {
                if (parameterNumber < f.ParameterNumber)
                {
                    parameterNumber = f.ParameterNumber;
                }
            }
            parameterNumber++;

            return parameterNumber;
        }

        public virtual Field NewField()
        {
            // The field points back to this node but is not added to the field list; the caller
            // adds it.
            return new Field { ParameterNumber = GetNextParameterNumber(), Node = this };
        }

        public virtual bool eConnectStoredProcedureExists(NodeType.DatabaseOptions databaseOption, bool addFields)
        {
            DataSet dts = new DataSet();
            // In sysobjects and syscolumns, the columns of a procedure are its parameters. This
            // query lists the parameters of the procedure whose name equals the Id, in declaration
            // order, with quotes in the Id doubled.
            string query = $"select colorder,procedures.name,columns.name as Parameter from  [{MsGpConnector.Instance.DynamicsDbName}].[dbo].[sysobjects] procedures inner join [{MsGpConnector.Instance.DynamicsDbName}].[dbo].[syscolumns] columns on procedures.id = columns.id where procedures.[name] = '{_id?.Replace("'", "''")}' and procedures.xtype = 'P' order by procedures.name,colorder";

            if (databaseOption == NodeType.DatabaseOptions.Company)
            {
                // For the company option the database prefix is swapped, so the same query runs
                // against the DefaultInterCompanyId database.
                query = query.Replace("[" + MsGpConnector.Instance.DynamicsDbName + "].[dbo].", "[" + MsGpConnector.Instance.DefaultInterCompanyId + "].[dbo].");
            }

            MsGpConnector.Instance.Connection.Execute = query;
            dts = MsGpConnector.Instance.Connection.FillDataSet();

            // The join yields no rows when no procedure of that name exists or when it has no
            // parameters.
            if (dts.Tables[0].Rows.Count == 0)
            {
                return false;
            } 

            bool error = false;
            bool state = false;

            foreach (DataRow row in dts.Tables[0].Rows)
            {
                var param = row["Parameter"].ToString();
                if (param == "@oErrString")
                {
                    error = true;
                }
                else if (param == "@O_iErrorState")
                {
                    state = true;
                }
                else if (!param.StartsWith("@I_v", StringComparison.Ordinal))
                {
                    // Any parameter other than the two outputs that lacks the four-character @I_v
                    // prefix rejects the procedure. With addFields set, the whole field list is
                    // cleared, including fields present before the call.
                    if (addFields) { _fields.Clear(); }
                    return false;
                }
                else
                {
                    if (addFields)
                    {
                        // Each NewField sees the fields added in earlier passes, so a list that
                        // starts empty gets numbers 1, 2, 3 in procedure order. For example,
                        // @I_vAmount becomes technical and display name Amount.
                        Field f = NewField();
                        f.TechnicalName = param.Substring(4, (param.Length - 4));
                        f.DisplayName = param.Substring(4, (param.Length - 4));
                        _fields.Add(f);
                    }
                }
            }

            // Both output parameters, @oErrString and @O_iErrorState, must have been seen for the
            // procedure to pass.
            if ((!state) || (!error))
            {
                if (addFields) { _fields.Clear(); }
                return false;
            }

            return true;
        }

        public override bool CheckRequired()
        {
            // A null or empty value fails here. HandleDerivedSetup sets both values to empty, so
            // an unfilled node is rejected.
            if (String.IsNullOrEmpty(_id) || String.IsNullOrEmpty(_displayname))
            {
                return false;
            }

            return true;
        }

        public override void HandleDerivedSetup()
        {
            _displayname = String.Empty;
            _id = String.Empty;
            _nodenumber = 0;
        }
    }
}
