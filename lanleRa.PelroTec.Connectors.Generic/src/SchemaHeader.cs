/*
 * Describes the schema.ini section for one text file: the header flag, the format, the scan row
 * count, the character set and the ordered column lines. Its Id joins a map id and a file name
 * with three underscores, which is the same key TextFileDataSource uses to find a stored schema.
 * SchemaHelper turns these values into schema.ini keys, and DuplicateHeader builds a separate copy
 * from a serialized header.
 */
using System.Collections.Generic;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Generic
{
    public class SchemaHeader : EntityBase
    {
        #region Enums

        /// <summary>
        /// Written into schema.ini by its enum name as the CharacterSet value.
        /// </summary>
        public enum TextFileCharacterSet
        {
            OEM,
            ANSI
        }

        /// <summary>
        /// CsvDelimited and TabDelimited are written by name; PipeDelimited is written as
        /// Delimited(|) and is also the one format that TextFileDataSource parses without the
        /// driver.
        /// </summary>
        public enum TextFileFormat
        {
            CsvDelimited,
            TabDelimited,
            PipeDelimited
        }

        #endregion Enums

        #region Properties

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public bool ColNameHeader
        {
            get { return _colNameHeader; }
            set { _colNameHeader = value; }
        }
        public TextFileFormat Format
        {
            get { return _format; }
            set { _format = value; }
        }
        public int MaxScanRows
        {
            get { return _maxScanRows; }
            set { _maxScanRows = value; }
        }
        public TextFileCharacterSet CharacterSet
        {
            get { return _characterSet; }
            set { _characterSet = value; }
        }
        public IList<SchemaLine> Lines
        {
            get { return _lines; }
            set { _lines = value; }
        }

        #endregion Properties

        #region Private Fields

        private int _maxScanRows;
        private string _id;
        private TextFileFormat _format;
        private TextFileCharacterSet _characterSet;
        private IList<SchemaLine> _lines;
        private bool _colNameHeader;

        #endregion Private Fields

        #region Constructors

        public SchemaHeader() { }

        /// <summary>
        /// For example mapId "M1" and file "orders_csv" give Id "M1___orders_csv".
        /// </summary>
        public SchemaHeader(string mapId, string file)
        {
            _id = string.Format("{0}___{1}", mapId, file);
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Lines starts as an empty list so that sorting and adding lines never meet null. Format
        /// and CharacterSet are not set here, so they keep their first enum values, CsvDelimited
        /// and OEM.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _id = string.Empty;
            _colNameHeader = false;
            // MaxScanRows defaults to 5000 and is written unchanged into the schema.ini
            // MaxScanRows key.
            _maxScanRows = 5000;
            _lines = new List<SchemaLine>();
        }

        public override bool CheckRequired()
        {
            return true;
        }

        public static SchemaHeader DuplicateHeader(string serializedHeader)
        {
            var currentHeader = Deserialise<SchemaHeader>(serializedHeader);

            // Id, ColNameHeader, Format, MaxScanRows and CharacterSet are copied from the source.
            var newHeader = new SchemaHeader()
                                {
                                    Id = currentHeader.Id,
                                    ColNameHeader = currentHeader.ColNameHeader,
                                    Format = currentHeader.Format,
                                    MaxScanRows = currentHeader.MaxScanRows,
                                    CharacterSet = currentHeader.CharacterSet
                                };

            // Each line is rebuilt pointing back to the new header; line Ids are not copied, so
            // the new lines keep the default Guid.
            foreach (var line in currentHeader.Lines)
            {
                var newLine = new SchemaLine()
                                  {
                                      ColumnName = line.ColumnName,
                                      DataType = line.DataType,
                                      DataTypeWidth = line.DataTypeWidth,
                                      SchemaHeader = newHeader,
                                      SequenceNumber = line.SequenceNumber
                                  };

                newHeader.Lines.Add(newLine);
            }

            return newHeader;
        }

        #endregion Public Methods
    }
}
