/*
 * Turns each mapped row into in-memory model entities and hands them to the connector helper to
 * create, update or delete. `HandleMapBegin` starts a fresh entity list. For each line,
 * `HandleLineParametersBegin` creates the current entity, attaching a child to an already-created
 * parent, and `HandleParamterColumnValue` sets each property on it while collecting lookup
 * columns. `Send` resolves the collected lookups against the entities before passing them on.
 * Default lines and parameters come from the helper, driven by the `SelectedEntities` text and
 * each entity's property table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using System.Data;
using XeroApi;
using XeroApi.Model;

namespace lanleRa.PelroTec.Connectors.Xero
{
    /// <summary>
    /// Under the data contract only `DataMember` members, such as `SelectedEntities`, are
    /// serialised. `ForDelete`, `UpdateBlanks` and the private fields are not.
    /// </summary>
    [DataContract]
    [Destination("Xero", true, false, false, "xero_destination.png")]
    public class XeroDestination : XeroDestinationBase
    {
        /// <summary>
        /// Redeclared only so it can carry `DataMember`; it forwards to the base property, so both
        /// views share one value.
        /// </summary>
        [DataMember]

        public new string SelectedEntities
        {
            get
            {
                return base.SelectedEntities;
            }

            set
            {
                base.SelectedEntities = value;
            }
        }

        /// <summary>
        /// This is the target of every property write, replaced each time a line begins.
        /// </summary>
        ModelBase _currentEntity;
        /// <summary>
        /// Holds every entity built this run, sub-entities included, in creation order.
        /// `HandleMapBegin` must run before any line or `Send` touches it.
        /// </summary>
        IList<ModelBase> _entities;
        /// <summary>
        /// The map line each entity in `_entities` was built from, at the same position.
        /// </summary>
        IList<MapLine> _entityLines;
        public bool ForDelete;
        /// <summary>
        /// When false, `HandleParameterEnd` deletes the parameter's column setting if any grouped
        /// key's type string is empty.
        /// </summary>
        public bool UpdateBlanks;
        /// <summary>
        /// Lookup columns gathered from each lookup value, later handed to `SetEntityLookups` in
        /// `Send`.
        /// </summary>
        List<XeroEntityLookupColumn> _lookupcolumns = new List<XeroEntityLookupColumn>();
        List<ModelBase> _lookupColumnsEntities = new List<ModelBase>();

        public override bool AllowExportXml
        {
            get
            {
                return false;
            }
        }

        #region Destination Methods

        public XeroDestination()
        {
        }

        public XeroDestination(Map map)
            : base(map)
        {
        }

        public override bool HandleMapBegin()
        {
            _entities = new List<ModelBase>();
            _entityLines = new List<MapLine>();
            _lookupcolumns = new List<XeroEntityLookupColumn>();
            _lookupColumnsEntities = new List<ModelBase>();
            return true;
        }

        /// <summary>
        /// Each option's key becomes the display text and its value the returned string.
        /// </summary>
        public override IList<MapLineParameterOption> HandleGetParameterOptions(MapLineParameter parameter)
        {
            return XeroConnector.Helper.GetOptionSetValues(parameter.MapLine.TechnicalValue, parameter.Name)
                .Select(option => new MapLineParameterOption(parameter)
                {
                    DisplayValue = string.Format("{0}", option.Key),
                    ReturnValue = option.Value.ToString()
                })
                .ToList();
        }

        public override IList<Type> ValidColumnTypes()
        {
            return new List<Type>() { typeof(XeroEntityLookupColumn) };
        }

        /// <summary>
        /// A technical value such as `"Ns.Parent:Child"` creates a Child and attaches it to the
        /// first entity whose type full name is `"Ns.Parent"`. `First` throws when no such parent
        /// has been created, so parent lines must run before their child lines. Without a colon,
        /// the whole value names the entity.
        /// </summary>
        public override bool HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
        {
            
            string[] entityValues = mapLine.TechnicalValue.Split(':');

            if (entityValues.Count() > 1)
            {
                _currentEntity = XeroConnector.Helper.CreateEntity(entityValues[1]);
                var parentEntity = _entities.First(x => x.GetType().FullName == entityValues[0]);
                XeroConnector.Helper.AddSubEntityToEntity(parentEntity, _currentEntity);
                _entities.Add(_currentEntity);
                _entityLines.Add(mapLine);

                return true;
            }

            _currentEntity = XeroConnector.Helper.CreateEntity(mapLine.TechnicalValue);
            _entities.Add(_currentEntity);
            _entityLines.Add(mapLine);

            return true;
        }

        public override bool HandleParameterEnd(MapLineParameter parameter, long lineNo, string tenantName)
        {
            var keys = GetKeyNamesFromMapLine(parameter.MapLine);
            
            if (!UpdateBlanks)
            {
                foreach (var key in keys)
                {
                    if (key.Value == string.Empty)
                        parameter.ColumnSetting.Delete();

                }
            }
             return true;

        }
        public override void HandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo,
            string tenantName, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues)
        {
            // A lookup value is resolved, stamped with the current tenant's technical name and
            // recorded for `Send`.
            if (parameter.ColumnSetting.Column is XeroEntityLookupColumn)
            {
                var column = (parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName)) as XeroEntityLookupColumn;
                column.Organisation = CurrentTenantBase.TechnicalName;

                var entity = XeroConnector.Helper.CreateEntity(column.Entity);
                if (!_lookupColumnsEntities.Contains(entity))
                {
                    _lookupColumnsEntities.Add(entity);
                }
                _lookupcolumns.Add(column);
            }

            // The row is copied into a one-row table of untyped columns so that a Guid parameter's
            // column can be retyped first. A column's `DataType` can't change once the table holds
            // rows, so the retype must come before `Rows.Add`.
            var dt = new DataTable();
            foreach (DataColumn column in parameterRow.Table.Columns)
            {
                dt.Columns.Add(column.ColumnName);
            }

            if (parameter.TypeString == "System.Guid")
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc != null && dc.ColumnName == parameter.TechnicalName)
                        {
                            dc.DataType = typeof(Guid);
                        }
                }
            }

            dt.Rows.Add(parameterRow.ItemArray);

            // The value is read from the copied row, so a Guid parameter arrives typed, and the
            // helper sets it on the current entity.
            XeroConnector.Helper.SetProperty(_currentEntity, parameter, parameter.ColumnSetting.Column.GetColumnValue(parameter, dt.Rows[0], executer, processingValues, tenantName), this);
        }

        public override IList<MapLine> HandleGetDefaultDestinationLines()
        {
            return XeroConnector.Helper.GetDefaultMapLines(SelectedEntities, Map);
        }

        /// <summary>
        /// Only the part after the last colon is used, so a sub-entity line gets its own
        /// properties. Property rows are read by position (0 name, 1 technical name, 2 technical
        /// value, 3 type, 4 required) and numbered from 1. `Convert.ToBoolean` throws unless column
        /// 4 reads `"True"` or `"False"`.
        /// </summary>
        public override IList<MapLineParameter> HandleGetDefaultDestinationLineParameters(MapLine line)
        {
            IList<MapLineParameter> parameters = new List<MapLineParameter>();
            var entity = XeroHelper.CreateEntity((line.TechnicalValue.Split(':')).Last());
            DataTable dtParameters = XeroConnector.Helper.GetEntityProperties(entity, true);
            int i = 1;

            foreach (DataRow dr in dtParameters.Rows)
            {
                var parameter = new MapLineParameter(line)
                {
                    Number = i,
                    Name = dr[0].ToString(),
                    TechnicalName = dr[1].ToString(),
                    TechnicalValue = dr[2].ToString(),
                    IsRequired = Convert.ToBoolean(dr[4].ToString()),
                    TypeString = dr[3].ToString()
                };

                parameters.Add(parameter);
                i++;
            }

            return parameters;
        }

        /// <summary>
        /// Lookups are resolved across all entities first, so the values they fill in are present
        /// before `CreateOrUpdate` receives the line's `UpdateIfExists` and `ForDelete` flags. With
        /// no lines or no entities, the empty args for the tenant are returned.
        /// </summary>
        public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
        {
            var args = new SendEventArgs(tenantBase);

            XeroConnector.Helper.SetEntityLookups(tenantBase, current, map, _lookupcolumns, _entities);
            
            foreach (var line in map.Lines)
            {
                for (int i = 0; i < _entities.Count; i++)
                {
                    if (_entityLines[i] == line)
                    {
                        args = XeroConnector.Helper.CreateOrUpdate(tenantBase, _entities[i], line.UpdateIfExists, line.ForDelete);
                        if (!args.Success)
                            return args;
                    }
                }
            }
            return args;
        }

        #endregion

        /// <summary>
        /// Grouped parameters form the line's key, mapped from technical name to type string.
        /// `ToDictionary` throws if two grouped parameters share a technical name.
        /// </summary>
        private static Dictionary<string, string> GetKeyNamesFromMapLine(MapLine mapLine)
        {
            return mapLine.Parameters
                .Where(parameter => parameter.ColumnSetting != null && parameter.ColumnSetting.Grouped)
                .ToDictionary(parameter => parameter.TechnicalName, parameter => parameter.TypeString);
        }

    }
}
