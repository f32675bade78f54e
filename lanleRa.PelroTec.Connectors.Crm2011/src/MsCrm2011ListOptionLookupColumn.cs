/*
 * Turns a text value into the numeric value of a CRM option set. The text comes from the source
 * row, from values other columns have already produced, or from evaluating an earlier column. The
 * options for the configured entity and attribute are fetched from the selected tenant, and the
 * text must equal an option label exactly. When a source-row value finds no label, the column's
 * no-match option decides the result: blank, the default value, or stopping with an exception.
 * Connection settings are read from the map's CRM destination unless DefaultOverridden is set, in
 * which case the column's own stored values are used.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    using lanleRa.PelroTec.Engine;
    using lanleRa.PelroTec.Engine.Entities;
    using lanleRa.PelroTec.RemoteLoader;

    using Microsoft.Xrm.Sdk;
    using Microsoft.Xrm.Sdk.Client;

    #endregion


    /// <summary>
    /// Microsoft CRM List Option Lookup Column
    /// </summary>
    [Serializable]
    [DataContract]
    [Column("List Option Lookup", true, 7, "fa fa-table", "../../MsCrm/MsCrmListOptionLookupColumn")]
    public class MsCrm2011ListOptionLookupColumn : ColumnBase, IDisposable
    {
        #region Private Member Variables
        /// <summary>
        /// When false, the connection getters return the destination's settings and the private
        /// connection fields below are ignored.
        /// </summary>
        private bool _defaultOverridden;
        private string _organization;
        private string _server;
        private AuthenticationProviderType _authenticationType;
        private bool _ssl;
        private bool _useCredentials;
        private string _username;
        private string _password;
        private string _domain;
        private string _baseColumnName;
        private bool _stopIfNoMatch;
        /// <summary>
        /// Chooses what happens when a source-row value matches no option label; any value other
        /// than blank or default stops processing.
        /// </summary>
        private MsCrm2011ListOptionLookupColumnOption _msCrm2011ListOptionLookupColumnOption;
        private String _defaultValue;

        private string _columnName;
        /// <summary>
        /// Result of a lookup: the matched option's number, a fallback value, or a raw value taken
        /// from processingValues.
        /// </summary>
        private object _rowValue;
        private lanleRa.PelroTec.Engine.ColumnBase _columnBase;
        private string _entity;
        private string _entityName;
        private string _organisation;
        private string _attribute;
        private string _attributeType;
        private object _lookupValue;
        private bool _unMapped;
        #endregion

        #region Properties

        [DataMember]
        public virtual MsCrm2011ListOptionLookupColumnOption MsCrm2011ListOptionLookupColumnOption
        {
            get { return _msCrm2011ListOptionLookupColumnOption; }
            set { _msCrm2011ListOptionLookupColumnOption = value; }
        }
        [DataMember]
        public virtual String DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }
        /// <summary>
        /// Returns the Destination object for querying
        /// </summary>
        public MsCrm2011DestinationBase CrmDestination
        {
            // Null when the map's destination is not a CRM 2011 destination, which makes every
            // connection getter fall back to the stored fields.
            get { return Map.Destination as MsCrm2011DestinationBase; }
        }

        public MsCrm2011Instance Instance
        {
            // Needs a CRM destination; with none, reading this throws a NullReferenceException.
            get { return (MsCrm2011Instance)CrmDestination.ConnectorInstance; }
            
        }

        /// <summary>
        /// Get or sets the server and port.
        /// </summary>
        /// <value>The server and port.</value>
        [DataMember]
        public String ServerAndPort
        {
            // With the default not overridden, a null server on the destination still falls back
            // to the stored server.
            get { return (!_defaultOverridden && CrmDestination != null) ? CrmDestination.ServerAndPort ?? _server : _server; }
            set
            {
                _server = value;
                ClearCrmHelper();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use SSL].
        /// </summary>
        /// <value><c>true</c> if [use SSL]; otherwise, <c>false</c>.</value>
        [DataMember]
        public Boolean UseSsl
        {
            get { return (!_defaultOverridden && CrmDestination != null) ? CrmDestination.UseSsl : _ssl; }
            set
            {
                _ssl = value;
                ClearCrmHelper();
            }
        }

        /// <summary>
        /// Gets or sets the default type of the authentication.
        /// </summary>
        /// <value>The type of the authentication.</value>
        [DataMember]
        public AuthenticationProviderType AuthenticationType
        {
            get { return (!_defaultOverridden && CrmDestination != null) ? CrmDestination.AuthenticationType : _authenticationType; }
            set
            {
                _authenticationType = value;
                ClearCrmHelper();
            }
        }

        [DataMember]
        public Boolean UseCredentials
        {
            get { return (!_defaultOverridden && CrmDestination != null) ? CrmDestination.UseCredentials : _useCredentials; }
            set
            {
                _useCredentials = value;
                ClearCrmHelper();
            }
        }

        [DataMember]
        public String Username
        {
            // With the default overridden, the stored username is returned only while
            // UseCredentials is set; otherwise it is an empty string.
            get { return (!_defaultOverridden && CrmDestination != null) ? CrmDestination.Username : ( _useCredentials ? _username : string.Empty ); }
            set
            {
                _username = value;
                // The stored value is always kept, but ClearCrmHelper runs only while credentials
                // are in use, since only then does the value take effect.
                if (_useCredentials)
                {
                    ClearCrmHelper();
                }
            }
        }

        [DataMember]
        public String Password
        {
            get { return (!_defaultOverridden && CrmDestination != null) ? CrmDestination.Password : ( _useCredentials ? _password : string.Empty ); }
            set
            {
                _password = value;
                if (_useCredentials)
                {
                    ClearCrmHelper();
                }
            }
        }

        [DataMember]
        public String Domain
        {
            get { return (!_defaultOverridden && CrmDestination != null) ? CrmDestination.Domain : ( _useCredentials ? _domain : string.Empty ); }
            set
            {
                _domain = value;
                if (_useCredentials)
                {
                    ClearCrmHelper();
                }
            }
        }

        [DataMember]
        public bool DefaultOverridden
        {
            get { return _defaultOverridden; }
            set { _defaultOverridden = value; }
        }

        #endregion

        #region Additional Properties

        [DataMember]
        public virtual string Organisation
        {
            get { return _organisation; }
            set { _organisation = value; }
        }
        [DataMember]
        public virtual string Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }
        [DataMember]
        public virtual string AttributeType
        {
            get { return _attributeType; }
            set { _attributeType = value; }
        }
        [DataMember]
        public virtual string Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }
        [DataMember]
        public virtual string EntityName
        {
            get { return _entityName; }
            set { _entityName = value; }
        }
        /// <summary>
        /// Marked XmlIgnore, unlike the DataMember properties around it, as are UnMapped and
        /// RowValue.
        /// </summary>
        [XmlIgnore]
        public virtual object LookupValue
        {
            get { return _lookupValue; }
            set { _lookupValue = value; }
        }
        [XmlIgnore]
        public virtual bool UnMapped
        {
            get { return _unMapped; }
            set { _unMapped = value; }
        }
        [DataMember]
        public virtual string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }
        [XmlIgnore]
        public virtual object RowValue
        {
            get { return _rowValue; }
            set { _rowValue = value; }
        }
        [DataMember]
        public virtual lanleRa.PelroTec.Engine.ColumnBase ColumnBase
        {
            get { return _columnBase; }
            set { _columnBase = value; }
        }
        #endregion Additional Properties

        #region Constructors

        /// <summary>
        /// Specialized constructor for use only by NHibernate.
        /// </summary>
        public MsCrm2011ListOptionLookupColumn(Map map)
            : base(map)
        {
            // Entity and EntityName start empty instead of null; other strings remain null until
            // HandleDerivedSetup runs.
            _entity = string.Empty;
            _entityName = string.Empty;
        }
        /// <summary>
        /// Specialized constructor for use only by NHibernate.
        /// </summary>
        public MsCrm2011ListOptionLookupColumn()
        {
            _entity = string.Empty;
            _entityName = string.Empty;
        }
        /// <summary>
        /// Builds the working copy used by GetColumnValue. It carries the entity and attribute
        /// settings, the source column, the name and any earlier RowValue. LookupValue, UnMapped,
        /// DefaultValue and the no-match option are not copied.
        /// </summary>
        public MsCrm2011ListOptionLookupColumn(MsCrm2011ListOptionLookupColumn oldColumn)
        {
            _entity = oldColumn.Entity;
            _entityName = oldColumn.EntityName;
            _organisation = oldColumn.Organisation;
            _attribute = oldColumn.Attribute;
            _attributeType = oldColumn.AttributeType;
            _columnBase = oldColumn.ColumnBase;
            _columnName = oldColumn.ColumnName;
            this.Name = oldColumn.Name;
            _rowValue = oldColumn.RowValue;
        }
        #endregion
        #region Fill Sources

        /// <summary>
        /// Grid Helper Functions to fill the GridLookup Options
        /// </summary>
        /// <param name="bindingSource">BindingSource</param>
        public virtual void FillFieldSource(BindingSource bindingSource)
        {
            // Only empties the binding source; no options are added to it.
            bindingSource.Clear();
        }
        /// <summary>
        /// Validate that this Column can be used for group or not.
        /// </summary>
        /// <returns></returns>
        public override bool AllowGroupBy
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Index of the image used to display the column
        /// </summary>
        /// <returns></returns>
        public override int ImageIndex
        {
            get
            {
                // Fixed index into the column image list used by the designer.
                return 6;
            }
        }
        public override string GetColumnUrl()
        {
            return "../../MsCrm/MsCrmListOptionLookupColumn/" + this.Id.ToString();
        }

        /// <summary>
        /// Return the css class used to display an image next to the column
        /// </summary>
        /// <returns></returns>
        public override string GetColumnImageClass()
        {
            return "fa fa-table";
        }

        public override ColumnBase CopyColumn()
        {
            // This copy carries the name, entity and attribute settings, LookupValue and UnMapped.
            // ColumnName, DefaultValue, the no-match option and the connection settings start
            // unset.
            MsCrm2011ListOptionLookupColumn column = new MsCrm2011ListOptionLookupColumn()
                                                         {
                                                             Name = this.Name,
                                                             Organisation = this.Organisation,
                                                             Attribute = this.Attribute,
                                                             AttributeType = this.AttributeType,
                                                             Entity = this.Entity,
                                                             EntityName = this.EntityName,
                                                             LookupValue = this.LookupValue,
                                                             UnMapped = this.UnMapped
                                                         };
            return column;
        }

        /// <summary>
        /// Resolve the option set value for the given parameter.
        /// </summary>
        /// <returns></returns>
        public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
        {
            object value = null;
            // Works on a copy of the column configured on the parameter, so this call never
            // changes that column's state.
            MsCrm2011ListOptionLookupColumn lookup = new MsCrm2011ListOptionLookupColumn(parameter.ColumnSetting.Column as MsCrm2011ListOptionLookupColumn);
            try
            {
                // Get the available values for the option set
                string tenant = CrmDestination.Map.Tenants.First(t => t.Selected).TechnicalName;
                // Options are fetched with the configured Attribute before it is overwritten with
                // the parameter's technical name two lines below; swapping the order would query
                // the wrong attribute. Each pair is a label and its number, for example ("Active",
                // 1) and ("Inactive", 2).
                IList<KeyValuePair<string, Int32?>> values = Instance.CrmHelper.GetOptionSetValues(tenant, lookup.Entity, lookup.Attribute);


                lookup.Attribute = parameter.TechnicalName;
                lookup.AttributeType = parameter.TypeString;

                // The source column named by ColumnName decides which branch below supplies the
                // text.
                lookup.ColumnBase = Map.FindColumnByName(lookup.ColumnName);

                if (lookup.ColumnBase is DataSourceColumn)
                {
                    // Exact, case-sensitive label match on the cell text: with the pairs above,
                    // "Active" gives RowValue 1, while "active" finds no match and goes to the
                    // no-match handling.
                    if (values.Any(x => x.Key == parameterRow[lookup.ColumnName].ToString()))
                    {
                        var selectedValue = values.First(x => x.Key == parameterRow[lookup.ColumnName].ToString());
                        lookup.RowValue = selectedValue.Value;
                    }
                    else
                    {
                        // The no-match option is read from this instance, not from the copy, which
                        // never receives it.
                        switch (MsCrm2011ListOptionLookupColumnOption)
                        {
                            case MsCrm2011ListOptionLookupColumnOption.BlankIfNoMatch:
                                value = string.Empty;
                                break;
                            case MsCrm2011ListOptionLookupColumnOption.DefaultDataIfNoMatch:
                                value = DefaultValue;
                                break;
                            default:
                                // The thrown message is caught below and rethrown with the
                                // parameter name added.
                                throw new Exception("Stopped processing because no matching data was found.");
                        }

                        // The fallback is published under this column's Name so later columns can
                        // reuse it; an existing entry is never replaced, and a null DefaultValue
                        // is not added.
                        if (value != null && processingValues.All(t => t.Key != Name))
                        {
                            processingValues.Add(new KeyValuePair<string, object>(Name, value));
                        }
                        lookup.RowValue = value;
                    }
                }
                else if (processingValues.Any(t => t.Key == lookup.ColumnName))
                {
                    // A value another column has already produced is used as is, without matching
                    // it against the option labels.
                    lookup.RowValue = processingValues.First(t => t.Key == lookup.ColumnName).Value;
                }
                else if (!parameter.MapLine.Parameters.Any(t => t.ColumnSetting != null && t.ColumnSetting.ColumnName == lookup.ColumnName))
                {
                    ColumnBase cbase = Map.Columns.First(t => t.Name == lookup.ColumnName);
                    // Only columns strictly earlier in sequence are evaluated here, and never
                    // another list-option lookup. This keeps the evaluation from looping back into
                    // this kind of column.
                    if (cbase.Sequence < Sequence && !(cbase is MsCrm2011ListOptionLookupColumn))
                    {
                        cbase.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);
                        if (processingValues.Any(t => t.Key == lookup.ColumnName))
                        {
                            string colValue = processingValues.First(t => t.Key == lookup.ColumnName).Value.ToString();
                            if (values.Any(x => x.Key == colValue))
                            {
                                var selectedValue = values.First(x => x.Key == colValue);
                                lookup.RowValue = selectedValue.Value;
                            }
                            else
                            {
                                // A value that matches no label is passed through unchanged; the
                                // no-match option is not applied on this path.
                                lookup.RowValue = processingValues.First(t => t.Key == lookup.ColumnName).Value;
                            }
                        }
                    }
                }

                // Any path that does not set RowValue leaves the value copied from the configured
                // column, including when a parameter on this map line already uses the source
                // column.
                lookup.UnMapped = false;

                return lookup;
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as a plain Exception naming the parameter and carrying
                // only the inner message. This includes no tenant marked Selected and an option
                // lookup that fails.
                throw new Exception(string.Format("Failed to set column {0} to a List Option lookup column : {1}", parameter.Name, ex.Message));
            }

        }


        /// <summary>
        /// Validate the Import Column.
        /// </summary>
        public override void ValidateImportColumn()
        {
            //no validation is done at this point
        }

        /// <summary>
        /// Validate the sequencing of the Column List
        /// </summary>
        /// <returns></returns>
        public override string ValidateColumnOrder()
        {
            var resultMessage = new StringBuilder();
            // Column order is never rejected; the message is always empty.
            return resultMessage.ToString();
        }

        /// <summary>
        /// Method to handle the setup of variables for a class derrived from a Column.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            //initialize string value as empty
            _columnName = string.Empty;
            _entity = string.Empty;
            _entityName = string.Empty;
            _organisation = string.Empty;
            _attribute = string.Empty;
            _attributeType = string.Empty;
            // LookupValue is reset to an empty string, not null, as is DefaultValue.
            _lookupValue = string.Empty;
            _defaultValue = string.Empty;
        }

        private void ClearCrmHelper()
        {
        }
        #endregion
    }
}
