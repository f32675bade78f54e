/*
 * Defines a multi-field lookup column for a CRM destination map. One lookup is split into sibling
 * columns named Base__FIELD, and the first sibling evaluated for a row queries CRM once and shares
 * the results with the others. GetColumnValue builds a QueryExpression on the configured entity
 * from CriteriaFields, taking each criterion's value from the data row, from values already
 * computed for the row, or by evaluating an earlier column on demand. The organization comes from
 * the running tenant's technical name, with the column's own setting as the fallback, and the
 * first matching record's SelectedFields are stored in _returnValues. UpdateColumnValues then
 * copies those values to every sibling with the same BaseColumnName whose list is still empty, and
 * publishes them as variables. Connection properties read through to the destination unless
 * DefaultOverridden is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Query;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    /// <summary>
    /// The image index 7, icon class and URL in this attribute repeat the values returned by
    /// ImageIndex, GetColumnImageClass and GetColumnUrl, so change them together.
    /// </summary>
    [Serializable, DataContract, Column("Multi Lookup", true, 7, "fa fa-table", "../../MsCrm/MsCrmLookupColumn")]
    public class MsCrm2011LookupColumn : ColumnBase
    {
        #region Fields

        /// <summary>
        /// When false, the connection properties read through to CrmDestination; when true, the
        /// column's own fields below are used.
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
        /// Filled on the first read of OrganizationName while overridden, then reused for the life
        /// of the object; it is not part of the data contract.
        /// </summary>
        private OrganizationDetailCollection _organizations;
        /// <summary>
        /// Entity and Query are kept mutually exclusive by their setters.
        /// </summary>
        private string _entity;
        private string _query;
        /// <summary>
        /// Each criterion becomes one condition on the query filter; its value comes from the
        /// source row or from another column.
        /// </summary>
        IList<MsCrm2011LookupField> _criteria;
        /// <summary>
        /// Comma-separated CRM attribute names; each name becomes a key in _returnValues and the
        /// FIELD suffix of a sibling column.
        /// </summary>
        string _selectedFields;

        /// <summary>
        /// Values fetched for the current lookup, keyed by attribute name. A non-empty list makes
        /// GetColumnValue skip the query and answer from here. It has no DataMember, so it is not
        /// serialized.
        /// </summary>
        public List<KeyValuePair<string, object>> _returnValues;
        #endregion

        #region Overriden Properties

        /// <summary>
        /// Uses an as-cast, so this is null when the map's destination is of another type; the
        /// connection getters check for that null.
        /// </summary>
        public MsCrm2011DestinationBase CrmDestination
        {
            get
            {
                return Map.Destination as MsCrm2011DestinationBase;
            }
        }

        /// <summary>
        /// Requires a CRM destination: a null CrmDestination throws here, and a connector instance
        /// of another type fails the cast.
        /// </summary>
        public MsCrm2011Instance Instance
        {
            get
            {
                return (MsCrm2011Instance)CrmDestination.ConnectorInstance;
            }
        }

        /// <summary>
        /// Name shared by all sibling columns split from one lookup; UpdateColumnValues finds
        /// siblings by comparing this value.
        /// </summary>
        [DataMember]
        public string BaseColumnName
        {
            get { return _baseColumnName; }
            set { _baseColumnName = value; }
        }
        /// <summary>
        /// The value "RUNTIME" or an empty string makes GetColumnValue take the organization from
        /// the running tenant instead.
        /// </summary>
        [DataMember]
        public string Organization
        {
            get { return _organization; }
            set { _organization = value; ClearCrmHelper(); }
        }

        /// <summary>
        /// Without an override this is the destination's organization name. Otherwise it is the
        /// friendly name of the organization whose UniqueName equals _organization, or an empty
        /// string when none matches.
        /// </summary>
        public string OrganizationName
        {
            get
            {
                if (!_defaultOverridden)
                {
                    return CrmDestination.OrganizationName;
                }
                else
                {
                    if (_organizations == null)
                        _organizations = Instance.CrmHelper.GetOrganizations();

                    foreach (OrganizationDetail organization in _organizations)
                    {
                        if (organization.UniqueName == _organization)
                            return organization.FriendlyName;
                    }
                    return string.Empty;
                }
            }
        }

        [DataMember]
        public string ServerAndPort
        {
            // Uses the destination's server unless overridden or there is no CRM destination; a
            // null server on the destination also falls back to _server.
            get { return _defaultOverridden || CrmDestination == null ? _server : CrmDestination.ServerAndPort ?? _server; }
            set { _server = value; ClearCrmHelper(); }
        }

        [DataMember]
        public bool UseSsl
        {
            get { return _defaultOverridden || CrmDestination == null ? _ssl : CrmDestination.UseSsl; }
            set { _ssl = value; ClearCrmHelper(); }
        }

        [DataMember]
        public AuthenticationProviderType AuthenticationType
        {
            get { return _defaultOverridden || CrmDestination == null ? _authenticationType : CrmDestination.AuthenticationType; }
            set { _authenticationType = value; ClearCrmHelper(); }
        }

        [DataMember]
        public bool UseCredentials
        {
            get { return _defaultOverridden || CrmDestination == null ? _useCredentials : CrmDestination.UseCredentials; }
            set { _useCredentials = value; ClearCrmHelper(); }
        }

        [DataMember]
        public string Username
        {
            get
            {
                // With the column's own settings, a credential is returned only while
                // UseCredentials is on; otherwise the result is empty even if a value is stored.
                if (_defaultOverridden || CrmDestination == null)
                {
                    return _useCredentials ? _username : string.Empty;
                }
                else
                {
                    return CrmDestination.Username;
                }
            }
            set
            {
                _username = value;
                if (_useCredentials)
                    ClearCrmHelper();
            }
        }

        [DataMember]
        public string Password
        {
            get
            {
                if (_defaultOverridden || CrmDestination == null)
                {
                    return _useCredentials ? _password : string.Empty;
                }
                else
                {
                    return CrmDestination.Password;
                }
            }
            set
            {
                _password = value;
                if (_useCredentials)
                    ClearCrmHelper();
            }
        }

        [DataMember]
        public string Domain
        {
            get
            {
                if (_defaultOverridden || CrmDestination == null)
                {
                    return _useCredentials ? _domain : string.Empty;
                }
                else
                {
                    return CrmDestination.Domain;
                }
            }
            set
            {
                _domain = value;
                if (_useCredentials)
                    ClearCrmHelper();
            }
        }

        [DataMember]
        public bool DefaultOverridden
        {
            get { return _defaultOverridden; }
            set { _defaultOverridden = value; }
        }

        [DataMember]
        public bool StopIfNoMatch
        {
            get { return _stopIfNoMatch; }
            set { _stopIfNoMatch = value; }
        }

        #endregion Overriden Properties

        #region CrmCreation

        [DataMember]
        public string Entity
        {
            get { return _entity; }
            set
            {
                _entity = value;
                // Any value other than the empty string, null included, clears Query; assigning
                // the empty string leaves Query as it was.
                if (_entity != string.Empty)
                {
                    _query = string.Empty;
                }
            }
        }

        [DataMember]
        public string Query
        {
            get { return _query; }
            set
            {
                _query = value;
                // Same rule in reverse: any value other than the empty string clears Entity.
                if (_query != string.Empty)
                {
                    _entity = string.Empty;
                }
            }
        }

        #endregion

        #region QueryCrmCreation

        [DataMember]
        public IList<MsCrm2011LookupField> CriteriaFields
        {
            get { return _criteria; }
            set { _criteria = value; }
        }

        [DataMember]
        public string SelectedFields
        {
            get { return _selectedFields; }
            set { _selectedFields = value; }
        }

        #endregion QueryCrmCreation

        public MsCrm2011LookupColumn(Map map) :
            base(map)
        { }
        public MsCrm2011LookupColumn() :
            base()
        { }
        /// <summary>
        /// Copies the effective connection values, which the getters may resolve through the
        /// source's destination, into this column's own fields; entity, criteria and selected
        /// fields are not copied.
        /// </summary>
        public MsCrm2011LookupColumn(MsCrm2011LookupColumn column) :
            base()
        {
            _defaultOverridden = column.DefaultOverridden;
            _organization = column.Organization;
            _server = column.ServerAndPort;
            _authenticationType = column.AuthenticationType;
            _ssl = column.UseSsl;
            _useCredentials = column.UseCredentials;
            _username = column.Username;
            _password = column.Password;
            _domain = column.Domain;
        }

        #region Overrides

        /// <summary>
        /// Resets everything to empty values, with StopIfNoMatch on by default. _returnValues and
        /// _criteria must be non-null because GetColumnValue and the duplicate methods iterate
        /// them.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _defaultOverridden = false;
            _organization = string.Empty;
            _server = string.Empty;
            _authenticationType = AuthenticationProviderType.None;
            _ssl = false;
            _useCredentials = false;
            _username = string.Empty;
            _password = string.Empty;
            _domain = string.Empty;
            _selectedFields = string.Empty;
            _returnValues = new List<KeyValuePair<string, object>>();
            _criteria = new List<MsCrm2011LookupField>();
            _baseColumnName = string.Empty;

            _stopIfNoMatch = true;

            base.HandleDerivedSetup();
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
            get { return 7; }
        }

        public override string GetColumnUrl()
        {
            return "../../MsCrm/MsCrmLookupColumn/" + Id;
        }

        public override string GetColumnImageClass()
        {
            return "fa fa-table";
        }

        /// <summary>
        /// Copies only the name, connection settings, Entity and Query. Entity is assigned before
        /// Query, so each setter's clearing leaves whichever of the two was set. The copy has no
        /// Map.
        /// </summary>
        public override ColumnBase CopyColumn()
        {
            return new MsCrm2011LookupColumn()
            {
                Name = Name,
                Organization = Organization,
                ServerAndPort = ServerAndPort,
                UseSsl = UseSsl,
                AuthenticationType = AuthenticationType,
                UseCredentials = UseCredentials,
                Username = Username,
                Password = Password,
                Domain = Domain,
                DefaultOverridden = DefaultOverridden,
                Entity = Entity,
                Query = Query
            };
        }

        /// <summary>
        /// Creates a sibling that returns one selected field. For example, Name "Contact" and field
        /// "email" give "Contact__EMAIL", with BaseColumnName "Contact", so it joins this lookup's
        /// value sharing.
        /// </summary>
        public MsCrm2011LookupColumn DuplicateColumn(string field)
        {
            var returnColumn = new MsCrm2011LookupColumn(Map)
            {
                BaseColumnName = Name,
                Name = string.Format("{0}__{1}", Name, field.ToUpper()),
                Organization = Organization,
                ServerAndPort = ServerAndPort,
                UseSsl = UseSsl,
                AuthenticationType = AuthenticationType,
                UseCredentials = UseCredentials,
                Username = Username,
                Password = Password,
                Domain = Domain,
                DefaultOverridden = DefaultOverridden,
                Entity = Entity,
                Query = Query,
                SelectedFields = SelectedFields
            };

            // Criteria are copied one by one and owned by the new column, so editing either
            // column's criteria does not change the other's.
            foreach (var lookupField in CriteriaFields)
            {
                returnColumn.CriteriaFields.Add(new MsCrm2011LookupField(returnColumn)
                {
                    Attribute = lookupField.Attribute,
                    ColumnName = lookupField.ColumnName,
                    Operator = lookupField.Operator,
                    RowValue = lookupField.RowValue
                });
            }
            return returnColumn;
        }

        /// <summary>
        /// Like DuplicateColumn, but the base name is passed in and StopIfNoMatch is copied. For
        /// example, name "Acct" and field "name" give "Acct__NAME".
        /// </summary>
        public MsCrm2011LookupColumn AddColumn(string field, string name)
        {
            var returnColumn = new MsCrm2011LookupColumn(Map)
            {
                BaseColumnName = name,
                Name = string.Format("{0}__{1}", name, field.ToUpper()),
                Organization = Organization,
                ServerAndPort = ServerAndPort,
                UseSsl = UseSsl,
                AuthenticationType = AuthenticationType,
                UseCredentials = UseCredentials,
                Username = Username,
                Password = Password,
                Domain = Domain,
                DefaultOverridden = DefaultOverridden,
                Entity = Entity,
                Query = Query,
                SelectedFields = SelectedFields,
                StopIfNoMatch = StopIfNoMatch
            };

            foreach (var lookupField in CriteriaFields)
            {
                returnColumn.CriteriaFields.Add(new MsCrm2011LookupField(returnColumn)
                {
                    Attribute = lookupField.Attribute,
                    ColumnName = lookupField.ColumnName,
                    Operator = lookupField.Operator,
                    RowValue = lookupField.RowValue
                });
            }
            return returnColumn;
        }

        /// <summary>
        /// Overwrites an existing sibling's settings with this column's settings in place. Its
        /// criteria list is cleared and refilled with new copies owned by that column, and the same
        /// instance is returned.
        /// </summary>
        public MsCrm2011LookupColumn UpdateColumn(string field, MsCrm2011LookupColumn column)
        {
            column.BaseColumnName = BaseColumnName;
            column.Organization = Organization;
            column.ServerAndPort = ServerAndPort;
            column.UseSsl = UseSsl;
            column.AuthenticationType = AuthenticationType;
            column.UseCredentials = UseCredentials;
            column.Username = Username;
            column.Password = Password;
            column.Domain = Domain;
            column.DefaultOverridden = DefaultOverridden;
            column.StopIfNoMatch = StopIfNoMatch;
            column.Entity = Entity;
            column.Query = Query;
            column.SelectedFields = SelectedFields;
            column.CriteriaFields.Clear();
            foreach (var lookupField in CriteriaFields)
            {
                column.CriteriaFields.Add(new MsCrm2011LookupField(column)
                {
                    Attribute = lookupField.Attribute,
                    ColumnName = lookupField.ColumnName,
                    Operator = lookupField.Operator,
                    RowValue = lookupField.RowValue
                });
            }
            return column;
        }

        /// <summary>
        /// Spreads this column's fetched values to every lookup column in the map with the same
        /// BaseColumnName whose list is still empty. This column's own non-empty list excludes it,
        /// and already filled siblings are not overwritten.
        /// </summary>
        public void UpdateColumnValues(IList<KeyValuePair<string, object>> processingValues, IRemoteInterface executer, MapLineParameter parameter)
        {
            List<KeyValuePair<string, object>> newVariables = new List<KeyValuePair<string, object>>();
            foreach (var column in Map.Columns)
            {
                if (column is MsCrm2011LookupColumn && ((MsCrm2011LookupColumn)column)._returnValues.Count == 0 && ((MsCrm2011LookupColumn)column).BaseColumnName == BaseColumnName)
                {
                    foreach (var returnValue in _returnValues)
                    {
                        ((MsCrm2011LookupColumn)column)._returnValues.Add(new KeyValuePair<string, object>(returnValue.Key, returnValue.Value));
                        if (processingValues.All(t => t.Key != returnValue.Key))
                        {
                            processingValues.Add(new KeyValuePair<string, object>(returnValue.Key, returnValue.Value));
                        }
                        if (executer != null)
                        {
                            newVariables.Add(new KeyValuePair<string, object>(returnValue.Key, returnValue.Value));
                        }
                    }
                }
            }
            // Values are published only when there is an executer and at least one sibling was
            // filled.
            if (executer != null && newVariables.Count > 0)
            {
                try
                {
                    // The variable scope is the map line's technical name with spaces turned into
                    // "__" and hyphens removed; for example, "Sales Order-1" becomes
                    // "Sales__Order1". Any exception from the call is ignored, so processing of
                    // the row continues.
                    executer.Invoke("SetVariablesFromList", new object[] { parameter.MapLine.TechnicalName.Replace(" ", "__").Replace("-", ""), newVariables });
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Column names are expected in the Base__FIELD form; returnString is the FIELD part after
        /// the first "__". For example, "Contact__EMAIL" gives "EMAIL".
        /// </summary>
        public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
        {
            string returnString = parameter.ColumnSetting.Column.Name.Substring(parameter.ColumnSetting.Column.Name.IndexOf("__") + 2);

            try
            {
                // The query runs only while nothing is stored and an entity is set; otherwise the
                // value is read from the values already shared by a sibling.
                if (_returnValues.Count == 0 && !string.IsNullOrEmpty(_entity))
                {
                    var q1 = new QueryExpression(_entity);
                    // All attributes are requested so that any name in SelectedFields can be read
                    // from the result.
                    q1.ColumnSet = new ColumnSet(true);

                    foreach (var criteriaField in CriteriaFields)
                    {
                        try
                        {
                            // A criterion column missing from the row's table makes the DataRow
                            // indexer throw, which sends it to the catch below. A DBNull value
                            // falls back to a value already computed for this row; without one it
                            // is sent as an empty string.
                            if (parameterRow[criteriaField.ColumnName] != null && (parameterRow[criteriaField.ColumnName] != DBNull.Value || processingValues.All(t => t.Key != criteriaField.ColumnName)))
                            {
                                q1.Criteria.AddCondition(new ConditionExpression(criteriaField.Attribute, criteriaField.GetOperator, parameterRow[criteriaField.ColumnName].ToString()));
                            }
                            else
                            {
                                // A null row value falls back to a value already computed for this
                                // row under the criterion's column name.
                                if (processingValues.Any(t => t.Key == criteriaField.ColumnName))
                                {
                                    q1.Criteria.AddCondition(new ConditionExpression(criteriaField.Attribute, criteriaField.GetOperator,
                                        processingValues.First(t => t.Key == criteriaField.ColumnName).Value.ToString()));
                                }                                
                            }
                        }
                        catch
                        {
                            // Here the computed value is passed as the object itself, not
                            // converted to a string as in the row path.
                            if (processingValues.Any(t => t.Key == criteriaField.ColumnName))
                            {
                                q1.Criteria.AddCondition(new ConditionExpression(criteriaField.Attribute, criteriaField.GetOperator,
                                    processingValues.First(t => t.Key == criteriaField.ColumnName).Value));
                            }
                            else if (!parameter.MapLine.Parameters.Any(t => t.ColumnSetting != null && t.ColumnSetting.ColumnName == criteriaField.ColumnName))
                            {
                                //We need to manually process the column if the column hasnt been assigned a value and has already been processed
                                ColumnBase childColumn = Map.Columns.First(t => t.Name == criteriaField.ColumnName);
                                // Only columns sequenced before this one are evaluated here, and
                                // entity lookup columns are skipped. The evaluated column is
                                // expected to add its value to processingValues. If no column has
                                // that name, First throws and the outer catch reports the failure.
                                if (childColumn.Sequence < Sequence && !(childColumn is MsCrm2011EntityLookupColumn))
                                {
                                    //Ignore entity lookups while manually grabbing data
                                    childColumn.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);
                                    if (processingValues.Any(t => t.Key == criteriaField.ColumnName))
                                    {
                                        q1.Criteria.AddCondition(new ConditionExpression(criteriaField.Attribute, criteriaField.GetOperator,
                                            processingValues.First(t => t.Key == criteriaField.ColumnName).Value));
                                    }
                                }
                            }
                        }
                    }   
                    
                    #region Build Query based on Destination Rules

                    string organization = string.Empty;

                    // For example, tenant "East" with TechnicalName "org-east" sends the query to
                    // org-east. If no tenant matches tenantName, the Organization property's value
                    // as stored is used.
                    if (_organization == "RUNTIME" || _organization == string.Empty)
                    {
                        //We need to get a runtime organization for this column
                        //We find the tenant that we are executing for and if the technical name for that tenant returns an organization,
                        //we will use that organization for this specific call
                        
                        foreach (var tenant in CrmDestination.Map.Tenants)
                        {
                            if (tenant.Name == tenantName)
                            {
                                organization = tenant.TechnicalName;
                                break;
                            }
                        }
                    }

                    if (organization == string.Empty)
                    {
                        //The runtime has failed, set the organization off the column specifically
                        organization = Organization;
                    }

                    #endregion Build Query
                    
                    //Attempt to find the match and set the into the return values list
                    var data = Instance.CrmHelper.GetQueryResults(organization, q1);
                    if (data.Entities.Count > 0)
                    {
                        // Only the first returned record is used; the query sets no ordering, so
                        // when several match, CRM decides which comes first.
                        Entity entity = data.Entities[0];
                        // Names are split on commas without trimming, so "name, email" produces
                        // the key " email" with a leading space.
                        foreach (var check in _selectedFields.Split(',').ToList())
                        {
                            try
                            {
                                object queryValue = null;
                                if (entity.Attributes.TryGetValue(check, out queryValue))
                                    queryValue = Instance.CrmHelper.GetCrmValue(queryValue);
                                // Every selected field gets an entry: the value stored is the
                                // converted value of that attribute, or an empty string when
                                // the record lacks it.
                                if (queryValue != null)
                                {
                                    _returnValues.Add(new KeyValuePair<string, object>(check, queryValue));
                                }
                                else
                                {
                                    _returnValues.Add(new KeyValuePair<string, object>(check, string.Empty));
                                }
                            }
                            catch (Exception ex)
                            {
                                // The message names the base column, the part before "__"; for
                                // example, "Contact__EMAIL" gives "Contact".
                                throw new Exception(string.Format("Failed to get value for column {0}, field {1} : {2}",
                                    parameter.ColumnSetting.Column.Name.Substring(0, parameter.ColumnSetting.Column.Name.IndexOf("__")),
                                    check, ex.Message));
                            }
                        }
                    }
                    else
                    {
                        //There was no match, assume empty values
                        //throw an error if there is supposed to be a match
                        if (_stopIfNoMatch)
                        {
                            throw new Exception(string.Format("Failed to find records for lookup column {0}", parameter.ColumnSetting.Column.Name.Substring(0, parameter.ColumnSetting.Column.Name.IndexOf("__"))));
                        }

                        foreach (var check in _selectedFields.Split(',').ToList())
                        {
                            _returnValues.Add(new KeyValuePair<string, object>(check, string.Empty));
                        }
                    }

                    // Runs after the list is filled so that siblings receive this query's values
                    // instead of running their own.
                    UpdateColumnValues(processingValues, executer, parameter);
                }

                // Keys are matched case-insensitively. When no key matches, the default pair is
                // returned and the value is null.
                return _returnValues.FirstOrDefault(t => t.Key.ToUpper() == returnString.ToUpper()).Value;
            }
            catch (Exception ex)
            {
                // Every failure, including those thrown above, is rewrapped with the parameter
                // name, so the inner message text is kept in the new one.
                throw new Exception(string.Format("Failed to determine value for column {0}, return field {1} : {2}",
                    parameter.Name, returnString, ex.Message));
            }
        }

        /// <summary>
        /// An empty organization makes GetColumnValue resolve the organization from the running
        /// tenant.
        /// </summary>
        public override void ValidateImportColumn()
        {
            _organization = string.Empty;
        }

        /// <summary>
        /// Leading and trailing underscores are trimmed from each criterion's column name, so
        /// "__Amount__" looks up "Amount". The found column is stored on the criterion, and one
        /// message is added for each criterion whose column is sequenced after this one.
        /// </summary>
        public override string ValidateColumnOrder()
        {
            var returnString = new StringBuilder();
            foreach(var field in CriteriaFields)
            {
                field.ColumnBase = Map.FindColumnByName(field.ColumnName.Trim(new[]{'_'}));
                if (field.ColumnBase.Sequence > Sequence)
                {
                    returnString.AppendFormat("Value of field '{0}' is invalid as it is not set until after this rolling column.", field.ColumnBase.Name);
                }
            }
            return returnString.ToString();
        }

        #endregion

        #region Private Methods

        private void ClearCrmHelper()
        {

        }

        /// <summary>
        /// Rebinds the criteria to the binding source, sorted by RowValue.
        /// </summary>
        public virtual void FillFieldSource(BindingSource bindingSource)
        {
            bindingSource.Clear();

            foreach (var item in _criteria.OrderBy(o => o.RowValue))
            {
                bindingSource.Add(item);
            }
        }
        #endregion
    }
}
