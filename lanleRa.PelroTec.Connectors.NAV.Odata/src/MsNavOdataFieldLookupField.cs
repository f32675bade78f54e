/*
 * Holds one input to an OData field lookup: the lookup field's Name and FieldNo, the map column
 * that supplies its value, and a back reference to the owning MsNavOdataFieldLookup. The owner's
 * GetColumnValue sets ColumnBase and RowValue on these objects for each row. The remaining
 * properties are configuration, kept in the data contract and copied by CopyColumn.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    [Serializable]
    [DataContract]
    public class MsNavOdataFieldLookupField : EntityBase
    {
        /// <summary>
        /// The owner's GetColumnValue never reads FieldType. It picks a source from where
        /// DataSourceColumn resolves and falls back to the name itself as a constant.
        /// </summary>
        public enum FieldTypes
        {
            SourceColumn,
            LocalConstant
        }

        #region Constructors

        public MsNavOdataFieldLookupField()
        {
        }

        /// <summary>
        /// Sets the owner so the field points back at the column that holds it. CopyColumn uses
        /// this to attach each recreated field to the copy.
        /// </summary>
        public MsNavOdataFieldLookupField(MsNavOdataFieldLookup lookup)
        {
            MsNavOdataFieldLookup = lookup;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// FieldNo starts at -1, FieldType at SourceColumn and every text setting at an empty
        /// string; Id is left untouched.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _lookupFieldName = string.Empty;
            _fieldNo = -1;
            _fieldType = FieldTypes.SourceColumn;
            _dataSourceColumn = string.Empty;
            _dataSourceColumnType = string.Empty;
        }

        // EntityBase asks this of every entity; a lookup field has no required setting.
        public override bool CheckRequired()
        {
            return true;
        }

        #endregion Methods

        #region Properties

        #region Properties-DataMember

        [DataMember]
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public string Name
        {
            get { return _lookupFieldName; }
            set { _lookupFieldName = value; }
        }

        [DataMember]
        public int FieldNo
        {
            get { return _fieldNo; }
            set { _fieldNo = value; }
        }

        [DataMember]
        public FieldTypes FieldType
        {
            get { return _fieldType; }
            set { _fieldType = value; }
        }

        [DataMember]
        public string DataSourceColumn
        {
            get { return _dataSourceColumn; }
            set { _dataSourceColumn = value; }
        }

        [DataMember]
        public string DataSourceColumnType
        {
            get { return _dataSourceColumnType; }
            set { _dataSourceColumnType = value; }
        }

        /// <summary>
        /// Back reference to the owning column, serialized as a member like the rest of the
        /// configuration.
        /// </summary>
        [DataMember]
        public MsNavOdataFieldLookup MsNavOdataFieldLookup
        {
            get { return _msNavOdataFieldLookup; }
            set { _msNavOdataFieldLookup = value; }
        }

        /// <summary>
        /// The owner's GetColumnValue overwrites this on every call with the map column matching
        /// DataSourceColumn, or with null when none matches.
        /// </summary>
        [DataMember]
        public virtual ColumnBase ColumnBase
        {
            get { return _columnBase; }
            set { _columnBase = value; }
        }

        #endregion

        #region Properties-Ignored

        /// <summary>
        /// Without DataMember this stays out of the data contract. It holds the text worked out for
        /// the current row, or the DataSourceColumn name when evaluating a local column failed.
        /// </summary>
        public virtual object RowValue
        {
            get { return _rowValue; }
            set { _rowValue = value; }
        }


        #endregion

        #endregion Properties

        #region Variables

        private Guid _id;
        private string _lookupFieldName;
        private int _fieldNo;
        private FieldTypes _fieldType;
        private string _dataSourceColumn;
        private string _dataSourceColumnType;
        private MsNavOdataFieldLookup _msNavOdataFieldLookup;
        private ColumnBase _columnBase;
        private object _rowValue;

        #endregion Variables
    }
}
