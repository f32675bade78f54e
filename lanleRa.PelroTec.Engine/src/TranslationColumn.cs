/*
 * Maps a source value through a stored translation table while a map line is processed.
 * GetColumnValue first finds the source value, in one of two places. If the source is a data
 * source column, it reads the incoming data row. Otherwise it reads processingValues, the shared
 * list of values already produced for this line, evaluating an earlier-sequenced column first if
 * needed. GetValue then looks up the trimmed value in TranslationTableLine, and a null result
 * falls back according to TableOption. The final value is added to processingValues under this
 * column's Name so later columns can read it, and ValidateColumnOrder checks that the source
 * column comes no later than this one.
 */
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using NHibernate;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Translation Columns
    /// </summary>
    [Serializable]
    [DataContract]
    [Column("Translation", true, 9, "fa fa-exchange", "../../Engine/TranslationColumn")]
    public class TranslationColumn : ColumnBase
    {
        #region Attributes

        private string _translationTableName;
        private string _sourceColumn;
        private TranslationTableOption _tableOption;
        private string _defaultValue;

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the name of the TRANSLATION TABLE NAME.
        /// </summary>
        [DataMember]
        public virtual string TranslationTableName
        {
            get { return _translationTableName; }
            set { _translationTableName = value; }
        }

        /// <summary>
        /// Gets and sets the name of the SOURCE COLUMN.
        /// </summary>
        [DataMember]
        public virtual string SourceColumn
        {
            get { return _sourceColumn; }
            // The value must not be null. It is trimmed, so " Country " is stored as "Country" and
            // matches the column name on lookup.
            set { _sourceColumn = value.Trim(); }
        }

        /// <summary>
        /// Gets and sets the TABLE OPTION.
        /// </summary>
        [DataMember]
        public virtual TranslationTableOption TableOption
        {
            get { return _tableOption; }
            set { _tableOption = value; }
        }

        /// <summary>
        /// Gets and sets the DEFAULT VALUE.
        /// </summary>
        [DataMember]
        public virtual string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        /// <summary>
        /// Gets if it allows for groups to be setup
        /// </summary>
        public override bool AllowGroupBy
        {
            get { return false; }
        }

        /// <summary>
        /// Image index to use
        /// </summary>
        public override int ImageIndex
        {
            get { return 9; }
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Gets URL to use to get button interface
        /// </summary>
        /// <returns></returns>
        public override string GetColumnUrl()
        {
            // Appends this column's Id, so each translation column gets its own edit address.
            return "../../Engine/TranslationColumn/" + Id;
        }

        /// <summary>
        /// Gets image class to use for glyph
        /// </summary>
        /// <returns></returns>
        public override string GetColumnImageClass()
        {
            return "fa fa-exchange";
        }

        /// <summary>
        /// Creates a new copy of the data column
        /// </summary>
        /// <returns></returns>
        public override ColumnBase CopyColumn()
        {
            // Builds a separate instance that copies only Name and the four translation settings.
            // Id and Sequence are not carried over.
            var column = new TranslationColumn();

            column.Name = this.Name;
            column.TranslationTableName = this.TranslationTableName;
            column.SourceColumn = this.SourceColumn;
            column.TableOption = this.TableOption;
            column.DefaultValue = this.DefaultValue;

            return column;
        }

        /// <summary>
        /// Take care of getting the column value
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="parameterRow"></param>
        /// <param name="executer"></param>
        /// <returns></returns>
        public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
        {
            try
            {
                // The source column's kind decides where the raw value comes from: the data row
                // for a DataSourceColumn, otherwise the values already computed for this line.
                ColumnBase column = Map.FindColumnByName(SourceColumn);

                object result = null;

                if (column is DataSourceColumn)
                {
                    result = GetValue(parameterRow[SourceColumn].ToString());
                }
                else
                {
                    // Reuses a value that an earlier column already produced for this line, so
                    // that column is not evaluated twice.
                    if (processingValues.Any(t => t.Key == SourceColumn))
                    {
                        result = GetValue(processingValues.First(t => t.Key == SourceColumn).Value.ToString());
                    }
                    else
                    {
                        // Check if we need to process the ColumnSetting first
                        if (!parameter.MapLine.Parameters.Any(t => t.ColumnSetting != null && t.ColumnSetting.ColumnName == SourceColumn))
                        {
                            // The source column has not run yet for this line. It is evaluated
                            // here, but only when its Sequence is not after this column's. A later
                            // column is skipped and the fallback below applies.
                            column = Map.Columns.First(t => t.Name == SourceColumn);
                            if (column.Sequence <= Sequence)
                            {
                                // Var should already exist in the var collection
                                column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);

                                // The source column is expected to have added its value to
                                // processingValues. If it did not, result stays null.
                                if (processingValues.Any(t => t.Key == SourceColumn))
                                {
                                    result = GetValue(processingValues.First(t => t.Key == SourceColumn).Value.ToString());
                                }
                            }
                        }
                    }                    
                }

                // A null result means either that no source value was found or that the table has
                // no matching line, or a line whose ToValue is null. Both cases use the same
                // fallback.
                if (result == null)
                {
                    // Figure out what to return on no match
                    switch (TableOption)
                    {
                        case TranslationTableOption.BlankIfNoMatch:
                            result = string.Empty;
                            break;
                        // For example, "FR" with no matching line, this option and DefaultValue
                        // "Unknown" gives "Unknown".
                        case TranslationTableOption.DefaultDataIfNoMatch:
                            result = DefaultValue;
                            break;
                        case TranslationTableOption.ReturnSourceIfNoMatch:
                            // Returns the raw source value without translation, read from the data
                            // row for a data source column, otherwise from the computed values.
                            result = column is DataSourceColumn
                                ? parameterRow[SourceColumn].ToString()
                                : processingValues.Where(t => t.Key == SourceColumn).Select(t => t.Value != null ? t.Value.ToString() : null).FirstOrDefault();
                            break;
                        default:
                            // Any other option ends processing of the line with an exception. It
                            // is wrapped by the catch below.
                            throw new Exception("Stopped processing because no translation table match was found.");
                    }
                }

                // The first value stored under this Name is kept. A repeat evaluation returns its
                // new result but does not add a second entry.
                if (processingValues.All(t => t.Key != Name))
                {
                    processingValues.Add(new KeyValuePair<string, object>(Name, result));
                }

                return result;

            }
            catch (Exception ex)
            {
                // Every failure is rethrown with the parameter name and the row's source value when
                // the row has that column, so the message shows which input failed.
                throw new Exception(string.Format("Failed to get translation value for column {0} value {1} : {2}", parameter.Name, parameterRow.Table.Columns.Contains(SourceColumn) ? parameterRow[SourceColumn].ToString() : string.Empty, ex.Message));
            }            
        }

        /// <summary>
        /// Ensures the default value is set before import
        /// </summary>
        public override void ValidateImportColumn()
        {
            // An imported column may arrive with no default. An empty string keeps the
            // DefaultDataIfNoMatch option from returning null.
            if (_defaultValue == null)
            {
                _defaultValue = string.Empty;
            }
        }
        

        /// <summary>
        /// Validates if the sequence of ordering is in order.
        /// </summary>
        /// <returns></returns>
        public override string ValidateColumnOrder()
        {
            // Returns an empty string when the order is valid, otherwise a readable error message.
            ColumnBase column = Map.FindColumnByName(_sourceColumn);

            if (column == null)
            {
                return string.Format("The column linked to translation table '{0}' is missing.", this.Name);
            }

            // An equal Sequence passes, matching the rule in GetColumnValue. A source at 5 with
            // this column at 3 fails.
            if (column.Sequence > this.Sequence)
            {
                return string.Format("Value of field '{0}' is invalid as it is not set until after this translation column.", column.Name);
            }

            return string.Empty;
        }

        #endregion

        /// <summary>
        /// Creates a new instance of the <cref>TranslationColumn</cref>
        /// </summary>
        /// <param name="map"></param>
        public TranslationColumn(Map map)
            : base(map)
        {
            // Every setting starts as an empty string, with BlankIfNoMatch, so an unmatched value
            // gives "" unless the option is changed.
            _translationTableName = string.Empty;
            _sourceColumn = string.Empty;
            _tableOption = TranslationTableOption.BlankIfNoMatch;
            _defaultValue = string.Empty; 
        }

        /// <summary>
        /// Creates a new instance of the <cref>TranslationColumn</cref>
        /// </summary>
        public TranslationColumn() { }
        
        /// <summary>
        /// Returns the current translation table column.
        /// </summary>
        /// <returns></returns>
        public virtual TranslationColumn Clone()
        {
            return this;
        }

        /// <summary>
        /// Goes and gets the appropriate value from the table.
        /// </summary>
        /// <param name="lookupValue"></param>
        /// <returns></returns>
        public virtual string GetValue(string lookupValue)
        {
            // Find the linkedvalue.
            TranslationTableLine line;

            // Each lookup opens its own short read-uncommitted session. The transaction is only
            // disposed, never committed.
            using (ISession s = SessionFactory.GetSession().OpenSession())
            {
                using (ITransaction t = s.BeginTransaction(IsolationLevel.ReadUncommitted))
                {
                    // The configured table name is matched against TranslationTableId, and null is
                    // treated as an empty string. The lookup value must not be null; it is
                    // trimmed, so " UK " finds the line with FromValue "UK" and returns that
                    // line's ToValue.
                    line = s.CreateQuery("from TranslationTableLine where TranslationTableId = :tableId and FromValue = :fromValue")
                        .SetParameter("tableId", _translationTableName ?? string.Empty)
                        .SetParameter("fromValue", lookupValue.Trim())
                        .SetMaxResults(1)
                        .List<TranslationTableLine>()
                        .FirstOrDefault();
                }
            }

            // If it finds it then return the linked value - else return null.
            string result = line != null ? line.ToValue : null;

            // Clean up the line after processing to remove memory.
            line = null;

            // Finish by returning the result.
            return result;
        }

    }
}
