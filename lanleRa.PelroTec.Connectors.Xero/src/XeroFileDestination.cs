/*
 * Builds one accounting entity per map line while a map runs, fills its properties from column
 * values and attaches child entities to their parent. On Send it resolves lookup columns, then
 * writes each entity of a parent line, its children inside it, as an XML file in the configured
 * folder, together with that line's update and delete flags. HandleMapBegin must run first, since
 * it creates the entity list that HandleLineParametersBegin appends to and Send reads.
 * HandleParamterColumnValue always writes into whichever entity was created last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using XeroApi;
using XeroApi.Model;

namespace lanleRa.PelroTec.Connectors.Xero
{
    [DataContract]
    [Destination("Xero File", true, false, false, "xero_file_destination.png")]
    public class XeroFileDestination : XeroDestinationBase
    {
        /// <summary>
        /// Lookup columns gathered from every column value; Send passes them, with the entity list,
        /// to SetEntityLookups.
        /// </summary>
        private List<XeroEntityLookupColumn> _lookupcolumns = new List<XeroEntityLookupColumn>();
        private List<ModelBase> _lookupColumnsEntities = new List<ModelBase>();
        /// <summary>
        /// Entity created for the map line being processed; column values are set on it.
        /// </summary>
        private ModelBase _currentEntity;
        /// <summary>
        /// Parents and sub-entities in creation order. Lookups by type take the first entity whose
        /// full type name matches.
        /// </summary>
        private IList<ModelBase> _entities;
        /// <summary>
        /// The map line each entity in _entities was created for, at the same position.
        /// </summary>
        private IList<MapLine> _entityLines;
        private IList<string> _outputStrings = new List<string>();
        /// <summary>
        /// Folder the XML files are written into; it is joined to the file name with "/".
        /// </summary>
        private string _path;

        [DataMember]
        public virtual string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        [DataMember]
        public virtual string SelectedEntities
        {
            get { return base.SelectedEntities; }
            set { base.SelectedEntities = value; }
        }

        public override IList<string> OutXmlStrings
        {
            get { return _outputStrings; }
        }

        public override bool AllowExportXml
        {
            get { return false; }
        }

        public override IList<Type> ValidColumnTypes()
        {
            return new List<Type> {typeof (XeroEntityLookupColumn)};
        }


        public XeroFileDestination()
        {
        }


        public XeroFileDestination(Map map) : base(map)
        {
        }

        /// <summary>
        /// Starts each map run with empty entity and lookup lists.
        /// </summary>
        public override bool HandleMapBegin()
        {
            _entities = new List<ModelBase>();
            _entityLines = new List<MapLine>();
            _lookupcolumns = new List<XeroEntityLookupColumn>();
            _lookupColumnsEntities = new List<ModelBase>();
            return true;
        }

        public override IList<MapLineParameterOption> HandleGetParameterOptions(MapLineParameter parameter)
        {
            var items = XeroConnector.Helper.GetOptionSetValues(parameter.MapLine.TechnicalValue, parameter.Name);

            return
                items.Select(option => new MapLineParameterOption(parameter) {DisplayValue = $"{option.Key}", ReturnValue = option.Value.ToString()}).ToList();
        }

        public override bool HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
        {
            // A value with a colon has the parent's full type name before it and the sub-entity
            // name after it.
            var entityValues = mapLine.TechnicalValue.Split(':');
            if (entityValues.Count() > 1)
            {
                _currentEntity = XeroConnector.Helper.CreateEntity(entityValues[1]);
                // First throws if no entity of the parent type was created earlier, so a
                // sub-entity line must come after its parent line.
                var entity = _entities.First(x => x.GetType().FullName == entityValues[0]);
                XeroConnector.Helper.AddSubEntityToEntity(entity, _currentEntity);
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
            // Maps the technical name of each grouped parameter to its type string.
            var groupedParams = GetKeyNamesFromMapLine(parameter.MapLine);
            foreach (var pair in groupedParams)
            {
                if (pair.Value == string.Empty)
                {
                    // The column setting deleted is the one for the parameter being ended, not the
                    // grouped one that matched. The deletion runs once for each grouped parameter
                    // with an empty type string.
                    parameter.ColumnSetting.Delete();
                }
            }
            return true;
        }

        public override void HandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo, string tenantName,
            IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues)
        {
            if (parameter.ColumnSetting.Column is XeroEntityLookupColumn)
            {
                // For a lookup column the value returned is the column itself. It is stamped with
                // the tenant and kept so Send can resolve it.
                var column = parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName) as XeroEntityLookupColumn;
                column.Organisation = CurrentTenantBase.TechnicalName;
                var entity = XeroConnector.Helper.CreateEntity(column.Entity);
                if (!_lookupColumnsEntities.Contains(entity))
                {
                    _lookupColumnsEntities.Add(entity);
                }
                _lookupcolumns.Add(column);
            }

            // GetColumnValue runs again here for every column, lookups included, and the result is
            // set on the current entity.
            XeroConnector.Helper.SetProperty(_currentEntity, parameter, parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName), this);
        }


        public override IList<MapLine> HandleGetDefaultDestinationLines()
        {
            return XeroConnector.Helper.GetDefaultMapLines(SelectedEntities, Map);
        }


        public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
        {
            var response = new SendEventArgs(tenantBase);
            response.RunPostTasks = true;
            // Lookups are resolved before any file is written, so the written entities carry the
            // linked records.
            XeroConnector.Helper.SetEntityLookups(tenantBase, current, map, _lookupcolumns, _entities);

            //for each map line we need to find the matching entity and send it out
            foreach (var mapLine in map.Lines)
            {
                var entityValues = mapLine.TechnicalValue.Split(':');
                // A sub-entity is written inside its parent's XML, so only a parent line writes
                // files, one for each entity created for that line.
                if (entityValues.Count() > 1)
                {
                    continue;
                }
                for (var i = 0; i < _entities.Count; i++)
                {
                    if (_entityLines[i] == mapLine)
                    {
                        HandleSend(_entities[i], mapLine, response, current, map, tenantBase.Name);
                    }
                }
            }

            return response;
        }


        public override IList<MapLineParameter> HandleGetDefaultDestinationLineParameters(MapLine line)
        {
            var parameters = new List<MapLineParameter>();
            // The entity to describe is the last segment; for a value without a colon it is the
            // whole value.
            var entityName = line.TechnicalValue.Split(':').Last();
            var entity = XeroHelper.CreateEntity(entityName);
            var fields = XeroConnector.Helper.GetEntityProperties(entity, true);
            var number = 1;
            // Row columns are name, technical name, technical value, type and required flag, and
            // parameters are numbered from 1.
            foreach (DataRow row in fields.Rows)
            {
                var parameter = new MapLineParameter(line)
                {
                    Number = number,
                    Name = row[0].ToString(),
                    TechnicalName = row[1].ToString(),
                    TechnicalValue = row[2].ToString(),
                    IsRequired = Convert.ToBoolean(row[4].ToString()),
                    TypeString = row[3].ToString()
                };
                parameters.Add(parameter);
                number++;
            }
            return parameters;
        }

        public string Serialize<TModel>(TModel itemToSerialise) where TModel : ModelBase
        {
            var xsn = new XmlSerializerNamespaces();
            // An empty prefix and namespace keep xmlns declarations out of the output.
            xsn.Add("", "");
            var serialiser = new XmlSerializer(typeof (TModel));
            var stringBuilder = new StringBuilder();
            using (var sw = new StringWriter(stringBuilder))
            {
                try
                {
                    serialiser.Serialize(sw, itemToSerialise, xsn);
                    sw.Flush();
                }
                catch (Exception)
                {
                    throw;
                }
            }
            // Any serialization exception reaches the caller, so CleanXml only receives complete
            // text.
            return CleanXml(stringBuilder.ToString());
        }

        private static string CleanXml(string xml)
        {
            var el = XElement.Parse(xml);
            // Drops ValidationErrors and Warnings elements, then every element carrying an
            // attribute whose local name is nil, whatever its namespace.
            el.Descendants().Where(n => n.Name == "ValidationErrors" || n.Name == "Warnings").Remove();
            el.Descendants()
                .Where(n => n.Attributes()
                    .Any(attribute => attribute.Name.LocalName == "nil"))
                .Remove();

            return el.ToString();
        }


        public string Serialize2(ModelBase itemsToSerialise)
        {
            var stringBuilder = new StringBuilder();
            // No declaration is written, so the fragment can be embedded raw inside the Xero root
            // element.
            var settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = true,
                Indent = true
            };

            using (var sw = new StringWriter(stringBuilder))
            using (var writer = XmlWriter.Create(sw, settings))
            using (var nav = new ModelTreeNavigator(writer))
            {
                nav.Navigate(itemsToSerialise);
                writer.Flush();
                sw.Flush();
            }

            return stringBuilder.ToString();
        }

        public bool HandleSend(ModelBase modelBase, MapLine mapLine, SendEventArgs args, long current, Map map, string tenantName)
        {
            var fileName =
                $"SC-{map.Id}-{modelBase.ToString().Replace("XeroApi.Model.", "").Replace(":", "")}-{mapLine.Description}-{Count}";
            // The parameterless UTF8Encoding writes no byte order mark.
            using (var writer = new XmlTextWriter(new FileStream(_path + "/" + fileName + ".xml", FileMode.Create), new UTF8Encoding()))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("Xero");
                var xml = Serialize2(modelBase);
                // WriteRaw inserts the fragment unescaped as the first child of Xero.
                writer.WriteRaw(xml);
                // The flags follow the entity as lower-case siblings inside the root.
                writer.WriteElementString("UpdateIfExists", mapLine.UpdateIfExists ? "true" : "false");
                writer.WriteElementString("UpdateBlanks", mapLine.UpdateBlanks ? "true" : "false");
                writer.WriteElementString("ForDelete", mapLine.ForDelete ? "true" : "false");
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();
            }
            
            // Success is always reported; write failures surface only as exceptions.
            args.Success = true;
            return args.Success;
        }

        private static Dictionary<string, string> GetKeyNamesFromMapLine(MapLine mapLine)
        {
            var entityGroupBy = new Dictionary<string, string>();
            foreach (var parameter in mapLine.Parameters)
            {
                // Dictionary.Add throws if two grouped parameters share a technical name.
                if (parameter.ColumnSetting != null && parameter.ColumnSetting.Grouped) entityGroupBy.Add(parameter.TechnicalName, parameter.TypeString);
            }
            return entityGroupBy;
        }
    }
}
