/*
 * Builds a Microsoft.Xrm.Sdk Label for a mapped field from a text and a language code; each can be
 * a literal or come from another value. GetColumnValue looks for the text first in the source row,
 * then among the values already produced in this pass, then uses the literal. It resolves the
 * language code the same way when the code starts with an underscore. It then stores the new Label
 * among the processing values under the column's name. Setup clears both settings, and
 * CheckRequired rejects the column until both are filled in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.Xrm.Sdk;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    #region MsCrm2011LabelColumn

    [Serializable]
    [DataContract]
    [lanleRa.PelroTec.Engine.Column("Label", true, 14, "fa fa-table", "../../MsCrm/MsCrmLabelColumn")]
    public class MsCrm2011LabelColumn : ColumnBase
    {
        private string _labelText;
        private string _languageCode;

        [DataMember]
        public virtual string LabelText
        {
            get { return _labelText; }
            set { _labelText = value; }
        }

        [DataMember]
        public virtual string LanguageCode
        {
            get { return _languageCode; }
            set { _languageCode = value; }
        }

        public MsCrm2011LabelColumn(Map map)
            : base(map)
        { }

        public MsCrm2011LabelColumn()
        { }

        /// <summary>
        /// Copies only the name, text and language code; the map is not carried over. CopyColumn
        /// copies the same three values.
        /// </summary>
        public MsCrm2011LabelColumn(MsCrm2011LabelColumn oldColumn)
        {
            Name = oldColumn.Name;
            _labelText = oldColumn.LabelText;
            _languageCode = oldColumn.LanguageCode;
        }

        public override void HandleDerivedSetup()
        {
            _labelText = string.Empty;
            _languageCode = string.Empty;
            base.HandleDerivedSetup();
        }

        public override bool CheckRequired()
        {
            // Both settings must be non-empty before the base checks run.
            if (string.IsNullOrEmpty(_labelText) || string.IsNullOrEmpty(_languageCode)) return false;
            return base.CheckRequired();
        }

        public override bool AllowGroupBy
        {
            get
            {
                return false;
            }
        }

        public override int ImageIndex
        {
            get
            {
                return 14;
            }
        }

        public override string GetColumnUrl()
        {
            return "../../MsCrm/MsCrmLabelColumn/" + Id;
        }

        public override string GetColumnImageClass()
        {
            return "fa fa-table";
        }

        public override ColumnBase CopyColumn()
        {
            var column = new MsCrm2011LabelColumn
            {
                LabelText = LabelText,
                LanguageCode = LanguageCode,
                Name = Name
            };
            return column;
        }

        public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
        {
            try
            {

                string label;
                // Looks first in a row column, then in a processing value, then falls back to the
                // literal text. Both lookups use LabelText without its first character, so
                // '_title' looks for 'title'.
                if (parameterRow.Table.Columns.Contains(LabelText.Substring(1)) && parameterRow[LabelText.Substring(1)] != null) label = parameterRow[LabelText.Substring(1)].ToString();
                else if (processingValues.Any(t => t.Key == LabelText.Substring(1)))
                    label = processingValues.First(t => t.Key == LabelText.Substring(1)).Value.ToString();
                else label = LabelText;
                
                int languageCode;
                // An underscore prefix means the code is read from a field named after the rest,
                // so '_lang' reads 'lang'. Any other value is parsed as a number, so '1033' gives
                // 1033; text that is not numeric throws.
                if (LanguageCode.StartsWith("_"))
                {
                    if (parameterRow.Table.Columns.Contains(LanguageCode.Substring(1)) && parameterRow[LanguageCode.Substring(1)]!=null)
                        languageCode = Convert.ToInt32(parameterRow[LanguageCode.Substring(1)]);
                    else if (processingValues.Any(t => t.Key == LanguageCode.Substring(1)))
                        languageCode =
                            Convert.ToInt32(
                                processingValues.First(t => t.Key == LanguageCode.Substring(1)).Value);

                        else throw new Exception("Invalid language value");
                }

                else languageCode = Convert.ToInt32(LanguageCode);


                var labelValue = new Label(label, languageCode);
                // Only the first label produced under this column's name is stored in
                // processingValues. Later calls still return their new label but leave the stored
                // one as it is.
                if (processingValues.All(t => t.Key != Name))
                    processingValues.Add(new KeyValuePair<string, object>(Name, labelValue));
                return labelValue;
            }
            catch (Exception txt)
            {
                // Any failure, including the 'Invalid language value' case, is rethrown as a new
                // exception that holds the parameter name and the inner message but not the
                // original exception.
                throw new Exception(string.Format("Failed to set column {0} to a label column : {1}", parameter.Name, txt.Message));
            }
        }

        public override void ValidateImportColumn()
        {
        }

        public override string ValidateColumnOrder()
        {
            return string.Empty;
        }
    }

    #endregion
}
