/*
 * Configures the accounting-service destination. The stored entity selection drives the default
 * map lines, and each line's parameters come from the properties of an entity created for that
 * line. During a run, HandleLineParametersBegin creates one entity per line and appends it to a
 * list that all lines share. A line whose technical value has a colon makes a child entity and
 * attaches it to an earlier entity whose full type name matches the part before the colon, so
 * parent lines must run before their child lines. Most other engine hooks return fixed flags or do
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using XeroApi.Model;

namespace lanleRa.PelroTec.Connectors.Xero
{
    [DataContractAttribute(IsReference = true)]
    public class XeroDestinationBase : DestinationBase
    {
        private const string LINE_DESCRIPTION_SINGULAR = "Xero Line";
        private const string LINE_DESCRIPTION_PLURAL = "Xero Lines";
        private const string TENANT_DESCRIPTION_SINGULAR = "Xero Destination";
        private const string TENANT_DESCRIPTION_PLURAL = "Xero Destinations";
        private const string XERO_TENANT_NAME = "Xero";
        
        /// <summary>
        /// Comma-free selection string as stored by the UI; Validate and CheckRequired fail while
        /// it is null or empty, and HandleDerivedSetup resets it to empty.
        /// </summary>
        private string _selectedEntities;
        private XeroHelper _helper;
        /// <summary>
        /// Entities created so far in the run, in line order; child lines look up their parent here
        /// by full type name, and children are added too, so a child can be the parent of a later
        /// line.
        /// </summary>
        private IList<ModelBase> _entities = new List<ModelBase>();
        /// <summary>
        /// The entity created for the line currently being processed, replaced at each
        /// HandleLineParametersBegin.
        /// </summary>
        private ModelBase _currentEntity;
        private IList<Type> _copyTypes = new List<Type>();

        public string SelectedEntities
        {
            get => _selectedEntities;
            set => _selectedEntities = value;
        }

        public XeroHelper XeroHelper
        {
            get
            {
                // Created on first access from the connector's key and certificate, then reused;
                // if Connector is not a XeroConnector the cast yields null and this access throws.
                if (_helper == null) 
                    _helper = new XeroHelper(XeroConnector.ConsumerKey, XeroConnector.CertificateBinary, XeroConnector.CertificatePassword);
                return _helper;
            }
        }

        public XeroConnector XeroConnector => Connector as XeroConnector;

        public override bool AllowExportXml => false;

        public override IList<Type> ValidColumnTypes()
        {
            return new List<Type>() { typeof(XeroEntityLookupColumn) };
        }

        public override bool AllowLocal => false;

        public override bool AllowForDelete => false;

        public override bool AllowTenantAmendmentForValidationTasks => false;

        public override bool AllowTasks => true;

        public override bool AllowUpdateBlanks => true;

        public override bool AllowUpdateIfExits => true;

        public override IList<Type> CopyTypes
        {
            get
            {
                // Filled only when null or empty, so the list is built once and the same instance
                // is returned afterwards.
                if (_copyTypes == null || _copyTypes.Count == 0) 
                    _copyTypes = new List<Type>()  { typeof(XeroDestination), typeof(XeroFileDestination) };
                return _copyTypes;
            }
        }

        public override bool EnforceGroupBy => false;

        public override bool EnforceUpdateIfExisting => false;

        public override bool ImplementCheckRequired => false;

        public override string LineDescriptionPlural => LINE_DESCRIPTION_PLURAL;

        public override string LineDescriptionSingular => LINE_DESCRIPTION_SINGULAR;

        public override IList<string> OutXmlStrings => new List<string>() ;

        public override string TenantDescriptionPlural => TENANT_DESCRIPTION_PLURAL;

        public override string TenantDescriptionSingular => TENANT_DESCRIPTION_SINGULAR;

        public XeroDestinationBase()
        {

        }

        public XeroDestinationBase(Map map) : base(map)
        {

        }

        public override bool AllowTenantModification()
        {
            return false;
        }

        public override bool CheckRequired()
        {
            // Same test as Validate: a destination with no selected entities is incomplete.
            return !string.IsNullOrEmpty(_selectedEntities);
        }

        public override void Copy(DestinationBase destination)
        {
            // The cast throws if the argument is not a XeroDestinationBase; only the entity
            // selection is copied across.
            var newDestination = (XeroDestinationBase)destination;
            _selectedEntities = newDestination.SelectedEntities;
        }

        public override TenantBase CreateDefinedDestinationTenant(string destination)
        {
            return new XeroTenant();
        }

        public override string GetDestinationDetails()
        {
            return SelectedEntities;
        }

        public override string GetDestinationJson()
        {
            return string.Empty;
        }


        public override string GetDestinationDetailUrl()
        {
            return string.Empty;
        }

        public override void UpdateDestinationJson(string json)
        {
        }

        public override string HandleStartDestinationRun()
        {
            return string.Empty;
        }

        public override IList<Type> GetDestinationMappings()
        {
            return new List<Type>();
        }

        /// <summary>
        /// The per-line settings ignore the line and return the destination-wide flags, so every
        /// line gets the same update, blank-update and delete behaviour.
        /// </summary>
        public override bool GetMapLineUpdateIfExists(MapLine line)
        {
            return AllowUpdateIfExits;
        }

        public override bool GetMapLineEnforceUpdateIfExists(MapLine line)
        {
            return EnforceUpdateIfExisting;
        }

        public override bool GetMapLineUpdateBlankData(MapLine line)
        {
            return AllowUpdateBlanks;
        }

        public override bool GetMapLineForDelete(MapLine line)
        {
            return AllowForDelete;
        }

        public override TenantBase GetTenantType()
        {
            return new XeroTenant();
        }

        public override void HandleDerivedSetup()
        {
            // Clears the selection before the base setup runs, so a newly set-up destination
            // starts invalid until entities are chosen.
            _selectedEntities = string.Empty;

            base.HandleDerivedSetup();
        }

        public override void HandleSetUpdateIfExits(MapLine line)
        {
            // Switching update-if-exists on forces delete off; switching it off leaves ForDelete
            // as it was.
            if (line.UpdateIfExists)
            {
                line.ForDelete = false;
            }
        }

        public override void HandleSetForDelete(MapLine line)
        {
        }

        public override void HandleMappingFinalised(MapLine line)
        {

        }

        public override IList<TenantBase> HandleGetDefaultTenants(int selectedCount)
        {
            var tenants = new List<TenantBase>();
            // Always returns one selected tenant, whatever selectedCount is.
            var tenant = new XeroTenant { ServerName = XERO_TENANT_NAME, TechnicalName = string.Empty, Name = XERO_TENANT_NAME, Selected = true };
            tenants.Add(tenant);
            return tenants;
        }

        public override IList<MapLineParameterOption> HandleGetParameterOptions(MapLineParameter parameter)
        {
            // Options are looked up by the line's technical value and the parameter name; each key
            // becomes the shown text and each value its string form, for example key "A" with
            // value 2 gives DisplayValue "A" and ReturnValue "2".
            var options = XeroConnector.Helper.GetOptionSetValues(parameter.MapLine.TechnicalValue,parameter.Name);

            return options.Select(option => new MapLineParameterOption(parameter)
            {
                DisplayValue = $"{option.Key}",
                ReturnValue = option.Value.ToString()
            }).ToList();
        }

        public override bool HandleLineCheckRecords(MapLine line)
        {
            return true;
        }

        public override bool HandleMapBegin()
        {
            return true;
        }

        public override bool HandleLineBegin(MapLine mapLine, DataRow[] rows)
        {
            return true;
        }

        public override bool HandleGroupedLineBegin(MapLine mapLine)
        {
            return true;
        }

        public override bool HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
        {
            // A technical value "P:C" marks C as a child of the entity type P; a value with no
            // colon is a top-level entity, and any parts after the second are ignored.
            var entityValues = mapLine.TechnicalValue.Split(':');

            if (entityValues.Count() > 1)
            {
                _currentEntity = XeroConnector.Helper.CreateEntity(entityValues[1]);
                // First throws when no earlier line created an entity of type P; with several, the
                // earliest created one becomes the parent.
                var parentEntity = _entities.First(x => x.GetType().FullName == entityValues[0]);
                XeroConnector.Helper.AddSubEntityToEntity(parentEntity, _currentEntity);
                _entities.Add(_currentEntity);
            }
            else
            {
                _currentEntity = XeroConnector.Helper.CreateEntity(mapLine.TechnicalValue);
                _entities.Add(_currentEntity);
            }

            return true;
        }

        public override bool HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName)
        {
            return true;
        }

        public override bool HandleParameterBegin(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

        public override bool HandleParameterEnd(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

        public override void HandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo, string tenantName, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues)
        {
        }

        public override void HandleUnMappedColumnValue(ColumnBase columnBase, DataRow parameterRow)
        {
        }

        public override void HandleRunEnded()
        {
        }

        public override IList<MapLine> HandleGetDefaultDestinationLines()
        {
            // Lines come from the helper and depend on SelectedEntities, so they change whenever
            // the selection does.
            return XeroConnector.Helper.GetDefaultMapLines(SelectedEntities, Map);
        }

        public override IList<MapLineParameter> HandleGetDefaultDestinationLineParameters(MapLine line)
        {
            IList<MapLineParameter> parameters = new List<MapLineParameter>();

            // Only the text after the last colon is used, so a child line "P:C" gets the
            // properties of C, not of P.
            var entity = XeroHelper.CreateEntity(line.TechnicalValue.Split(':').Last());
            var parameterList = XeroConnector.Helper.GetEntityProperties(entity,true);
            int parameterListNumber = 1;
            // Row cells are read by position: 0 name, 1 technical name, 2 technical value, 3 type
            // string, 4 required flag; the flag must parse as a boolean ("True" or "False") or
            // Convert.ToBoolean throws. Numbers run from 1 in row order.
            foreach (DataRow row in parameterList.Rows)
            {
                {
                    MapLineParameter parameter = new MapLineParameter(line)
                    {
                        Number = parameterListNumber,
                        Name = row[0].ToString(),
                        TechnicalName = row[1].ToString(),
                        TechnicalValue = row[2].ToString(),
                        IsRequired = Convert.ToBoolean(row[4].ToString()),
                        TypeString = row[3].ToString()
                    };
                    
                    parameters.Add(parameter);
                    parameterListNumber += 1;
                }
            }
            return parameters;
        }

        public override IList<ColumnBase> HandleGetDestinationDefinedSourceColumns(MapLine line)
        {
            return new List<ColumnBase>();
        }

        public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
        {
            return null;
        }

        public override void UpdateMapTenants(InvalidImportObject importObject)
        {
        }

        public override bool Validate()
        {
            return !string.IsNullOrEmpty(SelectedEntities);
        }

        public override void ValidateImportDestination()
        {
        }
    }
}
