/*
 * Turns a map's lines and parameters into a tree of NAV messages and delivers them to a NAV web
 * service or to zipped XML files. During a run, HandleMapBegin starts an empty message list. Each
 * line then opens a main, delete or child message, and each parameter adds a field or a lookup to
 * the message that line opened. So _newMessage, _currentMessage and _currentField carry state
 * between the handler calls, and they must be set in that order. Send hands the whole list to the
 * service through a proxy built from the connector settings, or writes one XML entry per top-level
 * message. At design time the same proxy lists lines, parameters and options, and each line's
 * TechnicalValue packs its header line, header property, main flag and delete flag as four
 * semicolon-separated parts.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.Nav
{
    /// <summary>
    /// Only the members marked DataMember (service name, service type, file flag and file path) are
    /// kept when the destination is saved; the message-building fields are rebuilt from
    /// HandleMapBegin on.
    /// </summary>
    [DataContract]
    [DestinationAttribute("Dynamics NAV/D365 BC", true, true, false, "nav_destination.png")]
    public class MsNavDestination : DestinationBase
    {
        private string _serviceName;
        private string _displayUrl;
        /// <summary>
        /// _headerLine and _headerProperty hold the first two parts of the current line's
        /// TechnicalValue, and _isMainLine holds its third part.
        /// </summary>
        private string _headerLine;
        private string _headerProperty;
        private bool _isMainLine;
        private SystemServiceHelper _systemHelper;
        /// <summary>
        /// Holds the top-level messages for the run; child lines are not in this list but in the
        /// ClassLines of the top-level message before them.
        /// </summary>
        private IList<NavMessage> _messages;
        /// <summary>
        /// _newMessage is the latest main or delete message, which later child lines attach to;
        /// _currentMessage is the one whose fields and key names are being filled, either
        /// _newMessage or one of its child lines.
        /// </summary>
        private NavMessage _newMessage;
        private NavMessage _currentMessage;
        /// <summary>
        /// Built by HandleParameterBegin, filled by the column handler, then added to
        /// _currentMessage by HandleParameterEnd.
        /// </summary>
        private NavField _currentField;
        private DynamicProxyHelper _proxyHelper;
        private MsNavConnector _connector;
        /// <summary>
        /// Second table from the last GetLineParametersWithOptions call, read by
        /// HandleGetParameterOptions.
        /// </summary>
        private DataTable _parameterOptions;
        private MsNavHelper.NavServiceTypes _serviceType;
        private bool _toFile;
        private string _filePath;

        #region Properties

        [DataMember]
        public string ServiceName
        {
            get { return _serviceName; }
            set { _serviceName = value; }
        }

        [DataMember]
        public MsNavHelper.NavServiceTypes ServiceType
        {
            get { return _serviceType; }
            set { _serviceType = value; }
        }

        [DataMember]
        public bool ToFile
        {
            get { return _toFile; }
            set { _toFile = value; }
        }

        [DataMember]
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        /// <summary>
        /// Rebuilt on every read: the connector's service URL, a slash if it lacks one, the service
        /// type's enum name, a slash and the service name, so base B with type Page and service
        /// Customer gives B/Page/Customer. It is empty when the connector, its URL or the service
        /// name is missing.
        /// </summary>
        public string DisplayUrl
        {
            get
            {
                if (MsNavConnector != null && !string.IsNullOrEmpty(MsNavConnector.ServiceUrl) && !string.IsNullOrEmpty(_serviceName))
                {
                    _displayUrl = MsNavConnector.ServiceUrl;
                    if (!_displayUrl.EndsWith("/"))
                    {
                        _displayUrl = _displayUrl + "/";
                    }
                    _displayUrl = _displayUrl + _serviceType + "/" + _serviceName;
                }
                else
                {
                    _displayUrl = string.Empty;
                }
                return _displayUrl;
            }
        }

        /// <summary>
        /// Built once, on first read, from the connector's authentication settings and the
        /// DisplayUrl of that moment. Later changes to the service or connector are not seen until
        /// ClearSettings or Dispose drops it. MsNavConnector must be non-null here.
        /// </summary>
        public DynamicProxyHelper ProxyHelper
        {
            get
            {
                if (_proxyHelper == null)
                {
                    _proxyHelper = new DynamicProxyHelper((int)MsNavConnector.AuthenticationType, _serviceName, DisplayUrl, MsNavConnector.UseCredentials, MsNavConnector.UseNtlm, MsNavConnector.Domain, MsNavConnector.UserName, MsNavConnector.Password, 2);
                }
                return _proxyHelper;
            }
        }

        /// <summary>
        /// Caches the base Connector cast to MsNavConnector; if the cast gives null, it is tried
        /// again on the next read.
        /// </summary>
        public MsNavConnector MsNavConnector
        {
            get
            {
                if (_connector == null)
                {
                    _connector = Connector as MsNavConnector;
                }
                return _connector;
            }
        }

        public SystemServiceHelper SystemServiceHelper
        {
            get
            {
                return _systemHelper ?? (_systemHelper = new SystemServiceHelper());
            }
        }

        #endregion Properties

        #region Constructors

        public MsNavDestination(Map map)
            : base(map)
        {
        }

        public MsNavDestination()
        {
        }

        #endregion Constructors

        /// <summary>
        /// A service name is always needed; a file path is needed only when the messages go to a
        /// file.
        /// </summary>
        public override bool CheckRequired()
        {
            return !string.IsNullOrEmpty(_serviceName) && (!_toFile || !string.IsNullOrEmpty(_filePath));
        }

        #region Override Methods

        /// <summary>
        /// Resets the saved settings to a blank Page service sent straight to NAV before the base
        /// setup runs.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _serviceName = string.Empty;
            _serviceType = MsNavHelper.NavServiceTypes.Page;
            _toFile = false;
            _filePath = string.Empty;
            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Starts a fresh message list so each run sends only its own messages.
        /// </summary>
        public override bool HandleMapBegin()
        {
            _messages = new List<NavMessage>();
            return true;
        }

        public override bool HandleLineBegin(MapLine mapLine, DataRow[] rows)
        {
            return true;
        }

        /// <summary>
        /// Marks the line as an array when its node has more than one source row; nothing in this
        /// class clears the flag again.
        /// </summary>
        public override bool HandleGroupedLineBegin(MapLine mapLine)
        {
            if (NodeSourceRowCount() > 1)
            {
                IsLineArray = true;
            }
            return true;
        }

        /// <summary>
        /// TechnicalValue must hold at least three parts, the third a boolean text such as True. A
        /// delete line always starts a new top-level message with UpdateExisting off, and a main
        /// line starts one with its own update setting. Any other line becomes a child in the
        /// ClassLines of the last top-level message, so a main or delete line must come before it
        /// in the same run.
        /// </summary>
        public override bool HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
        {
            // chucks the message in the collection and reuses the _message to get u the next lot of data
            string[] lineInfo = mapLine.TechnicalValue.Split(';');

            _headerLine = lineInfo[0];
            _headerProperty = lineInfo[1];
            _isMainLine = Convert.ToBoolean(lineInfo[2]);

            // The delete flag is checked before the main flag, so a delete line is top-level even
            // when its third part is False.
            if (mapLine.ForDelete)
            {
                _newMessage = new NavMessage
                {
                    EntityName = mapLine.TechnicalName,
                    UpdateExisting = false,
                    ForDelete = true,
                    IsMainLine = _isMainLine
                };
                _currentMessage = _newMessage;
                _messages.Add(_newMessage);
            }
            else if (_isMainLine)
            {
                _newMessage = new NavMessage
                {
                    EntityName = mapLine.TechnicalName,
                    UpdateExisting = mapLine.UpdateIfExists,
                    ForDelete = mapLine.ForDelete,
                    IsMainLine = true
                };
                _currentMessage = _newMessage;

                _messages.Add(_newMessage);
            }
            else
            {
                // create a child line of ClassLines
                if (_newMessage.ClassLines == null) { _newMessage.ClassLines = new List<NavMessage>(); }
                // Child lines carry the header property from the second part of TechnicalValue,
                // and their IsMainLine stays false.
                NavMessage classLine = new NavMessage
                {
                    EntityName = mapLine.TechnicalName,
                    UpdateExisting = mapLine.UpdateIfExists,
                    ForDelete = mapLine.ForDelete,
                    HeaderProperty = _headerProperty
                };
                _newMessage.ClassLines.Add(classLine);
                _currentMessage = classLine;
            }

            return true;
        }

        /// <summary>
        /// Key names are taken only after all parameters are handled, from the line's grouped,
        /// non-required parameters.
        /// </summary>
        public override bool HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName)
        {
            _currentMessage.KeyNames = GetKeyNamesFromMapLine(mapLine);
            return true;
        }

        /// <summary>
        /// Required parameters become fields flagged IsParameter; the field joins the message only
        /// in HandleParameterEnd.
        /// </summary>
        public override bool HandleParameterBegin(MapLineParameter parameter, long lineNo, string tenantName)
        {
            try
            {
                _currentField = new NavField
                {
                    NavFieldName = parameter.TechnicalName,
                    NavFieldType = parameter.TypeString,
                    IsParameter = parameter.IsRequired
                };
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The field is added even when the column handler turned it into a lookup and left
        /// FieldValue unset.
        /// </summary>
        public override bool HandleParameterEnd(MapLineParameter parameter, long lineNo, string tenantName)
        {
            if (_currentMessage.Fields == null) { _currentMessage.Fields = new List<NavField>(); }
            _currentMessage.Fields.Add(_currentField);
            return true;
        }

        /// <summary>
        /// Records the source column, then either turns a page lookup column into a NavLookup on
        /// the current message or stores the column's value as text.
        /// </summary>
        public override void HandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo, string tenantName, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues)
        {
            _currentField.DataSourceColumnType = parameter.ColumnSettingColumnType.ToString();
            _currentField.DataSourceColumnName = parameter.ColumnSetting.ColumnName;
            // Here GetColumnValue returns a column object, cast back to MsNavPageBaseColumn. Each
            // of its lookup fields is copied with its name, row value and parameter flag, and with
            // FieldNo as the sequence.
            if (parameter.ColumnSetting.Column is MsNavPageBaseColumn)
            {
                MsNavPageBaseColumn column = parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName) as MsNavPageBaseColumn;
                NavLookup lookup = new NavLookup{Name = column.Name,
                    ServiceName = column.ServiceName,
                    Url = column.DisplayUrl,
                    ReturnField = column.ReturnField,
                    LookupFields = new List<NavLookupField>()
                };
                foreach (MsNavPageLookupField lookupField in column.LookupFields)
                {
                    lookup.LookupFields.Add(new NavLookupField{FieldName = lookupField.LookupFieldName,
                        RowValue = lookupField.RowValue,
                        IsParameter = lookupField.IsParameter,
                        Sequence = lookupField.FieldNo
                    });
                }
                _currentMessage.NavLookups.Add(lookup);
            }
            else
            {
                // Other columns pass through CheckColumnType and are stored as their ToString
                // text.
                _currentField.FieldValue = CheckColumnType(parameter.ColumnSetting.Column.GetColumnValue(parameter,
                    parameterRow, executer, processingValues, tenantName)).ToString();
            }
        }

        /// <summary>
        /// Adds a lookup for a page lookup column that was not mapped to a parameter. This happens
        /// only when some lookup already uses this column's name as a lookup field and no lookup of
        /// the same name exists yet.
        /// </summary>
        public override void HandleUnMappedColumnValue(ColumnBase columnBase, DataRow parameterRow)
        {
            if (columnBase is MsNavPageBaseColumn)
            {
                MsNavPageBaseColumn column = null;
                // The copy gets the UnMapped flag below, so the map's own column object is left
                // unchanged; anything that is not a field lookup is copied as a key lookup.
                if (columnBase is MsNavPageFieldLookupColumn)
                {
                    column = new MsNavPageFieldLookupColumn(columnBase as MsNavPageFieldLookupColumn);
                }
                else
                {
                    column = new MsNavPageKeyLookupColumn(columnBase as MsNavPageKeyLookupColumn);
                }

                try
                {
                    bool columnExists = false;
                    bool columnNameFound = false;
                    // The search runs over the lookups of _newMessage, while the new lookup goes
                    // to _currentMessage. Example: with a lookup named Customer whose fields
                    // include CustNo, an unmapped column named CustNo is added as a new lookup. A
                    // column named Customer, or one that no lookup field refers to, is not added.
                    foreach (NavLookup lookup in _newMessage.NavLookups)
                    {
                        if (column.Name == lookup.Name)
                        {
                            columnExists = true;
                            break;
                        }

                        // Once a field match is found the inner scan is skipped, but the outer
                        // loop keeps checking lookup names for a duplicate.
                        if (!columnNameFound)
                        {
                            foreach (NavLookupField lf in lookup.LookupFields)
                            {
                                if (lf.FieldName == columnBase.Name)
                                {
                                    columnNameFound = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (!columnExists && columnNameFound)
                    {
                        NavLookup lookup = new NavLookup
                        {
                            ServiceName = column.ServiceName,
                            Name = column.Name,
                            ReturnField = column.ReturnField,
                            UnMapped = true,
                            Url = column.DisplayUrl,
                            LookupFields = new List<NavLookupField>()
                        };

                        foreach (MsNavPageLookupField lookupField in column.LookupFields)
                        {
                            lookup.LookupFields.Add(new NavLookupField
                            {
                                FieldName = lookupField.LookupFieldName,
                                RowValue = lookupField.RowValue,
                                IsParameter = lookupField.IsParameter,
                                Sequence = lookupField.FieldNo
                            });
                        }

                        column.UnMapped = true;
                        _currentMessage.NavLookups.Add(lookup);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public override void HandleRunEnded()
        {
        }

        /// <summary>
        /// Sends every message gathered in this run in one call; when ToFile is set, the service is
        /// not called at all.
        /// </summary>
        public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
        {
            if (_toFile)
            {
                return HandleSendToFile(tenantBase, current);
            }

            SendEventArgs sendEvent = new SendEventArgs(tenantBase);

            try
            {
                // Drops the Defined - prefix from the tenant name so the plain company name goes
                // to the service.
                string tenantName = tenantBase.Name.Replace("Defined - ", string.Empty);
                ProxyHelper.DynAssembly.Invoke("Send", new object[] { _messages,
                                                                      tenantName,
                                                                      (int)MsNavConnector.AuthenticationType,
                                                                      MsNavConnector.UseCredentials,
                                                                      MsNavConnector.UseNtlm,
                                                                      MsNavConnector.Domain,
                                                                      MsNavConnector.UserName,
                                                                      MsNavConnector.Password });
            }
            catch (Exception ex)
            {
                string fullError = string.Empty;
                // Reflection wraps the service's error in the standard target-invocation message,
                // which is left out, and the inner message is appended. Example: a wrapped failure
                // whose inner text is X yields Error X.
                if (!ex.Message.Contains("Exception has been thrown by the target of an invocation"))
                {
                    fullError = fullError + ex.Message + Environment.NewLine;
                }
                if (ex.InnerException != null)
                {
                    fullError = fullError + ex.InnerException.Message;
                }

                sendEvent.Error = fullError;
                sendEvent.Success = false;
                return sendEvent;
            }

            // Post tasks are enabled only after a successful call.
            sendEvent.RunPostTasks = true;
            sendEvent.Success = true;
            sendEvent.Error = string.Empty;
            return sendEvent;
        }

        /// <summary>
        /// Writes one XML entry per top-level message into a zip under FilePath; child lines go
        /// inside their parent's XML. Example: map 7, run 3, tenant Main and document 12 give
        /// SC-7-Run3-Tenant(Main)-DocumentNo12.zip.
        /// </summary>
        SendEventArgs HandleSendToFile(TenantBase tenant, long current)
        {
            string fileName = string.Format("SC-{0}-Run{1}-Tenant({2})-DocumentNo{3}.zip", Map.Id, Map.RunNumber, tenant.Name, current);

            try
            {
                // OpenOrCreate with Update mode opens an existing zip of the same name and adds
                // the new entries to it rather than replacing it.
                using (FileStream fs = new FileStream(string.Format("{0}/{1}", _filePath, fileName), FileMode.OpenOrCreate, FileAccess.ReadWrite))
                {
                    using (ZipArchive zip = new ZipArchive(fs, ZipArchiveMode.Update, false))
                    {
                        int count = 1;
                        foreach (NavMessage message in _messages)
                        {
                            // Entries are numbered from 1 in list order, such as 1 - Customer.xml;
                            // a message whose serialization fails makes the send fail.
                            string filename = string.Format("{0} - {1}.xml", count, message.EntityName);
                            using (var entryStream = zip.CreateEntry(filename).Open())
                            {
                                using (var sw = new StreamWriter(entryStream))
                                {
                                    sw.Write(message.Serialize());
                                }
                            }
                            count++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return new SendEventArgs { Success = false, Error = "Failed to create file." + ex.Message, LongError = ex.Message };
            }

            return new SendEventArgs { Success = true, Error = "", LongError = "" };
        }

        /// <summary>
        /// Asks the service for its lines and turns each row into a map line; with no service name
        /// or URL it returns an empty list without calling the service.
        /// </summary>
        public override IList<MapLine> HandleGetDefaultDestinationLines()
        {
            IList<MapLine> mapLines = new List<MapLine>();

            try
            {
                if (!string.IsNullOrEmpty(_serviceName) && !string.IsNullOrEmpty(DisplayUrl))
                {
                    DataTable headerLines = ProxyHelper.DynAssembly.Invoke("GetDestinationLines", null) as DataTable;
                    foreach (DataRow row in headerLines.Rows)
                    {
                        // TechnicalValue packs the header line, header property, main flag and
                        // delete flag, for example Header;Lines;True;False, and the run and delete
                        // handlers split it again. SequenceNumber sets both the line number and
                        // the sequence.
                        MapLine line = new MapLine
                        {
                            Description = row["DisplayName"].ToString(),
                            Grouped = false,
                            LineNumber = Convert.ToInt32(row["SequenceNumber"]),
                            TechnicalName = row["TechnicalName"].ToString(),
                            TechnicalValue =
                                string.Format("{0};{1};{2};{3}", row["HeaderLine"], row["HeaderProperty"], row["IsMainLine"], row["IsDelete"]),
                            Allowed = true,
                            Sequence = Convert.ToInt32(row["SequenceNumber"]),
                            Map = Map,
                            ForDelete = Convert.ToBoolean(row["IsDelete"])
                        };

                        mapLines.Add(line);
                    }
                }
            }
            catch (Exception ex)
            {
                // Trims the message as Send does, then rethrows it as a plain exception carrying
                // only that text.
                string fullError = string.Empty;
                if (!ex.Message.Contains("Exception has been thrown by the target of an invocation"))
                {
                    fullError = fullError + ex.Message + Environment.NewLine;
                }
                if (ex.InnerException != null)
                {
                    fullError = fullError + ex.InnerException.Message;
                }
                throw new Exception(fullError);
            }

            return mapLines;
        }

        /// <summary>
        /// For lines not marked for delete, the required method parameters come first, numbered
        /// from 0, followed by the line's own properties. Any failure returns null rather than a
        /// partial list.
        /// </summary>
        public override IList<MapLineParameter> HandleGetDefaultDestinationLineParameters(MapLine line)
        {
            try
            {
                IList<MapLineParameter> parameters = new List<MapLineParameter>();
                string[] lineInfo = line.TechnicalValue.Split(';');
                int parameterNo = 0;

                // The fourth part is compared as the exact text False, so only non-delete lines
                // get the required parameters.
                if (lineInfo[3] == "False")
                {
                    DataTable requiredClassRows = ProxyHelper.DynAssembly.Invoke("GetMethodRequiredParams", new object[] { 1 }) as DataTable;
                    foreach (DataRow row in requiredClassRows.Rows)
                    {
                        MapLineParameter parameter = new MapLineParameter(line)
                        {
                            Number = parameterNo,
                            TechnicalName = row["Name"].ToString(),
                            Name = row["Name"].ToString(),
                            IsRequired = true,
                            TypeString = row["Type"].ToString()
                        };
                        parameters.Add(parameter);
                        parameterNo++;
                    }
                }

                // The count of required parameters already added is passed with the line's name
                // and TechnicalValue. Table 0 holds the properties and table 1 their options,
                // which are kept for HandleGetParameterOptions, so it reads the options of the
                // last line loaded here.
                DataSet parameterSet =
                    ProxyHelper.DynAssembly.Invoke("GetLineParametersWithOptions", new object[] { line.TechnicalName, line.TechnicalValue, parameterNo }) as DataSet;
                _parameterOptions = parameterSet.Tables[1];
                foreach (DataRow row in parameterSet.Tables[0].Rows)
                {
                    MapLineParameter parameter = new MapLineParameter(line)
                    {
                        Number = Convert.ToInt32(row["SequenceNumber"]),
                        TechnicalName = row["TechnicalName"].ToString(),
                        Name = row["DisplayName"].ToString(),
                        IsRequired = false,
                        TypeString = row["PropertyType"].ToString()
                    };
                    parameters.Add(parameter);
                }

                return parameters;
            }
            catch
            {
                return null;
            }
        }

        public override TenantBase GetTenantType()
        {
            return new MsNavTenant();
        }

        /// <summary>
        /// Only the service name is checked here; CheckRequired also covers the file path.
        /// </summary>
        public override bool Validate()
        {
            if (string.IsNullOrEmpty(_serviceName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A user-typed tenant uses the given text as both name and technical name, without the
        /// character replacement applied to listed companies.
        /// </summary>
        public override TenantBase CreateDefinedDestinationTenant(string destination)
        {
            MsNavTenant tenant = new MsNavTenant
            {
                Name = destination,
                TechnicalName = destination,
                ServerName = "Nav"
            };

            return tenant;
        }

        public override void HandleSetUpdateIfExits(MapLine line)
        {
        }

        /// <summary>
        /// Only turns the flag on, when the fourth part of TechnicalValue is True; a line already
        /// marked stays marked.
        /// </summary>
        public override void HandleSetForDelete(MapLine line)
        {
            if (!line.ForDelete)
            {
                string[] lineInfo = line.TechnicalValue.Split(';');
                if (lineInfo[3] == "True")
                {
                    line.ForDelete = true;
                }
            }
        }

        public override void HandleMappingFinalised(MapLine line)
        {
        }

        /// <summary>
        /// Creates one tenant per company from the system service; the connector's default company
        /// is preselected only when nothing is selected yet.
        /// </summary>
        public override IList<TenantBase> HandleGetDefaultTenants(int selectedCount)
        {
            IList<TenantBase> tenants = new List<TenantBase>();
            IList<string> companies = SystemServiceHelper.GetCompanies();

            foreach (string company in companies)
            {
                MsNavTenant tenant = new MsNavTenant
                {
                    Name = company,
                    TechnicalName = CreateTenantTechnicalName(company),
                    ServerName = "Nav"
                };

                if (tenant.Name == MsNavConnector.Instance.DefaultCompany && selectedCount == 0)
                {
                    tenant.Selected = true;
                }

                tenants.Add(tenant);
            }


            return tenants;
        }

        /// <summary>
        /// Replaces spaces, apostrophes, dots and commas with underscores, so My Co., Ltd. becomes
        /// My_Co__Ltd_.
        /// </summary>
        private string CreateTenantTechnicalName(string companyName)
        {
            return companyName.Replace(" ", "_")
                              .Replace("'", "_")
                              .Replace(".", "_")
                              .Replace(",", "_");
        }

        /// <summary>
        /// Reads the options for the parameter's field from the table loaded by
        /// HandleGetDefaultDestinationLineParameters, which must have run first. The second column
        /// serves as both display and return value, and an unknown field gives an empty list.
        /// </summary>
        public override IList<MapLineParameterOption> HandleGetParameterOptions(MapLineParameter parameter)
        {
            List<MapLineParameterOption> options = new List<MapLineParameterOption>();

            DataRow[] rows = _parameterOptions.Select(string.Format("FieldName = '{0}'", EscapeFilterValue(parameter.TechnicalName)));
            if (rows.Length > 0)
            {
                foreach (DataRow row in rows)
                {
                    MapLineParameterOption option = new MapLineParameterOption(parameter)
                    {
                        DisplayValue = row[1].ToString(),
                        ReturnValue = row[1].ToString(),
                        IsDefault = false
                    };
                    options.Add(option);
                }
            }

            return options;
        }

        /// <summary>
        /// Warns and stops unless at least one key column is grouped and every grouped column feeds
        /// some destination parameter; GetKeyNamesFromMapLine later turns these grouped columns
        /// into key names.
        /// </summary>
        public override bool HandleLineCheckRecords(MapLine line)
        {

            // Must be at least on groupedBy column
            if (!line.ColumnSettings.Any(column => column.Grouped))
            {
                MessageHelper.Show("You must group and map at least one key field.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // All groupedBy columns must have at least one column mapped
            foreach (ColumnSetting columnSetting in line.ColumnSettings)
            {
                if (columnSetting.Grouped && line.FindParametersColumnSetting(columnSetting).Count == 0)
                {
                    MessageHelper.Show("The key " + columnSetting.ColumnName.Trim() + " has not been mapped to a destination column.",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        public override bool AllowTenantModification()
        {
            return true;
        }

        /// <summary>
        /// Renames tenants whose technical names the import flagged: the new name becomes the
        /// display name, a cleaned form of it the technical name, and the server name becomes NAV
        /// Odata. Every tenant on the map is taken to be an MsNavTenant.
        /// </summary>
        public override void UpdateMapTenants(InvalidImportObject importObject)
        {
            foreach (MsNavTenant tenant in Map.Tenants)
            {
                foreach (lanleRa.PelroTec.Engine.Import.InvalidTenant invalidTenant in importObject.InvalidTenants)
                {
                    if (tenant.TechnicalName == invalidTenant.TechnicalName)
                    {
                        tenant.TechnicalName = CreateTenantTechnicalName(invalidTenant.NewTechnicalName);
                        tenant.Name = invalidTenant.NewTechnicalName;
                        tenant.ServerName = "NAV Odata";
                    }
                }
            }
        }

        public override string HandleStartDestinationRun()
        {
            return string.Empty;
        }

        public override IList<Type> GetDestinationMappings()
        {
            return new List<Type>();
        }

        #endregion Override Methods

        #region Methods

        /// <summary>
        /// Checks that the saved service name still exists on the server.
        /// </summary>
        public override void ValidateImportDestination()
        {
            DataTable services = SystemServiceHelper.GetServices();
            try
            {
                // A missing row makes the index throw, and the exact comparison rejects a match
                // that differs only in case, since DataTable.Select ignores case by default; both
                // end in the same does-not-exist error.
                if (services.Select(string.Format("Name = '{0}'", EscapeFilterValue(ServiceName)))[0]["Name"].ToString() != ServiceName)
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                throw new Exception(string.Format("The service '{0}' does not exist in the NAV system.", ServiceName));
            }

            // A null path is replaced by an empty string so later string handling of FilePath does
            // not meet null.
            if(_filePath == null)
            {
                _filePath = string.Empty;
            }
        }

        #endregion Methods

        /// <summary>
        /// Only NAV page columns, including field and key lookups, can be mapped to this
        /// destination.
        /// </summary>
        public override IList<Type> ValidColumnTypes()
        {
            return new List<Type> { typeof(MsNavPageBaseColumn), typeof(MsNavPageFieldLookupColumn), typeof(MsNavPageKeyLookupColumn) };
        }

        /// <summary>
        /// These fixed capabilities offer tasks, delete and update-if-exists, enforce grouping, and
        /// refuse blank updates.
        /// </summary>
        public override bool AllowTasks
        {
            get { return true; }
        }

        public override bool AllowForDelete
        {
            get { return true; }
        }

        public override bool EnforceGroupBy
        {
            get { return true; }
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
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Tenants are shown to users as companies and map lines as lines.
        /// </summary>
        public override string TenantDescriptionPlural
        {
            get
            {
                return "Companies";
            }
        }

        public override string TenantDescriptionSingular
        {
            get
            {
                return "Company";
            }
        }

        public override string LineDescriptionPlural
        {
            get
            {
                return "Lines";
            }
        }

        public override string LineDescriptionSingular
        {
            get
            {
                return "Line";
            }
        }

        public override IList<Type> CopyTypes
        {
            get
            {
                return new List<Type>();
            }
        }

        public override bool AllowTenantAmendmentForValidationTasks
        {
            get { return false; }
        }

        /// <summary>
        /// Reads the delete flag from the fourth part of TechnicalValue; GetMapLineUpdateIfExists
        /// returns the opposite, so a delete line reports update-if-exists as false.
        /// </summary>
        public override bool GetMapLineForDelete(lanleRa.PelroTec.Engine.MapLine line)
        {
            if (line.TechnicalValue.Split(';')[3] == "True")
            {
                return true;
            }

            return false;
        }

        public override bool GetMapLineUpdateIfExists(lanleRa.PelroTec.Engine.MapLine line)
        {
            if (line.TechnicalValue.Split(';')[3] == "True")
            {
                return false;
            }
            return true;
        }

        public override bool AllowLocal
        {
            get { return false; }
        }

        public override bool AllowExportXml
        {
            get { return false; }
        }

        public override IList<string> OutXmlStrings
        {
            get { return new List<string>(); }
        }

        public override void Copy(DestinationBase destination)
        {
        }

        public override IList<ColumnBase> HandleGetDestinationDefinedSourceColumns(MapLine line)
        {
            return new List<ColumnBase>();
        }

        public override string GetDestinationDetails()
        {
            return ServiceName;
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

        /// <summary>
        /// Releases the proxy and clears it so a later read of ProxyHelper builds a new one.
        /// </summary>
        public override void Dispose()
        {
            if (_proxyHelper != null)
            {
                _proxyHelper.Dispose();
                _proxyHelper = null;
            }
            base.Dispose();
        }

        #region Private Methods

        /// <summary>
        /// Keys are the grouped, mapped parameters that are not required method parameters; each
        /// keeps its technical name and type string.
        /// </summary>
        private static List<NavKeyNames> GetKeyNamesFromMapLine(MapLine mapLine)
        {
            List<NavKeyNames> names = new List<NavKeyNames>();
            foreach (MapLineParameter parameter in mapLine.Parameters)
            {
                if (parameter.ColumnSetting != null && parameter.ColumnSetting.Grouped && !parameter.IsRequired)
                {
                    NavKeyNames name = new NavKeyNames
                    {
                        KeyName = parameter.TechnicalName,
                        KeyType = parameter.TypeString
                    };
                    names.Add(name);
                }
            }
            return names;
        }

        /// <summary>
        /// Doubles single quotes for DataTable.Select filter text, so Customer's becomes
        /// Customer''s; null passes through.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion Private Methods

        /// <summary>
        /// Drops the cached proxy and URL so the next ProxyHelper read uses the current service
        /// settings.
        /// </summary>
        public void ClearSettings()
        {
            if (_proxyHelper != null)
            {
                _proxyHelper.Dispose();
            }
            _proxyHelper = null;
            _displayUrl = string.Empty;
        }
    }
}
