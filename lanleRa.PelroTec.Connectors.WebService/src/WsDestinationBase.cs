/*
 * Acts as a map destination that builds a web-service message through a helper loaded from the
 * configured service's DLL, sends it, and judges the reply. The map run drives it in order:
 * HandleMapBegin builds the message and loads child maps, the line and parameter hooks create
 * messages, lines and properties, and Send calls HandleSend. Service is looked up by name on first
 * use and cached. Helper is created on first use from that service. When the service has return
 * lines, the reply is read as a table and handed to child maps chosen by the outcome.
 * HandleRunEnded and Dispose release the helper and child maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanleRa.PelroTec.Engine;
using System.Data;
using System.Runtime.Serialization;
using lanleRa.PelroTec.RemoteLoader;
using System.IO;
using System.Diagnostics;
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Connectors.WebService
{
	[Serializable]
	[DataContract]
	[lanleRa.PelroTec.Engine.Destination("Web Service", true, false, false, "web_destination.png")]
	public class WsDestinationBase : DestinationBase
	{
		#region Private variables

		/// <summary>
		/// Name used to look up the WsService record; when it is null or empty, Service stays null
		/// and CheckRequired and Validate return false.
		/// </summary>
		string _wsServiceName;
		/// <summary>
		/// Cached service record, filled by the Service getter on first access or set directly.
		/// </summary>
		WsService _service;
		bool _useCred;
		string _domain;
		string _userName;
		string _password;
		bool _isNav;
		/// <summary>
		/// Created on first access from Service.DllFile; set back to null after each run, so the
		/// next access builds a new one.
		/// </summary>
		private RemoteLoaderHelper _helper;
		/// <summary>
		/// Table read from the last reply; filled by HandleReturn and widened by
		/// AddMissingColumnsToTable.
		/// </summary>
		DataTable _table;
		/// <summary>
		/// Child maps are loaded only while this list is empty, in HandleMapBegin, and disposed in
		/// HandleRunEnded.
		/// </summary>
		IList<Map> _childMaps = new List<Map>();

		#endregion

		#region Constructors

		public WsDestinationBase(Map map)
			: base(map)
		{
		}

		public WsDestinationBase() { }
		#endregion

		#region Properties

		[DataMember]
		public string WsServiceName
		{
			get { return _wsServiceName; }
			set { _wsServiceName = value; }
		}

		[DataMember]
		public bool UseCredentials
		{
			get { return _useCred; }
			set { _useCred = value; }
		}

		/// <summary>
		/// Marked for encryption by the engine attribute; passed to HandleSend with UserName,
		/// Password and the UseCredentials flag.
		/// </summary>
		[DataMember]
		[lanleRa.PelroTec.Engine.Encryption.Encryption]
		public string Domain
		{
			get { return _domain; }
			set { _domain = value; }
		}

		[DataMember]
		[lanleRa.PelroTec.Engine.Encryption.Encryption]
		public string UserName
		{
			get { return _userName; }
			set { _userName = value; }
		}

		[DataMember]
		[lanleRa.PelroTec.Engine.Encryption.Encryption]
		public string Password
		{
			get { return _password; }
			set { _password = value; }
		}

		/// <summary>
		/// Passed as the last argument to HandleSend.
		/// </summary>
		[DataMember]
		public bool IsNav
		{
			get { return _isNav; }
			set { _isNav = value; }
		}

		public WsService Service
		{
			get
			{
				// Queries only when nothing is cached and a name is set; a failed lookup leaves
				// _service null, so the query runs again on the next access. Single quotes are
				// doubled first, so Orders'Svc is searched as Orders''Svc inside the literal.
				if (_service == null && !string.IsNullOrEmpty(_wsServiceName))
				{
					_service = EntityBase.GetFirstByQuery<WsService>(string.Format("from WsService where WebServiceName = '{0}'", EscapeQueryValue(_wsServiceName)));
				}

				return _service;
			}
			set
			{
				_service = value;
			}
		}

		public RemoteLoaderHelper Helper
		{
			get
			{
				// Needs Service to be non-null, because DllFile is read from it.
				if (_helper == null)
				{
					_helper = new RemoteLoaderHelper(this.Service.DllFile);
				}

				return _helper;
			}
			set { _helper = value; }
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Only the service name is required; credentials are not checked.
		/// </summary>
		public override bool CheckRequired()
		{
			if (string.IsNullOrEmpty(_wsServiceName))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Capability flags: tasks are allowed, while local runs, deletion, update-if-existing,
		/// blank updates and tenant amendment are not.
		/// </summary>
		public override bool AllowTasks
		{
			get { return true; }
		}

		public override bool AllowLocal
		{
			get { return false; }
		}

		public override bool AllowForDelete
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
			get { return false; }
		}

		public override bool AllowUpdateBlanks
		{
			get { return false; }
		}

		public override bool ImplementCheckRequired
		{
			get { return true; }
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
			get { return "Web Service Lines"; }
		}

		public override string LineDescriptionSingular
		{
			get { return "Web Service Line"; }
		}

		public override IList<Type> CopyTypes
		{
			get { return new List<Type>(); }
		}

		public override IList<string> OutXmlStrings
		{
			get
			{
				return new List<string>();
			}
		}

		public override bool AllowTenantAmendmentForValidationTasks
		{
			get { return false; }
		}

		/// <summary>
		/// Walks the map lines in order and, for each one, keeps the first service line whose
		/// TechnicalName equals the map line's TechnicalValue; map lines without a match are
		/// skipped. Example: map lines with values A, X, B against service lines A and B give [A,
		/// B].
		/// </summary>
		public override bool HandleMapBegin()
		{
			IList<WsServiceLine> serviceLines = new List<WsServiceLine>();

			foreach (MapLine line in this.Map.Lines)
			{
				if (Service.ServiceLines.Any(x => x.TechnicalName == line.TechnicalValue))
				{
					serviceLines.Add(Service.ServiceLines.First(x => x.TechnicalName == line.TechnicalValue));
				}
			}
			// The message is built from the whole service plus the matched lines, before any line
			// or parameter hook runs.
			Helper.CallMethod("BuildMessage", Service, serviceLines);
			
			if (Service.ChildMaps.Any())
			{
				// Child maps are loaded in Sequence order; links whose map cannot be found are
				// skipped.
				if (_childMaps.Count == 0)
				{
					foreach (WebDestinationDataSourceMapLink link in Service.ChildMaps.OrderBy(x => x.Sequence))
					{
						Map childMap = Map.Get(link.MapId, Map.SecurityCheck.None, false, Map.MapRunType.Other);
						if (childMap != null)
						{
							_childMaps.Add(childMap);
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Grouped and ungrouped line starts both open a new current message named by the map
		/// line's TechnicalName; the rows are not used here.
		/// </summary>
		public override bool HandleLineBegin(MapLine mapLine, DataRow[] rows)
		{
			Helper.CallMethod("CreateCurrentMessage", mapLine.TechnicalName);

			return true;
		}

		public override bool HandleGroupedLineBegin(MapLine mapLine)
		{
			Helper.CallMethod("CreateCurrentMessage", mapLine.TechnicalName);

			return true;
		}

		/// <summary>
		/// Starts a new message line numbered lineNo within the current message.
		/// </summary>
		public override bool HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
		{
			Helper.CallMethod("CreateMessageLine", lineNo);

			return true;
		}

		public override bool HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName)
		{
			return true;
		}

		/// <summary>
		/// Selects the property that the next column value goes to; the helper's boolean result
		/// becomes this hook's return value.
		/// </summary>
		public override bool HandleParameterBegin(MapLineParameter parameter, long lineNo, string tenantName)
		{
			return (bool)Helper.CallMethod("SetCurrentProperty", parameter.TechnicalName, parameter.TechnicalValue);
		}

		/// <summary>
		/// Paired with HandleParameterBegin: the current property is cleared once each parameter's
		/// value has been set.
		/// </summary>
		public override bool HandleParameterEnd(MapLineParameter parameter, long lineNo, string tenantName)
		{
			Helper.CallMethod("ClearCurrentProperty");
			return true;
		}

		/// <summary>
		/// Evaluates the parameter's column for this row with the run's executer, processing values
		/// and tenant, then passes the value to the helper under the parameter's TechnicalName.
		/// </summary>
		public override void HandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo, string tenantName, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues)
		{
			string error = string.Empty;
			bool hasError = false;
			Helper.CallMethod("SetProperty", parameter.TechnicalName, parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues,
				tenantName));

			if (hasError)
			{
				throw new Exception(error);
			}
		}

		public override void HandleUnMappedColumnValue(ColumnBase columnBase, DataRow parameterRow)
		{
		}

		/// <summary>
		/// Disposes every child map and the helper; because Helper is set to null, the next access
		/// recreates it from Service.DllFile.
		/// </summary>
		public override void HandleRunEnded()
		{
			foreach (Map map in _childMaps)
			{
				map.Dispose();
			}
			_childMaps.Clear();
			this.Helper.Dispose();
			this.Helper = null;
		}

		/// <summary>
		/// Builds one ungrouped, allowed map line per service line. TechnicalName replaces colons
		/// with underscores, while TechnicalValue keeps the raw name that HandleMapBegin matches
		/// on. Example: ns:Order gives TechnicalName ns_Order and TechnicalValue ns:Order. Any
		/// exception, such as a missing Service, returns the lines built so far.
		/// </summary>
		public override IList<MapLine> HandleGetDefaultDestinationLines()
		{
			IList<MapLine> lines = new List<MapLine>();

			try
			{
				foreach (WsServiceLine serviceLine in Service.ServiceLines)
				{
					MapLine line = new MapLine
					{
						Description = serviceLine.DisplayName,
						Grouped = false,
						LineNumber = serviceLine.LineNumber,
						TechnicalName = serviceLine.TechnicalName.Replace(":", "_"),
						TechnicalValue = serviceLine.TechnicalName,
						Allowed = true,
						Sequence = serviceLine.LineNumber,
						Map = this.Map
					};

					lines.Add(line);
				}
			}
			catch (Exception) { }

			return lines;
		}

		/// <summary>
		/// Returns parameters for the service line that matches this map line, ordered by NodeId;
		/// no match gives an empty list and any exception gives null.
		/// </summary>
		public override IList<MapLineParameter> HandleGetDefaultDestinationLineParameters(MapLine line)
		{
			try
			{
				IList<MapLineParameter> parameters = new List<MapLineParameter>();

				WsServiceLine serviceLine = GetSelectedLine(line);

				if (serviceLine == null)
				{
					return new List<MapLineParameter>();
				}

				foreach (WsProperty property in serviceLine.Properties.OrderBy(x => x.NodeId))
				{
					MapLineParameter parameter = new MapLineParameter(line)
					{
						Number = property.SequenceNumber,
						TechnicalName = property.HeaderPropertyTypes,
						Name = property.DisplayName,
						IsRequired = false,
						TypeString = property.PropertyType,
						TechnicalValue = string.Format("{0};{1}", property.HeaderPropertyName, property.Name)
					};
					// Array members get their sequence number appended: header Items, name Qty and
					// sequence 3 give Items;Qty_3.
					if (property.IsArrayMember)
					{
						parameter.TechnicalValue += ("_" + property.SequenceNumber);
					}
					// Property and Parameter lines both prefix the service line's TypeName to the
					// header property types; other line types keep the header types alone.
					// Example: TypeName Order with header types Line gives Order;Line, and empty
					// header types give just Order.
					if (serviceLine.ServiceLineType == WsServiceLine.ServiceLineTypes.Property)
					{
						if (!string.IsNullOrEmpty(parameter.TechnicalName))
						{
							parameter.TechnicalName = serviceLine.TypeName + ";" + parameter.TechnicalName;
						}
						else
						{
							parameter.TechnicalName = serviceLine.TypeName;
						}
						
					}
					else if (serviceLine.ServiceLineType == WsServiceLine.ServiceLineTypes.Parameter)
					{
						if (!string.IsNullOrEmpty(property.HeaderPropertyTypes))
						{
							parameter.TechnicalName = serviceLine.TypeName + ";" + property.HeaderPropertyTypes;
						}
						else
						{
							parameter.TechnicalName = serviceLine.TypeName;
						}
					}
					parameters.Add(parameter);
				}

				return parameters;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Matches a map line back to its service line with the same colon-to-underscore rewrite
		/// used in HandleGetDefaultDestinationLines; returns null if Service is missing or nothing
		/// matches.
		/// </summary>
		WsServiceLine GetSelectedLine(MapLine line)
		{
			if (Service != null)
			{
				foreach (WsServiceLine serviceLine in Service.ServiceLines)
				{
					if (string.Format("{0}", serviceLine.TechnicalName.Replace(":", "_")) == line.TechnicalName)
					{
						return serviceLine;
					}
				}
			}
			return null;
		}

		public override IList<ColumnBase> HandleGetDestinationDefinedSourceColumns(MapLine line)
		{
			return new List<ColumnBase>();
		}

		public override TenantBase GetTenantType()
		{
			return new WsTenant();
		}

		public override bool Validate()
		{
			if (String.IsNullOrEmpty(WsServiceName))
			{
				return false;
			}
			return true;
		}


		/// <summary>
		/// Success is decided one of two ways. When the service has return lines, the result text
		/// is kept as XML for HandleReturn and only an exception counts as failure. Otherwise
		/// HandleException judges the returned value. RunPostTasks is always set.
		/// </summary>
		public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
		{
			SendEventArgs result = new SendEventArgs(tenantBase);
			result.RunPostTasks = true;

			bool success = true;

			string message = string.Empty;
			try
			{
				// Credentials are always passed along; the UseCredentials flag goes as the first
				// argument.
				object o = Helper.CallMethod("HandleSend", _useCred, _domain, _userName, _password, _isNav);
				if (_service.ReturnLines.Any())
				{
					message = o.ToString();
				}
				else
				{
					string errorMessage = string.Empty;
					bool ret = HandleException(o, out errorMessage);
					if (!ret)
					{
						result.LongError = errorMessage;
						result.Error = errorMessage;
						success = false;
					}
				}
			}
			catch (Exception e)
			{
				success = false;
				// Only a DynamicAssemblyException wrapped as the inner exception supplies error
				// text; any other exception fails the send with Error left unset.
				if (e.InnerException is DynamicAssemblyException)
				{
					DynamicAssemblyException d = e.InnerException as DynamicAssemblyException;
					result.LongError = d.Message;
					result.Error = d.Message;
				}
			}

			// On failure with return lines the message is still passed on, so OnFail child maps
			// can run; the message is empty if the exception came from HandleSend itself.
			if (success == false)
			{
				if (_service.ReturnLines.Any())
				{
					HandleReturn(message, false);
				}
				result.Success = false;
				return result;
			}
			else
			{
				if (_service.ReturnLines.Any())
				{
					HandleReturn(message, true);
				}
				result.Success = true;
			}

			return result;
		}

		/// <summary>
		/// Parses the XML into a DataSet and keeps its first table; unreadable XML or a reply with
		/// no tables ends the method without running any child map. Next, each loaded child map
		/// whose data source is a WebDestinationDataSource flagged OnSuccess or OnFail, matching
		/// the outcome, is run with the table, in load order.
		/// </summary>
		private void HandleReturn(string xmlTable, bool success)
		{
			try
			{
				TextReader reader = new StringReader(xmlTable);
				DataSet ds = new DataSet();
				ds.ReadXml(reader);
				_table = ds.Tables[0];
				AddMissingColumnsToTable();
			}
			catch (Exception)
			{
				return;
			}
			IList<WebDestinationDataSource> childSources = new List<WebDestinationDataSource>();
			if (success)
			{
				foreach (WebDestinationDataSource dataSource in _childMaps.Select(map => map.DataSource as WebDestinationDataSource).Where(ds => ds != null && ds.OnSuccess))
				{
					childSources.Add(dataSource);
				}
			}
			else
			{
				foreach (WebDestinationDataSource dataSource in _childMaps.Select(map => map.DataSource as WebDestinationDataSource).Where(ds => ds != null && ds.OnFail))
				{
					childSources.Add(dataSource);
				}
			}

			foreach (WebDestinationDataSource dSource in childSources)
			{
				string outMessage = string.Empty;
				try
				{
					DestinationBase dest = dSource.Map.Run(_table);
					outMessage = dest.LastError;
					bool destSuccess = dest.Success;
				}
				catch (Exception e)
				{
					// A failing child map is logged with this map's Id and does not stop the
					// remaining child maps or change the send result.
					EventLogHelper.Entry(this.Map.Id + ": " + e.Message, EventLogEntryType.Error);
				}
			}
		}

		private void AddMissingColumnsToTable()
		{
			// Returns early when the method's return type resolves to a primitive, value type,
			// string or array; a type name that does not resolve still goes on to add columns.
			Type returnType = Type.GetType(this.Service.MethodReturnType);
			if (returnType != null)
			{
				if (returnType.IsPrimitive || returnType.IsValueType || (returnType == typeof(String)) || returnType.IsArray)
				{
					return;
				}
			}

			foreach (ReturnLine returnLine in this.Service.ReturnLines.OrderBy(x => x.NodeId))
			{
				if (returnLine.AddColumn)
				{
					// The column name joins each non-empty ';'-separated header part, stripped of
					// [] and of everything up to its last '.', with underscores, then appends the
					// property name. Example: header ;Ns.Order;Ns.Line[] with property Qty gives
					// Order_Line_Qty.
					string[] parts = returnLine.HeaderName.Split(';');
					string columnName = string.Empty;
					foreach (string part in parts)
					{
						if (!string.IsNullOrEmpty(part))
						{
							string newPart = part.Replace("[]", string.Empty);
							int index = newPart.LastIndexOf('.');
							if (index != -1)
							{
								newPart = newPart.Substring(index + 1);
							}
							columnName += newPart + "_";
						}
					}
					columnName += returnLine.PropertyName;
					// Existing columns are left alone; missing ones are added as string columns
					// with no values.
					if (_table.Columns[columnName] == null)
					{
						_table.Columns.Add(columnName);
					}
				}
			}
		}

		/// <summary>
		/// Returns true when the result counts as success; with no return-type rule every result
		/// succeeds, and each check applies according to the rule's runtime type.
		/// </summary>
		private bool HandleException(object o, out string errorMessage)
		{
			errorMessage = string.Empty;
			if (_service.DestinationReturnType != null)
			{
				if (_service.DestinationReturnType is StringReturnType)
				{
					StringReturnType strategy = _service.DestinationReturnType as StringReturnType;

					errorMessage = (string)o;

					if (errorMessage != null)
					{
						// UseStringAsError 0 treats any non-empty string as an error, and 1 treats
						// only strings containing ContainsValue as errors. Example: rule 1 with
						// ContainsValue ERR fails on ERR 12 but passes OK. A null string always
						// passes.
						if (strategy.UseStringAsError == 0 && !string.IsNullOrEmpty(errorMessage))
						{
							return false;
						}

						if (strategy.UseStringAsError == 1 && errorMessage.Contains(strategy.ContainsValue))
						{
							return false;
						}
					}
				}

				if (_service.DestinationReturnType is BoolReturnType)
				{
					// A false result fails with the rule's configured ErrorMessage.
					if ((bool)o == false)
					{
						BoolReturnType strategy = _service.DestinationReturnType as BoolReturnType;
						errorMessage = strategy.ErrorMessage;
						return false;
					}
				}

				if (_service.DestinationReturnType is IntReturnType)
				{
					// The number must be listed in ReturnTypeValues. An unlisted number fails with
					// a generic message; a listed one fails only if its SuccessfullValue is false,
					// and then uses its ErrorMessage. Example: values {0 success, 5 fail} give
					// success for 0, the configured message for 5 and the generic message for 7.
					int errorNumber = (int)o;
					if (((IntReturnType)_service.DestinationReturnType).ReturnTypeValues.All(x => x.Number != errorNumber))
					{
						errorMessage = string.Format("The web service returned error number {0} and you have not catered for this in the destination exception. Document was not sent.", errorNumber);
						return false;
					}

					if (!((IntReturnType)_service.DestinationReturnType).ReturnTypeValues.First(x => x.Number == errorNumber).SuccessfullValue)
					{
						errorMessage = (((IntReturnType)_service.DestinationReturnType).ReturnTypeValues.First(x => x.Number == errorNumber).ErrorMessage);
						return false;
					}
				}
			}
			return true;
		}

		public override TenantBase CreateDefinedDestinationTenant(string destination)
		{
			return new WsTenant();
		}

		public override void Copy(DestinationBase destination)
		{

		}

		/// <summary>
		/// A line set to update if existing is taken off deletion.
		/// </summary>
		public override void HandleSetUpdateIfExits(MapLine line)
		{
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

		/// <summary>
		/// Always offers exactly one selected tenant, named WebService, with an empty technical
		/// name.
		/// </summary>
		public override IList<TenantBase> HandleGetDefaultTenants(int selectedCount)
		{
			List<TenantBase> list = new List<TenantBase>();
			WsTenant tenant = new WsTenant();
			tenant.ServerName = "WebService";
			tenant.TechnicalName = string.Empty;
			tenant.Name = "WebService";
			tenant.Selected = true;			
			list.Add(tenant);
			return list;
		}

		public override IList<MapLineParameterOption> HandleGetParameterOptions(MapLineParameter parameter)
		{
			List<MapLineParameterOption> options = new List<MapLineParameterOption>();
			// Looks up the property whose PropertyType equals the parameter's TypeString and whose
			// TechnicalName equals its Name; each list item becomes an option with the same
			// display and return value, and no match gives no options.
			WsProperty property = EntityBase.GetFirstByQuery<WsProperty>(string.Format("from WsProperty where PropertyType = '{0}' and TechnicalName = '{1}'", EscapeQueryValue(parameter.TypeString), EscapeQueryValue(parameter.Name)));

			if (property != null)
			{
				foreach (WsPropertyListItem item in property.ListItem)
				{
					MapLineParameterOption option = new MapLineParameterOption(parameter);
					option.DisplayValue = item.Value;
					option.ReturnValue = item.Value;

					options.Add(option);
				}
			}

			return options;
		}

		/// <summary>
		/// Doubles single quotes for HQL string literals; null stays null.
		/// </summary>
		private static string EscapeQueryValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		#endregion

		#region DestinationBase impl

		/// <summary>
		/// Resets the service name and credentials to empty before the base setup; IsNav keeps its
		/// value.
		/// </summary>
		public override void HandleDerivedSetup()
		{
			this._wsServiceName = string.Empty;
			this._useCred = false;
			this._domain = string.Empty;
			this._userName = string.Empty;
			this._password = string.Empty;
			base.HandleDerivedSetup();
		}

		public override bool HandleLineCheckRecords(MapLine line)
		{
			return true;
		}

		public override bool AllowTenantModification()
		{
			return false;
		}

		public override string GetDestinationDetails()
		{
			return WsServiceName;
		}

		public override void UpdateMapTenants(InvalidImportObject importObject)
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
		/// Fails the import when no service record with the configured name exists.
		/// </summary>
		public override void ValidateImportDestination()
		{
			if (Service == null)
			{
				throw new Exception(string.Format("The Web Service Destination Setup '{0}' could not be found.", this._wsServiceName));
			}
		}

		public override bool AllowExportXml
		{
			get { return false; }
		}

		public override IList<Type> ValidColumnTypes()
		{
			return new List<Type>();
		}

		/// <summary>
		/// Reading Helper here creates one if none exists, which needs Service; any exception from
		/// that or from disposal is swallowed, so base.Dispose always runs.
		/// </summary>
		public override void Dispose()
		{
			try
			{
				if (Helper != null)
				{
					Helper.Dispose();
					Helper = null;
				}
			}
			catch
			{
			}
			base.Dispose();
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
            // We do nothing here
        }
		#endregion
	}
}
