/*
 * Shared base for the CRM destinations: at design time it lists mappable entities and fields, and
 * at run time it turns mapped rows into SFSendObject records. For each line, HandleLineBegin or
 * HandleGroupedLineBegin creates the current record and picks create, update, upsert or delete
 * from the suffix of the line's technical name. HandleLineParametersBegin sizes the XML field
 * array, HandleParamterColumnValue fills it, and HandleLineParametersEnd attaches it to the record
 * and adds the record to SendObjects. Derived classes decide when the collected records are sent.
 * The field list cached by HandleGetDefaultDestinationLineParameters is reused by
 * HandleSetUpdateIfExits and HandleGetParameterOptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using DevExpress.XtraEditors;
using Newtonsoft.Json;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    [DataContract(IsReference = true)]
    public abstract class SalesForceDestinationBase : DestinationBase
    {
        #region Privates

        /// <summary>
        /// Entity name, or comma-separated entity names such as "Account,Contact", which
        /// HandleGetDefaultDestinationLines splits on commas.
        /// </summary>
        private string _sFObject;
        /// <summary>
        /// Cached result of describing _sFObject; null means it is fetched on the next read of
        /// SalesForceObjectDetail.
        /// </summary>
        private DescribeSObjectResult _sFObjectDetail;
        /// <summary>
        /// Fields of the line most recently loaded by HandleGetDefaultDestinationLineParameters.
        /// </summary>
        private IList<Field> _sObjectFields;

        /// <summary>
        /// Record being built for the current line; it is replaced at each line begin.
        /// </summary>
        private SFSendObject _sendObject;
        private List<SFSendObject> _sendObjects;
        /// <summary>
        /// One element per mapped parameter of the current line, filled in order, with
        /// _sendXmlIndex as the next free slot.
        /// </summary>
        private XmlElement[] _sendXml;
        private int _sendXmlIndex = 0;

        /// <summary>
        /// Comma-separated names of external id fields used to match existing records, e.g.
        /// "ExtId__c,Code__c".
        /// </summary>
        private string _updateField;

        private string _fileName;
        private IList<Type> _copyTypes;

        #endregion

        #region Abstracts

        public abstract bool HandleSend(SFSendObject sFSendObject, SendEventArgs args, long current, Map map, string tenantName);

        #endregion

        #region Properties

        public List<SFSendObject> SendObjects
        {
            get { return _sendObjects; }
            set { _sendObjects = value; }
        }

        public virtual string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// The object (table) you wish to perform this update on.
        /// </summary>
        public virtual string SalesForceObject
        {
            get { return _sFObject; }
            set
            {
                // Changing the entity drops the cached detail so it is described again.
                _sFObject = value;
                _sFObjectDetail = null;
            }
        }

        public IList<Field> SObjectFields
        {
            get { return _sObjectFields; }
            set { _sObjectFields = value; }
        }

        public XmlElement[] SendXml
        {
            get { return _sendXml; }
        }

        public virtual DescribeSObjectResult SalesForceObjectDetail
        {
            get
            {
                // Fetched lazily on first read and then cached. When the lookup reports errors,
                // this read returns null. Whatever the lookup returned stays in the cache, so a
                // null result is fetched again on the next read.
                if (_sFObjectDetail == null)
                {
                    string errors;
                    _sFObjectDetail = SalesForceConnector.Help.GetSFObjectByName(_sFObject, out errors);

                    if (errors != string.Empty)
                    {
                        return null;
                    }
                }

                return _sFObjectDetail;
            }
            set { _sFObjectDetail = value; }
        }

        /// <summary>
        /// Returns the SalesForce Connector
        /// </summary>
        public SalesForceConnector SalesForceConnector
        {
            // Null when Connector is not a SalesForceConnector, because the as cast is used.
            get { return Connector as SalesForceConnector; }
        }

        public string UpdateField
        {
            get { return _updateField; }
            set { _updateField = value; }
        }

        #endregion

        #region Constructors

        public SalesForceDestinationBase()
        {
        }

        public SalesForceDestinationBase(Map map) : base(map)
        {
        }

        #endregion

        #region Methods

        public override bool CheckRequired()
        {
            // The destination counts as complete only once an entity name is set.
            return !(string.IsNullOrEmpty(this._sFObject));
        }

        public override void HandleDerivedSetup()
        {
            // Both are cleared before the base setup runs, so a new destination starts with no
            // entity selected.
            _sFObject = string.Empty;
            _updateField = string.Empty;
            base.HandleDerivedSetup();
        }

        #endregion

        #region Properties

        public override bool AllowTasks
        {
            get { return true; }
        }

        public override bool AllowForDelete
        {
            get { return false; }
        }

        public override bool AllowLocal
        {
            get { return false; }
        }

        public override bool EnforceGroupBy
        {
            get { return false; }
        }


        public override bool EnforceUpdateIfExisting
        {
            get { return false; }
        }

        public override bool AllowUpdateIfExits
        {
            get { return true; }
        }

        public override bool AllowUpdateBlanks
        {
            get { return false; }
        }

        public override bool ImplementCheckRequired
        {
            get { return false; }
        }

        public override string TenantDescriptionPlural
        {
            get { return string.Empty; }
        }

        public override string TenantDescriptionSingular
        {
            get { return string.Empty; }
        }

        public override string LineDescriptionPlural
        {
            get { return "Entities"; }
        }

        public override string LineDescriptionSingular
        {
            get { return "Entity"; }
        }

        public override IList<Type> ValidColumnTypes()
        {
            return new List<Type> {typeof(SalesForceLookupColumn)};
        }

        public override IList<Type> CopyTypes
        {
            get
            {
                // Built on first read and kept in _copyTypes for later reads.
                if (_copyTypes == null)
                {
                    _copyTypes = new List<Type>
                    {
                        typeof(SalesForceBulkDestination),
                        typeof(SalesForceDestination),
                        typeof(SalesForceFileDestination)
                    };
                }

                return _copyTypes;
            }
        }

        public override IList<String> OutXmlStrings
        {
            get { return new List<string>(); }
        }

        public override bool AllowTenantAmendmentForValidationTasks
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Overrides

        #region Map Events

        public override bool HandleMapBegin()
        {
            return true;
        }

        #endregion

        #region Line Events

        /// <summary>
        /// The checks run in the order delete, update, then upsert, so the first suffix found wins.
        /// For example, "Account_createable" gives upsert when UpdateIfExists is set and create
        /// when it is not. Any name that matches no check also becomes create. UpdateField comes
        /// from the line's TechnicalValue, which HandleGetDefaultDestinationLineParameters sets to
        /// the external id list.
        /// </summary>
        public override bool HandleLineBegin(MapLine mapLine, DataRow[] rows)
        {
            _sendObject = new SFSendObject
            {
                SFObject = new sObject(),
                UpdateField = mapLine.TechnicalValue,
                UpdateBlanks = mapLine.UpdateBlanks,
                GroupedColumns = string.Empty
            };

            if (mapLine.TechnicalName.Contains("_deleteable"))
            {
                _sendObject.SFUpdateType = SFHelper.UpdateType.delete;
                return true;
            }

            if (mapLine.TechnicalName.Contains("_updateable"))
            {
                _sendObject.SFUpdateType = SFHelper.UpdateType.update;
                return true;
            }

            if (mapLine.UpdateIfExists && mapLine.TechnicalName.Contains("_createable"))
            {
                _sendObject.SFUpdateType = SFHelper.UpdateType.upsert;
                return true;
            }

            _sendObject.SFUpdateType = SFHelper.UpdateType.create;
  
            return true;
        }


        /// <summary>
        /// Uses the same type selection as HandleLineBegin, but also records which parameters are
        /// grouped.
        /// </summary>
        public override bool HandleGroupedLineBegin(MapLine mapLine)
        {
            _sendObject = new SFSendObject
            {
                SFObject = new sObject(),
                UpdateField = mapLine.TechnicalValue,
                UpdateBlanks = mapLine.UpdateBlanks,
                GroupedColumns = string.Empty
            };

            // Joins the grouped parameter names with commas; e.g. grouped AccountNumber and Name
            // give "AccountNumber,Name". With nothing grouped the string stays empty.
            foreach (MapLineParameter parameter in mapLine.Parameters.Where(t=> t.ColumnSetting.Grouped))
                _sendObject.GroupedColumns += (_sendObject.GroupedColumns.Length == 0 ? "" : ",") + parameter.TechnicalName;
  
            if (mapLine.TechnicalName.Contains("_deleteable"))
            {
                _sendObject.SFUpdateType = SFHelper.UpdateType.delete;
                return true;
            }


            if (mapLine.TechnicalName.Contains("_updateable"))
            {
                _sendObject.SFUpdateType = SFHelper.UpdateType.update;
                return true;
            }

            if (mapLine.UpdateIfExists && mapLine.TechnicalName.Contains("_createable"))
            {
                _sendObject.SFUpdateType = SFHelper.UpdateType.upsert;
                return true;
            }

            _sendObject.SFUpdateType = SFHelper.UpdateType.create;
            return true;
        }

        public override bool HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
        {
            // Must run before any parameter value arrives: it allocates one slot per parameter and
            // resets the write position.
            _sendXml = new XmlElement[mapLine.Parameters.Count];
            _sendXmlIndex = 0;
            return true;
        }

        public override bool HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName)
        {
            if (_sendObjects == null)
            {
                _sendObjects = new List<SFSendObject>();
            }

            // The entity type is the technical name up to its last underscore. So
            // "My_Obj__c_updateable" gives "My_Obj__c", and underscores inside the entity name
            // survive.
            _sendObject.SFObject.type = mapLine.TechnicalName.Substring(0,mapLine.TechnicalName.LastIndexOf("_"));
            // Slots for parameters that received no value stay null in the array.
            _sendObject.SFObject.Any = _sendXml;

            _sendObjects.Add(_sendObject);

            return true;
        }

        #endregion

        #region Line Parameter Events

        public override bool HandleParameterBegin(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

        public override bool HandleParameterEnd(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

        #endregion


        #region Line Parameter retrieval

        public override void HandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo, string tenantName, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues)
        {
            // Values arrive in call order and fill _sendXml one slot at a time. The array has one
            // slot per parameter, so at most one value per parameter is expected. Nothing is
            // recorded when no line has begun.
            if (_sendObject == null)
            {
                return;
            }

            // The column value is turned into text with ToString. The element also records whether
            // the field is required and which source column supplied it.
            _sendXml[_sendXmlIndex++] = GetNewXmlElement(parameter.TechnicalName,
               parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer,processingValues, tenantName).ToString(),
               parameter.IsRequired, parameter.ColumnSettingColumnName);
        }


        public override void HandleUnMappedColumnValue(ColumnBase columnBase, DataRow parameterRow)
        {

        }

        #endregion

        #region RunEnded

        /// <summary>
        /// Empty here; SalesForceBulkDestination overrides it to send its batches.
        /// </summary>
        public override void HandleRunEnded()
        {

        }

        #endregion

        #region Design

        /// <summary>
        /// Builds up to three lines for each entity listed in _sFObject. LineNumber and Sequence
        /// use the running count, so numbering continues across entities: Account with create,
        /// update and delete gets 1 to 3, and Contact then starts at 4. Entities the lookup does
        /// not return are skipped, and lookup errors are not reported.
        /// </summary>
        public override IList<MapLine> HandleGetDefaultDestinationLines()
        {
            List<MapLine> result = new List<MapLine>();

            if (String.IsNullOrEmpty(_sFObject))
            {
                return result;
            }

            var entities = _sFObject.Split(',');

            foreach (var entity in entities)
            {
                string errors;
                var dominantEntityObject = SalesForceConnector.Help.GetLiveSObjectByName(entity.Trim(), out errors);

                // An entity listed in the connector's DuplicateEntities gets that entry's label in
                // the line descriptions.
                if (dominantEntityObject != null && ((SalesForceConnector)Connector).DuplicateEntities.Any(x => x.EntityName == dominantEntityObject.name))
                    dominantEntityObject.label = ((SalesForceConnector)Connector).DuplicateEntities.First(x => x.EntityName == dominantEntityObject.name).EntityLabel;

                if (dominantEntityObject != null)
                {
                    if (dominantEntityObject.createable)
                    {
                        result.Add(new MapLine(Map)
                        {
                            Description = "Create " + dominantEntityObject.label,
                            Grouped = false,
                            LineNumber = result.Count + 1,
                            TechnicalName = dominantEntityObject.name + "_createable",
                            Allowed = true,
                            Sequence = result.Count + 1
                        });
                    }

                    if (dominantEntityObject.updateable)
                    {
                        result.Add(new MapLine(Map)
                        {
                            Description = "Update " + dominantEntityObject.label,
                            Grouped = false,
                            LineNumber = result.Count + 1,
                            TechnicalName = dominantEntityObject.name + "_updateable",
                            Allowed = true,
                            Sequence = result.Count + 1
                        });
                    }

                    if (dominantEntityObject.deletable)
                    {
                        result.Add(new MapLine(Map)
                        {
                            Description = "Delete " + dominantEntityObject.label,
                            Grouped = false,
                            LineNumber = result.Count + 1,
                            TechnicalName = dominantEntityObject.name + "_deleteable",
                            Allowed = true,
                            Sequence = result.Count + 1
                        });
                    }
                }
            }


            return result;
        }


        /// <summary>
        /// Lists the fields of the line's entity as parameters, resetting UpdateField and the
        /// cached field list on each call. The entity name is the technical name with its suffix
        /// removed. Numbers count only the fields that are kept, so skipped fields leave no gaps.
        /// On lookup errors an empty list is returned and no message is shown.
        /// </summary>
        public override IList<MapLineParameter> HandleGetDefaultDestinationLineParameters(MapLine line)
        {
            List<MapLineParameter> result = new List<MapLineParameter>();

            UpdateField = string.Empty;
            int parameterNumber = 0;

            _sObjectFields = new List<Field>();

            var lineTechnicalName = line.TechnicalName.Replace("_createable", "").Replace("_updateable", "").Replace("_deleteable", "");

            string sErrors;
            var selectedObject = SalesForceConnector.Help.GetSFObjectByName(lineTechnicalName, out sErrors);

            if (sErrors != string.Empty)
            {
                return result;
            }

            foreach (Field sObjectField in selectedObject.fields)
            {
                // This condition reduces to "updateable or not defaulted on create", so a
                // read-only field with no default is still offered.
                if (sObjectField.updateable || (!sObjectField.updateable && !sObjectField.defaultedOnCreate))
                {
                    _sObjectFields.Add(sObjectField);

                    var param = new MapLineParameter(line)
                    {
                        Number = parameterNumber,
                        TechnicalName = sObjectField.name,
                        Name = sObjectField.label,
                        IsRequired =  IsFieldRequired(sObjectField, line),
                        TypeString = SalesForceConnector.Help.GetFieldType(selectedObject.name, sObjectField.name).ToString()
                    };

                    result.Add(param);

                    // Required external ids are collected into UpdateField; e.g. required ExtId__c
                    // and Code__c give "ExtId__c,Code__c". The Contains check keeps a name from
                    // being appended twice.
                    if (param.IsRequired && sObjectField.externalId)
                    {
                        if (!UpdateField.Split(',').Contains(sObjectField.name))
                                UpdateField += (string.IsNullOrEmpty(UpdateField) ? "" : ",") + sObjectField.name;
                    }

                    ++parameterNumber;
                }
                else
                {
                    // The fields left here are read-only and defaulted on create. They are kept
                    // only as lookup keys: idLookup fields on any line, and external ids only on
                    // update and delete lines.
                    if (sObjectField.idLookup || ( sObjectField.externalId && (line.TechnicalName.Contains("updateable") || line.TechnicalName.Contains("deleteable")) ) )
                    {
                        _sObjectFields.Add(sObjectField);
                        var param = new MapLineParameter(line)
                        {
                            Number = parameterNumber,
                            TechnicalName = sObjectField.name,
                            Name = sObjectField.label,
                            IsRequired = IsFieldRequired(sObjectField, line),
                            TypeString = SalesForceConnector.Help.GetFieldType(selectedObject.name, sObjectField.name).ToString()
                        };

                        result.Add(param);

                        if (param.IsRequired && sObjectField.externalId)
                        {
                            if (!UpdateField.Split(',').Contains(sObjectField.name))
                                UpdateField += (string.IsNullOrEmpty(UpdateField) ? "" : ",") + sObjectField.name;
                        }

                        ++parameterNumber;
                    }
                }
            }

            // The warning appears only when the lookup succeeded but no field qualified.
            if (result.Count == 0)
            {
                XtraMessageBox.Show("There are no available fields on this SalesForce entity.", "SalesForce", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            // Storing the list on the line lets HandleLineBegin copy it into each record's
            // UpdateField at run time.
            line.TechnicalValue = UpdateField;

            return result;
        }

        public override IList<ColumnBase> HandleGetDestinationDefinedSourceColumns(MapLine line)
        {
            return new List<ColumnBase>();
        }

        public override TenantBase GetTenantType()
        {
            return new SalesForceTenant();
        }


        public override bool Validate()
        {
            return true;
        }


        #endregion

        #region Send

        /// <summary>
        /// Sends all records collected so far in one call, with the map's key columns. Success
        /// means Help.Send returned an empty error string. The list is cleared afterwards so the
        /// next call starts empty.
        /// </summary>
        public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
        {
            var result = new SendEventArgs(new SalesForceTenant())
            {
                RunPostTasks = true
            };

            var errors = string.Empty;

            if (_sendObjects != null)
            {
                SalesForceConnector.Help.Send(_sendObjects, out errors, map.KeyColumns);
            }

            result.Success = errors == string.Empty;
            result.Error = errors;

            _sendObjects = null;

            return result;
        }

        #endregion

        public override TenantBase CreateDefinedDestinationTenant(string destination)
        {
            return new SalesForceTenant();
        }

        #region Copy

        public override void Copy(DestinationBase destination)
        {
            // Copies only the entity name. The cast throws InvalidCastException if the source is
            // not a SalesForceDestinationBase.
            var destinationCopy = (SalesForceDestinationBase)destination;
            _sFObject = destinationCopy.SalesForceObject;
            _sFObjectDetail = null;
        }

        #endregion

        #region HandleSetUpdateIfExits

        /// <summary>
        /// Update lines always match existing records, delete lines never do, and create lines keep
        /// the user's choice. The method reads _sObjectFields, so
        /// HandleGetDefaultDestinationLineParameters must already have run for the line.
        /// </summary>
        public override void HandleSetUpdateIfExits(MapLine line)
        {
            if (line.TechnicalName.Contains("_updateable"))
            {
                line.UpdateIfExists = true;
            } else if (line.TechnicalName.Contains("_deleteable"))
            {
                line.UpdateIfExists = false;
            }

            if (line.UpdateIfExists)
            {
                foreach (var sObjectField in _sObjectFields)
                {
                    if (sObjectField.externalId)
                    {
                        if (!UpdateField.Split(',').Contains(sObjectField.name))
                        {
                            UpdateField += (string.IsNullOrEmpty(UpdateField) ? "" : ",") + sObjectField.name;
                        }
                        try
                        {
                            // First throws when no parameter has this field's name; the empty
                            // catch leaves such fields unmarked.
                            line.Parameters.Where(t => t.TechnicalName == sObjectField.name).First().IsRequired = true;
                        }
                        catch { }
                    }
                }

                // Stored on the line, as HandleGetDefaultDestinationLineParameters does, so the
                // upsert at run time is keyed on the external ids.
                line.TechnicalValue = UpdateField;
                return;
            }
            // When existing records are not matched, external ids are still added to UpdateField,
            // but no parameter is made required.
            foreach (var sObjectField in _sObjectFields)
            {
                if (sObjectField.externalId)
                {
                    if (!UpdateField.Split(',').Contains(sObjectField.name))
                    {
                        UpdateField += (string.IsNullOrEmpty(UpdateField) ? "" : ",") + sObjectField.name;
                    }
                }
            }
        }

        #endregion

        #region HandleSetForDelete

        public override void HandleSetForDelete(MapLine line)
        {
            // Only delete lines are flagged for delete.
            line.ForDelete = line.TechnicalName.Contains("_deleteable");
        }

        #endregion

        public override void HandleMappingFinalised(MapLine line)
        {

        }



        #region Tenant

        /// <summary>
        /// Creates a default list of tenants.
        /// </summary>
        /// <param name="selectedCount">The number of tenants selected</param>
        /// <returns></returns>
        public override IList<TenantBase> HandleGetDefaultTenants(int selectedCount)
        {
            // Always returns one selected tenant, whatever selectedCount is.
            SalesForceTenant sfTenant = new SalesForceTenant(Map)
            {
                Selected = true,
                Name = "SalesForce",
                ServerName = "SalesForce",
                TechnicalName = string.Empty
            };

            return new List<TenantBase> { sfTenant };
        }

        #endregion

        #region Utility Methods

        public override IList<MapLineParameterOption> HandleGetParameterOptions(MapLineParameter parameter)
        {
            // Offers the picklist values of the parameter's field from the cached field list,
            // showing the value when the label is null. Any failure, such as no cached list, no
            // matching field or no picklist, yields an empty list.
            var parameterOptions = new List<MapLineParameterOption>();
            try
            {

                var parameterValues = _sObjectFields.Where(f => f.name == parameter.TechnicalName).First();

                foreach (PicklistEntry pl in parameterValues.picklistValues)
                {
                    parameterOptions.Add(new MapLineParameterOption
                    {
                        DisplayValue = pl.label ?? pl.value,
                        ReturnValue = pl.value
                    });
                }
            }
            catch (Exception)
            { }
            return parameterOptions;
        }

        #endregion

        #region HandleLineCheckRecords

        public override bool HandleLineCheckRecords(MapLine line)
        {
            return true;
        }

        #endregion

        #endregion

        #region Abstract methods

        public override bool AllowTenantModification()
        {
            return false;
        }

        public override bool AllowExportXml
        {
            get { return false; }
        }

        public override string GetDestinationDetails()
        {
            return "Sales Force Update";
        }

        public override void UpdateMapTenants(InvalidImportObject importObject)
        {
        }

        public override IList<Type> GetDestinationMappings()
        {
            return new List<Type>();
        }

        public override void ValidateImportDestination()
        {
          
        }

        public override bool GetMapLineUpdateIfExists(MapLine line)
        {
            // This method and the three below it return a class-wide flag and ignore the line.
            return AllowUpdateIfExits;
        }

        public override bool GetMapLineUpdateBlankData(MapLine line)
        {
            return AllowUpdateBlanks;
        }

        public override bool GetMapLineEnforceGroup(MapLine line)
        {
            return EnforceGroupBy;
        }

        public override bool GetMapLineForDelete(MapLine line)
        {
            return AllowForDelete;
        }

        #endregion


        #region Methods

        /// <summary>
        /// Each element gets its own XmlDocument. For example, ("Name", "Acme", true, "CustName")
        /// gives &lt;Name Required="Y" Source="CustName"&gt;Acme&lt;/Name&gt;. The element name
        /// must be a valid XML name, or CreateElement throws.
        /// </summary>
        public XmlElement GetNewXmlElement(string Name, string nodeValue, bool required, string source)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement element = xmlDoc.CreateElement(Name);
            element.InnerText = nodeValue;
            XmlAttribute xmlReq = xmlDoc.CreateAttribute("Required");
            xmlReq.InnerText = required ? "Y" : "N";
            element.Attributes.Append(xmlReq);
            XmlAttribute xmlSource = xmlDoc.CreateAttribute("Source");
            xmlSource.InnerText = source;
            element.Attributes.Append(xmlSource);

            return element;
        }


        /// <summary>
        /// A non-nillable field is always required. A nillable external id is required only when
        /// the line matches existing records, and any other field is optional. For example, a
        /// nillable ExtId__c is required on an upsert line but not on a plain create line.
        /// </summary>
        public bool IsFieldRequired(Field field,MapLine line)
        {
            if (field.nillable == false)
                return true;
            else
                if (field.externalId)
                {
                    if (line.UpdateIfExists)
                        return true;
                    else return false;
                }

                else return false;

        }

        #endregion

    }
}
