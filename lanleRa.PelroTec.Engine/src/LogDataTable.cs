/*
 * Keeps a snapshot of a DataTable as ADO.NET DataSet XML, together with its kind, name, sequence,
 * map line, tenant and owning master log. The table and its XML string are kept in step in both
 * directions: setting TableData writes the XML, and setting TableDataString rebuilds the table.
 * Only the string is a data member, so serialized copies carry the XML, and the table is rebuilt
 * through that setter when the contract is read back.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Stores a datatable for logging purposes keeping a history of all data but additional
    /// information for identifying it's usage.
    /// </summary>
    [DataContract]
    public class LogDataTable : EntityBase
    {
        private Guid _id;
        /// <summary>
        /// Held alongside _tblDataString; each of the two property setters refreshes the other
        /// field.
        /// </summary>
        private DataTable _tblData;
        private String _tblDataString;
        private LogDataTableType _tblType;
        private String _tblName;
        private Int32 _sequence;
        private String _mapLine;
        private LogMaster _logMaster;
        private String _tenantName;

        /// <summary>
        /// Unique identifier for this document
        /// </summary>
        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The data within this particular DataTable
        /// </summary>
        public virtual DataTable TableData
        {
            // Returns the cached table, which is null whenever the XML string is empty or failed
            // to parse.
            get 
            {
                DataTable tbl = _tblData;
                if (tbl == null)
                    tbl = null;
                return tbl;
            }
            set 
            { 
                // GetXml needs an owning DataSet, so a standalone table is first added to a new
                // one; value must not be null, since value.DataSet is read before any check.
                if (value.DataSet == null)
                {
                    DataSet dt = new DataSet();
                    dt.Tables.Add(value);
                }
                _tblData = value;
                // If the table already belonged to a DataSet, the XML covers that whole DataSet,
                // including any other tables in it.
                _tblDataString = value.DataSet.GetXml();
            }
        }

        /// <summary>
        /// XML data representation of the log table you pass in.
        /// </summary>
        [DataMember]
        public virtual String TableDataString
        {
            get
            {
                // A null string, for example after TableDataString is set to null, reads back as
                // empty.
                return (_tblDataString == null) ? String.Empty : _tblDataString;
            }
            set
            {
                _tblDataString = value;
                // Only the exact empty string clears the table here; null falls through to the
                // parse below.
                if (_tblDataString == String.Empty)
                    _tblData = null;
                else
                {
                    try
                    {
                        StringReader reader = new StringReader(_tblDataString);
                        DataSet ds = new DataSet();
                        // InferSchema rebuilds the column structure from the XML itself, so column
                        // types may differ from those of the table first stored.
                        ds.ReadXml(reader, System.Data.XmlReadMode.InferSchema);
                        // Only the first table is kept; XML with no tables throws here and ends in
                        // the catch, as does a null string passed to the StringReader constructor.
                        _tblData = ds.Tables[0];
                    }
                    catch
                    {
                        // Any parse failure leaves the string stored but the table null, so
                        // TableData then returns null while CheckRequired still passes.
                        _tblData = null;
                    }
                }
            }
        }

        /// <summary>
        /// Determines what kind of log table this is from LogDataTableType values
        /// </summary>
        [DataMember]
        public virtual LogDataTableType TableType
        {
            get { return _tblType; }
            set { _tblType = value; }
        }

        /// <summary>
        /// Name of this particular log table.
        /// </summary>
        [DataMember]
        public virtual String TableName
        {
            get { return _tblName; }
            set { _tblName = value; }
        }

        /// <summary>
        /// Sequence of this particular table, for use with Source/Export, which may
        /// surround the map in questions.
        /// </summary>
        [DataMember]
        public virtual Int32 Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        /// <summary>
        /// The map line [map id|map name] that this log data table belongs to.
        /// </summary>
        [DataMember]
        public virtual String MapLine
        {
            get { return _mapLine; }
            set { _mapLine = value; }
        }

        /// <summary>
        /// The LogMaster (be it audit or event) that this table is related to.
        /// </summary>
        [DataMember]
        public virtual LogMaster LogMaster
        {
            get { return _logMaster; }
            set { _logMaster = value; }
        }

        /// <summary>
        /// The tenant to which this table belongs
        /// </summary>
        [DataMember]
        public virtual String TenantName
        {
            get { return _tenantName; }
            set { _tenantName = value; }
        }

        /// <summary>
        /// Handles everything for the derived classes in addition to the LogTableData class
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _tblDataString = String.Empty;
            _tblName = String.Empty;
            _mapLine = String.Empty;
            // Sequence defaults to 99 after setup until a caller sets it.
            _sequence = 99;
            _tenantName = String.Empty;
        }

        /// <summary>
        /// Checks to see if the table data is set
        /// </summary>
        /// <returns>True if all properly set false otherwise</returns>
        public override bool CheckRequired()
        {
            // Validity rests on the XML string alone; setting TableData also satisfies it, because
            // its setter writes the string.
            if (String.IsNullOrEmpty(_tblDataString))
                return false;

            return true;
        }
    }
}
