/*
 * Holds one column of a text file schema: its name, type, optional width and position.
 * SchemaHelper writes each line as a "Col" key followed by the sequence number, with a value made
 * of the name, the type and, when set, the width.
 */
using lanleRa.PelroTec.Engine;
using System;

namespace lanleRa.PelroTec.Connectors.Generic
{
    public class SchemaLine : EntityBase
    {
        #region Enums

        /// <summary>
        /// The enum names are written into schema.ini as written, as the type part of each ColN
        /// entry.
        /// </summary>
        public enum TextFileDataType
        {
            Bit,
            Byte,
            Char,
            Currency,
            Date,
            Float,
            Integer,
            LongChar,
            Short,
            Single,
        }

        #endregion Enums

        #region Fields

        private string _columnName;
        private TextFileDataType _dataType;
        private int _dataTypeWidth;
        private Guid _id;
        private SchemaHeader _schemaHeader;
        private int _sequenceNumber;

        #endregion Fields

        #region Properties

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }
        public TextFileDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }
        /// <summary>
        /// Zero means no Width part is written for the column.
        /// </summary>
        public int DataTypeWidth
        {
            get { return _dataTypeWidth; }
            set { _dataTypeWidth = value; }
        }
        /// <summary>
        /// Sets both the order of the columns and the number in the ColN key, so two lines with the
        /// same number write the same key.
        /// </summary>
        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set { _sequenceNumber = value; }
        }
        public SchemaHeader SchemaHeader
        {
            get { return _schemaHeader; }
            set { _schemaHeader = value; }
        }

        #endregion Properties

        #region Constructors

        public SchemaLine()
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// New lines default to an unnamed Char column with width 0 and sequence 0. Id is left
        /// unset.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _columnName = string.Empty;
            _dataType = TextFileDataType.Char;
            _dataTypeWidth = 0;
            _sequenceNumber = 0;
        }

        public override bool CheckRequired()
        {
            return true;
        }

        #endregion Public Methods
    }
}
