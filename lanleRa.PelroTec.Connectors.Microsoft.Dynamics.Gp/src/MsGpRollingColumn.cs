/*
 * Works out the next document number for a rolling column. On each increment it picks the series
 * whose Id equals SeriesType and resolves a document type. The type is either a fixed number or a
 * value looked up by name in the source row, in processingValues, or in an earlier map column. It
 * resolves an optional document ID the same way, fills placeholders in the document type's command
 * text, runs it, and returns the trimmed Number field from the first row of the last result table.
 * GetColumnValue runs this only while IncrementRollingColumn is set, and ValidateColumnOrder
 * checks that referenced columns come earlier in sequence.
 */
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text;
    using lanleRa.PelroTec.Engine;
    using lanleRa.PelroTec.Engine.Entities;
    using RemoteLoader;

    [Serializable]
    [DataContract]
    [Column("GP Rolling Column", true, 13, "fa fa-list-ol", "../../MsGp/MsGpRollingColumn")]
    public class MsGpRollingColumn : RollingColumnBase
    {
        private string _seriesType;
        private string _documentType;
        private string _documentId;
        private string _defaultCompany;
        private IList<MsGpRollingSeries> _series;
        /// <summary>
        /// Marks that no document type has been chosen yet: HandleDerivedSetup assigns it and
        /// HandleValidate rejects it.
        /// </summary>
        private string _minDocumentType = "-1";
        
        public MsGpRollingColumn()
        {
        }

        public MsGpRollingColumn(Map map)
            : base(map)
        {
        }

        [DataMember]
        public virtual string SeriesType
        {
            get
            {
                return this._seriesType;
            }

            set
            {
                this._seriesType = value;
            }
        }

        [DataMember]
        public virtual string DocumentId
        {
            get
            {
                return this._documentId;
            }

            set
            {
                this._documentId = value;
            }
        }

        [DataMember]
        public virtual string DocumentType
        {
            get
            {
                return this._documentType;
            }

            set
            {
                this._documentType = value;
            }
        }

        [DataMember]
        public virtual string DefaultCompany
        {
            get
            {
                return this._defaultCompany;
            }

            set
            {
                this._defaultCompany = value;
            }
        }

        /// <summary>
        /// Loads the series list on first read and caches it; the setter ignores assignments, so
        /// the list only ever comes from EntityBase.GetList.
        /// </summary>
        public IList<MsGpRollingSeries> Series
        {
            get
            {
                if (this._series == null)
                {
                    this._series = EntityBase.GetList<MsGpRollingSeries>();
                }

                return this._series;
            }

            set
            {
            }
        }

        public override void HandleDerivedSetup()
        {
            // Resets every setting so a new column starts unconfigured; the document type gets the
            // "-1" marker, so HandleValidate fails until a type is picked.
            this._seriesType = string.Empty;
            this._documentType = this._minDocumentType;
            this._documentId = string.Empty;
            this._defaultCompany = string.Empty;
            this.Description = string.Empty;
            base.HandleDerivedSetup();
        }

        public override bool CheckRequired()
        {
            return true;
        }

        public override bool UsesDocumentData
        {
            get
            {
                // True unless the document ID is an underscore-prefixed column reference, so an
                // empty or literal ID also gives true.
                return !this._documentId.StartsWith("_");
            }
        }

        public override bool HandleValidate()
        {
            // Sales order processing needs a document ID, and every series fails while the
            // document type still holds the unset marker.
            if (this._seriesType == "SalesOrderProcessing" && this._documentId == string.Empty)
            {
                return false;
            }

            if (this._documentType == this._minDocumentType)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Matches a nonzero document type number first, then the document type name; for example
        /// "3" returns the document whose DocumentTypeNumber is 3 if one exists, otherwise one
        /// whose DocumentType is "3", otherwise null. Zero or unparsable text skips straight to the
        /// name match.
        /// </summary>
        private MsGpRollingDocument GetDocumentType(MsGpRollingSeries series, string columnValue)
        {
            int intResult = 0;
            int.TryParse(columnValue, out intResult);
            if (intResult != 0)
            {
                if (series.Documents.Any(t => t.DocumentTypeNumber == intResult))
                {
                    return series.Documents.First(t => t.DocumentTypeNumber == intResult);
                }
            }

            if (series.Documents.Any(t => t.DocumentType == columnValue))
            {
                return series.Documents.First(t => t.DocumentType == columnValue);
            }
            else
            {
                return null;
            }
        }

        public override string HandleIncrement(DataRow parameterRow, IList<KeyValuePair<string, object>> processingValues, MapLineParameter parameter, IRemoteInterface executer, string tenantName)
        {
            string resultAsString = string.Empty;
            DataSet data;
            // First throws when no series has an Id equal to SeriesType.
            MsGpRollingSeries series = this.Series.First(t => t.Id == this._seriesType);
            MsGpRollingDocument documentType = null;
            // A DocumentType without a prefix must be a nonzero number present in the series;
            // otherwise documentType stays null and the exception below is thrown. The prefixes
            // "_" and "@" both mean the rest of the text is a column name to read.
            if ((!this.DocumentType.StartsWith("_")) && (!this.DocumentType.StartsWith("@")))
            {
                int docType = 0;
                int.TryParse(this.DocumentType, out docType);
                if (docType != 0)
                {
                    if (series.Documents.Any(t => t.DocumentTypeNumber == docType))
                    {
                        documentType = series.Documents.First(t => t.DocumentTypeNumber == docType);
                    }
                }
            }
            else
            {
                // get document type from setting
                string columnName = this.DocumentType.Substring(1);
                string value = string.Empty;

                // Lookup order is the source row, then values already computed in
                // processingValues, then evaluating an earlier map column on demand; a missing row
                // column makes the DataRow indexer throw, which moves on to the next source.
                try
                {
                    value = parameterRow[columnName].ToString();
                }
                catch
                {
                    // try getting from processing values
                    if (processingValues.Any(t => t.Key == columnName))
                    {
                        value = processingValues.First(t => t.Key == columnName).Value.ToString();
                    }
                    else
                    {
                        try
                        {
                            // try to get the column value if not blank
                            if (!parameter.MapLine.Parameters.Any(t => t.ColumnSetting != null && t.ColumnSetting.ColumnName == columnName))
                            {
                                var column = this.Map.Columns.First(t => t.Name == columnName);
                                if (column.Sequence < this.Sequence)
                                {
                                    column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);

                                    // try getting from processing values
                                    if (processingValues.Any(t => t.Key == columnName))
                                    {
                                        value = processingValues.First(t => t.Key == columnName).Value.ToString();
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                // The value is trimmed before matching, whichever source supplied it.
                documentType = this.GetDocumentType(series, value.Trim());
            }

            if (documentType == null)
            {
                // The message drops the prefix, so the user sees the referenced column name rather
                // than the raw setting.
                throw new Exception(string.Format("Failed to get the document type number from {0}", (this.DocumentType.StartsWith("_") || this.DocumentType.StartsWith("@")) ? this.DocumentType.Substring(1) : this.DocumentType));
            }

            string documentId = string.Empty;
            // DocumentId is optional: empty leaves documentId empty, an underscore prefix reads it
            // through the same three sources as the document type, and anything else is used
            // literally; here only "_" marks a column reference.
            if (!string.IsNullOrEmpty(this.DocumentId))
            {
                if (this.DocumentId.StartsWith("_"))
                {
                    string columnName = this.DocumentId.Substring(1);
                    try
                    {
                        // Values from the row are trimmed, while those taken from processingValues
                        // are used as stored.
                        documentId = parameterRow[columnName].ToString().Trim();
                    }
                    catch
                    {
                        // try getting from processing values
                        if (processingValues.Any(t => t.Key == columnName))
                        {
                            documentId = processingValues.First(t => t.Key == columnName).Value.ToString();
                        }
                        else
                        {
                            try
                            {
                                // try to get the column value if not blank
                                if (!parameter.MapLine.Parameters.Any(t => t.ColumnSetting != null && t.ColumnSetting.ColumnName == columnName))
                                {
                                    var column = this.Map.Columns.First(t => t.Name == columnName);
                                    if (column.Sequence < this.Sequence)
                                    {
                                        column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);

                                        // try getting from processing values
                                        if (processingValues.Any(t => t.Key == columnName))
                                        {
                                            documentId = processingValues.First(t => t.Key == columnName).Value.ToString();
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                else
                {
                    documentId = this.DocumentId;
                }
            }

            // replace the commandSql as appropriate
            MsGpTenant tenant = this.Map.Destination.CurrentTenantBase as MsGpTenant;
            // Fills the template placeholders from the tenant (the column's DefaultCompany when the
            // destination tenant is not a GP tenant), series number, document type number
            // and document ID; single quotes in the ID are doubled to stay inside a SQL string
            // literal, so AB'12 becomes AB''12.
            string command = documentType.ExecuteCommand.Replace("{CompanyId}", tenant != null ? tenant.TechnicalName : this.DefaultCompany).Replace("{seriesId}", (series.SeriesNumber).ToString()).Replace("{documentType}", (documentType.DocumentTypeNumber).ToString()).Replace("{documentId}", documentId.Replace("'", "''"));

            // get data dirct from gp
            if (tenant != null && tenant.IsUserAdded)
            {
                // For a user-added tenant, opens its own connection to the tenant's server using
                // integrated security, with DynamicsDbName as the catalog and the setup timeout;
                // the using block disposes it after the query.
                using (DataHelper sqlData = new DataHelper(string.Format("data source={0};initial catalog={2};integrated security=SSPI;persist security info=False;packet size=4096;Connection Timeout={1};", tenant.ServerName, Setup.SetupConnectionTimeout, MsGpConnector.Instance.DynamicsDbName)))
                {
                    sqlData.Execute = command;
                    data = sqlData.FillDataSet();

                    // Only the last result table is read, so the command may return earlier
                    // tables; when it has no rows the result stays empty.
                    if (data.Tables[data.Tables.Count - 1].Rows.Count > 0)
                    {
                        resultAsString = data.Tables[data.Tables.Count - 1].Rows[0]["Number"].ToString().Trim();
                    }
                }
            }
            else
            {
                // Otherwise the connector's shared connection runs the command; Execute has to be
                // assigned before FillDataSet because the command is passed through that property.
                MsGpConnector.Instance.Connection.Execute = command;
                data = MsGpConnector.Instance.Connection.FillDataSet();

                if (data.Tables[data.Tables.Count - 1].Rows.Count > 0)
                {
                    resultAsString = data.Tables[data.Tables.Count - 1].Rows[0]["Number"].ToString().Trim();
                }
            }

            return resultAsString;
        }

        public override ColumnBase CopyColumn()
        {
            // Copies only the name and the four settings; Description, the cached series and
            // base-class state are not copied.
            MsGpRollingColumn column = new MsGpRollingColumn();
            column.Name = this.Name;
            column.SeriesType = this.SeriesType;
            column.DocumentId = this.DocumentId;
            column.DocumentType = this.DocumentType;
            column.DefaultCompany = this.DefaultCompany;
            return column;
        }

        public override void ValidateImportColumn()
        {
            // Imported columns with no default company get the connector's DefaultInterCompanyId,
            // and a null description becomes empty text.
            if (string.IsNullOrEmpty(this._defaultCompany))
            {
                this._defaultCompany = MsGpConnector.Instance.DefaultInterCompanyId;
            }

            if (string.IsNullOrEmpty(this.Description))
            {
                this.Description = string.Empty;
            }
        }

        public override string ValidateColumnOrder()
        {
            StringBuilder sb = new StringBuilder();

            // For underscore-prefixed references, reports any referenced column whose sequence is
            // after this one; the "@" form of the document type is not checked here.
            if (this.DocumentType != null)
            {
                if (this.DocumentType.StartsWith("_"))
                {
                    var documentColumn = this.Map.FindColumnByName(this.DocumentType.Substring(1));
                    if (documentColumn.Sequence > this.Sequence)
                    {
                        sb.AppendLine(string.Format("Value of field '{0}' is invalid as a document type as it is not set until after this rolling column", documentColumn.Name));
                    }
                }
            }

            if (this.DocumentId != null)
            {
                if (this.DocumentId.StartsWith("_"))
                {
                    var documentColumn = this.Map.FindColumnByName(this.DocumentId.Substring(1));
                    if (documentColumn.Sequence > this.Sequence)
                    {
                        sb.AppendLine(string.Format("Value of field '{0}' is invalid as a document id as it is not set until after this rolling column", documentColumn.Name));
                    }
                }
            }

            // Reports an error when UpdateGlobalVariable is combined with a column reference in
            // either setting; the non-short-circuit & evaluates both prefix checks.
            if (this.UpdateGlobalVariable & ((this.DocumentId != null && this.DocumentId.StartsWith("_")) || (this.DocumentType != null && this.DocumentType.StartsWith("_"))))
            {
                sb.AppendLine(string.Format("Update global variable setting is invalid as source data values are used to populate this rolling column"));
            }

            return sb.ToString();
        }

        public override int ImageIndex
        {
            get 
            { 
                // Returns the same index given in the Column attribute.
                return 13; 
            }
        }

        public override string GetColumnUrl()
        {
            // Appends the column Id to the path from the Column attribute.
            return "../../MsGp/MsGpRollingColumn/" + this.Id;
        }

        public override string GetColumnImageClass()
        {
            return "fa fa-list-ol";
        }

        public override bool Save()
        {
            // Applies the same defaults as ValidateImportColumn before the base save.
            if (string.IsNullOrEmpty(this._defaultCompany))
            {
                this._defaultCompany = MsGpConnector.Instance.DefaultInterCompanyId;
            }

            if (string.IsNullOrEmpty(this.Description))
            {
                this.Description = string.Empty;
            }

            return base.Save();
        }

        public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
        {
            try
            {
                // Increment is called only while the flag is set and the flag is cleared
                // afterwards, so later calls return the stored NextNumber without another query
                // until the flag is set again.
                if (this.IncrementRollingColumn)
                {
                    this.Increment(parameterRow, processingValues, parameter, executer, tenantName);
                    this.IncrementRollingColumn = false;
                }

                return this.NextNumber;
            }
            catch (Exception ex)
            {
                // Wraps any failure with the parameter name; only the inner message is kept, not
                // the original exception or its stack.
                throw new Exception(string.Format("Could not get next number for {0} : {1}", parameter.Name, ex.Message));
            }
        }
    }
}
