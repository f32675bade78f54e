/*
 * Turns mapped source rows into JSON requests for a web service provider and sends them. The
 * provider and group are looked up by name. The group's methods become map lines, and each
 * subsidiary (nested array) field of a method gets its own line. Method fields become line
 * parameters whose technical names match "{...}" placeholders in the method's body template. At
 * run time, a method line (HandleLineBegin or HandleGroupedLineBegin) first creates _restBodies.
 * Each parameter value then replaces its placeholder, either in that body or, for sub-record
 * lines, in _currentJson, which HandleLineParametersEnd appends to the body's nested array. Send
 * fills any leftover placeholders with defaults or null and posts each body.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Connectors.REST.Helpers;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NHibernate.Util;
using lanleRa.PelroTec.Common;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.REST
{
	[Destination("REST Service Destination", true, true, false, "rest_destination.png")]
	public class RestDestination : DestinationBase
	{
		public RestDestination() { }

		public RestDestination(Map map)
			: base(map)
		{
		}
		#region Fields

		private HttpClient _client;
		private string _groupName;
		private HttpClientHandler _handler;
		private List<string> _outputStrings;
		/// <summary>
		/// Cached by the RestProvider getter; cleared whenever ProviderName is assigned.
		/// </summary>
		private RestProvider _provider;
		private string _providerName;
		/// <summary>
		/// Request bodies for the current method line: each holds the working template, method, URL
		/// and key values. Only one entry is ever created.
		/// </summary>
		private List<RestEntity> _restBodies;
		/// <summary>
		/// Template of one sub-record entry, taken from the first element of a subsidiary array
		/// when a sub-record line begins.
		/// </summary>
		private string _subsidiaryJson;
		/// <summary>
		/// Sub-record being filled for the current row; empty means parameters are written into the
		/// main body instead.
		/// </summary>
		private string _currentJson { get; set; }
		bool _useNull = false;

		[DataMember]
		public virtual string GroupName
		{
			get { return _groupName; }
			set { _groupName = value; }
		}
		[DataMember]
		public virtual string ProviderName
		{
			get { return _providerName; }
			set { _providerName = value; _provider = null; }
		}

		[XmlIgnore]
		public virtual RestProvider RestProvider
		{
			// Loads the provider on first use with a query on ProviderName, doubling single quotes
			// inside the literal. Returns null when no name is set.
			get
			{
				if (_provider == null && !string.IsNullOrEmpty(_providerName))
				{
					_provider = EntityBase.GetFirstByQuery<RestProvider>(string.Format("from RestProvider where ProviderName = '{0}'", _providerName.Replace("'", "''")));
				}

				return _provider;
			}
		}

		[XmlIgnore]
		public virtual RestProviderGroup RestProviderGroup
		{
			get
			{
				// Returns the first provider group with a matching name, or null when the name is
				// empty, the provider can't be found or no group matches.
				if (string.IsNullOrEmpty(_groupName)) return null;
				if (RestProvider == null) return null;
				if (RestProvider.ProviderGroups.Any(t => t.GroupName == _groupName))
				{
					return RestProvider.ProviderGroups.First(t => t.GroupName == _groupName);
				}
				return null;
			}
		}

		[XmlIgnore]
		public string SubsidiaryJson { get => _subsidiaryJson; set => _subsidiaryJson = value; }
		public bool UseNull { get => _useNull; set => _useNull = value; }
        private string _processJson= string.Empty;
		#endregion Fields

		#region Private Methods

		#endregion Private Methods

		#region Public Methods

		public override void HandleDerivedSetup()
		{
			// Every setup starts with UseNull off, so unfilled fields get their default text
			// unless UseNull is set after setup.
			_useNull = false;
			base.HandleDerivedSetup();
		}

		public override bool CheckRequired()
		{
			return true;
		}

		public override bool AllowTasks
		{
			get { return false; }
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
			get { return false; }
		}

		public override string TenantDescriptionPlural
		{
			get { return "Service Providers"; }
		}

		public override string TenantDescriptionSingular
		{
			get { return "Service Provider"; }
		}

		public override string LineDescriptionPlural
		{
			get { return "Service Methods"; }
		}

		public override string LineDescriptionSingular
		{
			get { return "Service Method"; }
		}

		public override IList<Type> CopyTypes
		{
			get { return new List<Type>(); }
		}

		public override IList<string> OutXmlStrings
		{
			// Falls back to a new empty list when _outputStrings is null.
			get { return _outputStrings ?? new List<string>(); }
		}

		public override bool AllowTenantAmendmentForValidationTasks
		{
			get { return false; }
		}

		public override bool HandleMapBegin()
		{
			return true;		}

		public override bool HandleLineBegin(MapLine mapLine, DataRow[] rows)
		{
            // An empty TechnicalValue marks a method line. TechnicalValue holds a subsidiary field
            // name only on sub-record lines.
            if (string.IsNullOrEmpty(mapLine.TechnicalValue))
            {
                // Replaces any body left from an earlier line with a fresh copy of the method's
                // template and URL and empty key data. GetRestMethod throws if no method has this
                // description.
                _restBodies = new List<RestEntity>();
                _restBodies.Add(new RestEntity { MethodBody = GetRestMethod(mapLine.Description).MethodBody, RestMethod = GetRestMethod(mapLine.Description), MethodUrl = GetRestMethod(mapLine.Description).MethodUrl, KeyFieldData = new List<KeyValuePair<string, object>>() });
            }
			else
			{
				// Recovers the method name from the technical name, e.g. "Create_Order___lines"
				// becomes "Create_Order" and then "Create Order".
				RestMethod restMethod = GetRestMethod(mapLine.TechnicalName.Substring(0, mapLine.TechnicalName.LastIndexOf("___")).Replace("_", " "));
				// Sub-records are only handled for templates whose root is a JSON array; the
				// nested array is read from its first element.
				if (restMethod.MethodBody.StartsWith("["))
				{
					JArray jsonMethodBody = JArray.Parse(restMethod.MethodBody);
					// For a template like [{"lines":[{"qty":"{lines___qty}"}]}], this saves
					// {"qty":"{lines___qty}"} as the per-row template.
					_subsidiaryJson = jsonMethodBody[0][mapLine.TechnicalValue][0].ToString();
					((JArray)jsonMethodBody[0][mapLine.TechnicalValue]).Clear();					
				}
			}

			return true;
		}

		public override bool HandleGroupedLineBegin(MapLine mapLine)
		{
			// Grouped lines always start a new main body, just as a method line does in
			// HandleLineBegin.
			_restBodies = new List<RestEntity>();
			_restBodies.Add(new RestEntity { MethodBody = GetRestMethod(mapLine.Description).MethodBody, RestMethod= GetRestMethod(mapLine.Description), MethodUrl= GetRestMethod(mapLine.Description).MethodUrl, KeyFieldData = new List<KeyValuePair<string, object>>() });
			return true;
		}

		public override bool HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
		{
			if (string.IsNullOrEmpty(mapLine.TechnicalValue))
			{
				_currentJson = string.Empty;
			}
			else
			{
				// Each sub-record row starts from an unfilled copy of the saved entry template, so
				// values from the previous row don't carry over.
				_currentJson = _subsidiaryJson;
			}
			return true;
		}

		public override bool HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName)
		{
            if (!string.IsNullOrEmpty(mapLine.TechnicalValue))
            {               
                // Relies on a method line having already created _restBodies. The filled
                // sub-record is appended to the nested array and the body is written back as text.
                string restBody = _restBodies.First(t => true).MethodBody;
                if (restBody.StartsWith("["))
                {                   
                    JArray jsonMethodBody = JArray.Parse(restBody);
                    JObject jsonSubMethodBody = JObject.Parse(_currentJson);
                    ((JArray)jsonMethodBody[0][mapLine.TechnicalValue]).Add(jsonSubMethodBody);
                    _restBodies.First(t => true).MethodBody = jsonMethodBody.ToString();
                    _currentJson = string.Empty;
                }
            }
            else
            {
                // At the end of a method line, every subsidiary array in the body is emptied. This
                // removes the template's sample entry so that only rows appended by sub-record
                // lines remain.
                var method = GetRestMethod(mapLine.Description);
                foreach (var methodField in method.MethodFields)
                {
                    if (methodField.ValueType == JObjectType.subsidiary && _restBodies[0].MethodBody.StartsWith("["))
                    {
                        JArray jsonMethodBody = JArray.Parse(_restBodies[0].MethodBody);
                        ((JArray)jsonMethodBody[0][methodField.FieldName]).Clear();
                        _restBodies[0].MethodBody = jsonMethodBody.ToString();
                    }
                }
            }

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

		public override void HandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo, string tenantName, RemoteLoader.IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues)
		{
			// The placeholder searched for is the parameter's technical name in braces, e.g.
			// "{lines___qty}".
			var parameterTechnicalArray = parameter.TechnicalName.Split(new[] { "___" }, StringSplitOptions.None);

			string search = string.Format("{{{0}}}", parameter.TechnicalName);
			foreach(RestEntity restEntity in _restBodies)
			{
				// Writes into the sub-record being built when one is active, otherwise into the
				// main body.
				string workString = string.IsNullOrEmpty(_currentJson) ? restEntity.MethodBody : _currentJson;


				var value = parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);
				string rawValue = value.ToString();
				bool isArrayField = false;

				//Get Parameters
				foreach (RestMethodParameter restParam in restEntity.RestMethod.RestMethodParameters)
				{
					// Matching is by substring, so any REST parameter whose technical name
					// contains this name also receives the value.
					if (restParam.RestParameter.ParameterTechnicalName.Contains(search.Replace("{", "").Replace("}", "")))
					{
						restParam.RestParameter.RunTimeValue = value.ToString();
					}
				}

				foreach (RestMethodField restField in restEntity.RestMethod.MethodFields)
				{
					// An array-typed field whose name contains this parameter's name switches the
					// value to list form below.
					if (restField.ValueType == JObjectType.jarray && restField.FieldName.Contains(search.Replace("{", "").Replace("}", "")))
					{
						value = value.ToString().Replace(" ", "").Replace(",", "\",\"");
						isArrayField = true;
					}
				}

				// For arrays, "a, b" becomes a","b, so a template "[\"{tags}\"]" yields ["a","b"].
				// Scalars are only JSON-escaped.
				string bodyValue = isArrayField
					? string.Join("\",\"", rawValue.Replace(" ", "").Split(',').Select(EscapeJsonText))
					: EscapeJsonText(rawValue);

				// string.Replace already replaces every occurrence, so the loop repeats only if
				// the inserted value brings the placeholder back.
				while (workString.Contains(search))
				{
					workString = workString.Replace(search, bodyValue);
				}

				if (string.IsNullOrEmpty(_currentJson))
				{
					restEntity.MethodBody = workString;
				}
				else
				{
					_currentJson = workString;
				}

				//Handle Key Columns
				if (parameter.MapLine.Map.KeyColumns.Any(t => t.ColumnName == parameter.ColumnSettingColumnName))
				{
					if (!restEntity.KeyFieldData.Any(t => t.Key == parameter.ColumnSettingColumnName))
					{
						restEntity.KeyFieldData.Add(new KeyValuePair<string, object>(parameter.ColumnSettingColumnName, value));
					}
				}

				if (parameter.ColumnSetting.Column is RestMethodResultColumn)
				{
					// When the result column is flagged UpdateUrl, the same placeholder is also
					// filled in the method URL, using the value without JSON escaping.
					if ((parameter.ColumnSetting.Column as RestMethodResultColumn).UpdateUrl == true)
					{
						string workUrl = restEntity.MethodUrl;
						while (workUrl.Contains(search))
						{
							workUrl = workUrl.Replace(search, value.ToString());
						}
						restEntity.MethodUrl = workUrl;
					}
				}
			}
		}

		/// <summary>
		/// JsonConvert.ToString returns a quoted, escaped JSON string. Dropping the outer quotes
		/// lets the text go inside quotes the template already has, e.g. a"b becomes a\"b.
		/// </summary>
		private static string EscapeJsonText(string text)
		{
			string quoted = JsonConvert.ToString(text);
			return quoted.Substring(1, quoted.Length - 2);
		}

		public override void HandleUnMappedColumnValue(ColumnBase columnBase, DataRow parameterRow)
		{
		}

		public override void HandleRunEnded()
		{
		}

		#region Default Creation Methods

		/// <summary>
		/// Builds the default lines: one per group method shown as a destination, in name order,
		/// each followed by a line per subsidiary field in FieldNo order. Returns no lines when the
		/// group can't be resolved.
		/// </summary>
		public override IList<MapLine> HandleGetDefaultDestinationLines()
		{
			var results = new List<MapLine>();
			if (RestProviderGroup != null)
			{
				var sql = new StringBuilder();
				sql.AppendFormat("select distinct m.RestMethodId, m.MethodName from RestMethod m ");
				sql.AppendFormat("inner  join RestGroupMethodAssociation gma on gma.RestMethodId = m.RestMethodId ");
				sql.AppendFormat("inner join RestProviderGroup g on g.RestProviderGroupId = gma.RestProviderGroupId and g.GroupName = '{0}'", _groupName.Replace("'", "''"));
				// RestProvider can't be null here because RestProviderGroup was non-null.
				sql.AppendFormat("where m.RestProviderId = '{0}' ", RestProvider.Id);
				sql.AppendFormat("And m.ShowAsDestination = 1 order by MethodName asc ");
				var result = EntityBase.ReturnSQLResults(sql.ToString());
				foreach (object[] resultLine in result)
				{
					// LineNumber and Sequence use the running count, so numbering continues across
					// method lines and their sub-record lines.
					results.Add(new MapLine(Map) { Description = resultLine[1].ToString(), LineNumber = results.Count + 1, TechnicalName = resultLine[1].ToString().Replace(" ", "_"), Allowed = true, Sequence = results.Count + 1 });
					// Column 0 holds the method id. If no method is found, the method line is kept
					// without any sub-record lines.
					RestMethod restMethod = EntityBase.Get<RestMethod>(Guid.Parse(resultLine[0].ToString()));
					if (restMethod != null)
					{
						foreach (RestMethodField field in restMethod.MethodFields.Where(t => t.ValueType == JObjectType.subsidiary).OrderBy(t => t.FieldNo))
						{
							string workField = field.DisplayName;
							if (field.ParentFieldNo != 0)
							{
								RestMethodField workMethodField = field;
								// Walks up to the root field, so a field "Lines" under "Header"
								// gets the description "Create Order - Header - Lines".
								while(workMethodField.ParentFieldNo != 0)
								{
									RestMethodField parentField = restMethod.MethodFields.First(t => t.FieldNo == workMethodField.ParentFieldNo);

									workField = parentField.DisplayName + " - " + workField;
									workMethodField = parentField;
								}
							}


							// Technical name is the method name plus "___" plus the field name,
							// e.g. "Create_Order___lines". TechnicalValue holds the field name,
							// which marks the line as a sub-record line.
							results.Add(new MapLine(Map) { Description = string.Format("{0} - {1}", resultLine[1], workField), LineNumber = results.Count + 1, TechnicalName = string.Format("{0}___{1}", resultLine[1].ToString().Replace(" ", "_"), field.FieldName), TechnicalValue = field.FieldName, Allowed = true, Sequence = results.Count + 1 });
						}
					}
				}


			}
			return results;

		}		
		/// <summary>
		/// Prefixes each ancestor's FieldName with "___", nearest ancestor first, skipping any
		/// prefix already present. For example, "qty" under "lines" becomes "lines___qty". A
		/// missing parent stops the walk.
		/// </summary>
		private string SetFieldTechnicalName(RestMethodField methodField, string fieldTechnicalName)
		{
			if (methodField.ParentFieldNo == 0)
			{
				return fieldTechnicalName;
			}
			var parentField = methodField.RestMethod.MethodFields.FirstOrDefault(x => x.FieldNo == methodField.ParentFieldNo);
			if (parentField != null)
			{
				if (!fieldTechnicalName.Contains(parentField.FieldName+"___"))
				{
					fieldTechnicalName = parentField.FieldName + "___" + fieldTechnicalName;
				}
				return SetFieldTechnicalName(parentField, fieldTechnicalName);
			}
			return fieldTechnicalName;
		}

		/// <summary>
		/// Sub-record lines get the children of their subsidiary field. Method lines get the
		/// top-level fields that aren't subsidiary, plus their descendants. Every parameter is
		/// typed as string.
		/// </summary>
		public override IList<MapLineParameter> HandleGetDefaultDestinationLineParameters(MapLine line)
		{
			var results = new List<MapLineParameter>();

			if (!string.IsNullOrEmpty(line.TechnicalValue))
			{
				// Takes the text before the first "___" as the method name.
				string methodName = line.TechnicalName.Substring(0, line.TechnicalName.IndexOf("___"));
				if (RestProvider.ProviderMethods.Any(t => t.MethodName == methodName.Replace("_", " ")))
				{
					RestMethod method = RestProvider.ProviderMethods.First(t => t.MethodName == methodName.Replace("_", " "));
					if (method != null)
					{
						// First throws when no subsidiary field has this name.
						RestMethodField field = method.MethodFields.First(t => t.ValueType == JObjectType.subsidiary && t.FieldName == line.TechnicalValue);
						if (field != null)
						{
							// Direct children come in Sequence order. Deeper descendants follow
							// their parent through AddChildren in GetChildren order.
							foreach (RestMethodField childField in field.GetChildren().OrderBy(t => t.Sequence))
							{
								results.Add(new MapLineParameter(line) { Name = childField.DisplayName, Number = childField.Sequence, TechnicalName = SetFieldTechnicalName(childField, childField.FieldName).Replace(" ", "_"), IsRequired = childField.IsRequired, ProcessingOrder = childField.Sequence, TypeString = typeof(string).FullName });

								if (childField.HasChildren())
								{
									AddChildren(childField, results, line);
								}
							}
						}
					}
				}
			}
			else
			{
				if (RestProvider.ProviderMethods.Any(t => t.MethodName == line.TechnicalName.Replace("_", " ")))
				{
					RestMethod method = RestProvider.ProviderMethods.First(t => t.MethodName == line.TechnicalName.Replace("_", " "));
					if (method != null)
					{
						foreach (RestMethodField methodField in method.MethodFields.Where(t => t.ParentFieldNo == 0).OrderBy(t => t.FieldNo))
						{
							// Subsidiary fields get their own map lines, so they and everything
							// below them are left out here.
							if (methodField.ValueType != JObjectType.subsidiary)
							{
								results.Add(new MapLineParameter(line) { Name = methodField.DisplayName, Number = methodField.Sequence, TechnicalName = SetFieldTechnicalName(methodField, methodField.FieldName).Replace(" ", "_"), IsRequired = methodField.IsRequired, ProcessingOrder = methodField.Sequence, TypeString = typeof(string).FullName });

								if (methodField.HasChildren())
								{
									AddChildren(methodField, results, line);
								}
							}
						}
					}
				}
			}

			return results;
		}

		/// <summary>
		/// Adds descendants depth-first. A subsidiary child is skipped together with its whole
		/// subtree.
		/// </summary>
		private void AddChildren(RestMethodField field, IList<MapLineParameter> parameters, MapLine line)
		{
			foreach (RestMethodField childField in field.GetChildren())
			{
				if (childField.ValueType != JObjectType.subsidiary)
				{
					parameters.Add(new MapLineParameter(line) { Name = childField.DisplayName, Number = childField.Sequence, TechnicalName = SetFieldTechnicalName(childField, childField.FieldName).Replace(" ", "_"), IsRequired = childField.IsRequired, ProcessingOrder = childField.Sequence, TypeString = typeof(string).FullName });

					if (childField.HasChildren())
					{
						AddChildren(childField, parameters, line);
					}
				}
			}
		}

		public override IList<ColumnBase> HandleGetDestinationDefinedSourceColumns(MapLine line)
		{
			return new List<ColumnBase>();
		}

		public override TenantBase GetTenantType()
		{
			return new RestTenant();
		}

		#endregion Default Creation Methods

		public override bool Validate()
		{
			return true;
		}

		/// <summary>
		/// Each body is finished and posted through RestHelper. Every call shares one
		/// SendEventArgs, which asks for post tasks to run.
		/// </summary>
		public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
		{
			var sendResult = new SendEventArgs(tenantBase);
			sendResult.RunPostTasks = true;
            foreach(RestEntity restEntity in this._restBodies)
            {
                string postData = restEntity.MethodBody;
                //clean up empty things.
                foreach (RestMethodField field in restEntity.RestMethod.MethodFields)
                {
					string findString = string.Empty;
					// With UseNull on and no default, the search includes the surrounding quotes,
					// so "{qty}" becomes the JSON literal null rather than the text "null".
					if (_useNull && string.IsNullOrEmpty(field.DefaultValue))
					{
						findString = string.Format("\"{{{0}}}\"", field.FieldName);
					}
					else
					{
						findString = string.Format("{{{0}}}", field.FieldName);
					}

                    while(postData.Contains(findString))
                    {
                        if (field.ValueType == JObjectType.jarray)
                        {
                            // An array left unfilled, such as ["{tags}"], becomes an empty array
                            // before the scalar replacement runs.
                            postData = postData.Replace("[\"" + findString + "\"]", "[]");
                        }
						if (_useNull && string.IsNullOrEmpty(field.DefaultValue))
						{
							postData = postData.Replace(findString, "null");
						}
						else
						{
							// With no default and UseNull off, the placeholder is replaced by
							// DefaultValue.
							postData = postData.Replace(findString, field.DefaultValue);
						}
						

                    }

                }
				restEntity.MethodBody = postData;

				StringBuilder sb = new StringBuilder();
				foreach(var keyFieldData in restEntity.KeyFieldData)
				{
					// Builds text such as "where data column 'Id' = '5' and data column 'Code' =
					// 'A'" from the recorded key values.
					sb.AppendFormat("{0}data column '{1}' = '{2}'",sb.Length==0? "where " : " and ", keyFieldData.Key, keyFieldData.Value.ToString());
				}

                RestHelper.GetJsonMethodResult(restEntity.RestMethod, restEntity.MethodBody, restEntity.MethodUrl, sendResult, sb.ToString());
            }
            return sendResult;
		}

		public override TenantBase CreateDefinedDestinationTenant(string destination)
		{
			return new RestTenant();
		}

		public override void Copy(DestinationBase destination)
		{
			// Throws InvalidCastException for any other destination type. Only the provider and
			// group names are copied; the cached provider is not.
			var destinationType = (RestDestination)destination;
			_providerName = destinationType.ProviderName;
			_groupName = destinationType.GroupName;				
		}

		public override void HandleSetUpdateIfExits(MapLine line)
		{

		}

		public override void HandleSetForDelete(MapLine line)
		{

		}

		public override void HandleMappingFinalised(MapLine line)
		{

		}

		public override IList<TenantBase> HandleGetDefaultTenants(int selectedCount)
		{
			// Always returns one selected tenant named "Rest", whatever selectedCount is.
			var restTenant = new RestTenant(Map);
			restTenant.Selected = true;
			restTenant.Name = "Rest";
			restTenant.ServerName = "Rest";
			restTenant.TechnicalName = "Rest";

			var tenants = new List<TenantBase>();
			tenants.Add(restTenant);

			return tenants;
		}

		public override IList<MapLineParameterOption> HandleGetParameterOptions(MapLineParameter parameter)
		{
			var results = new List<MapLineParameterOption>();
			var workMethod = RestProvider.GetMethodByName(parameter.MapLine.TechnicalName);
			// The field name is the part of the parameter's technical name after the first "___".
			foreach (RestMethodFieldOption restFieldOption in workMethod.GetFieldByName(parameter.TechnicalName.Substring(parameter.TechnicalName.IndexOf("___") + 3)).FieldOptions)
			{
				results.Add(new MapLineParameterOption(parameter) { DisplayValue = restFieldOption.Description, IsDefault = restFieldOption.IsDefault, ReturnValue = restFieldOption.OptionValue });
			}

			return results;
		}

		public override bool HandleLineCheckRecords(MapLine line)
		{
			return true;
		}

		public override bool AllowTenantModification()
		{
			return false;
		}

		#region New Derived Destination Methods

		public override string GetDestinationDetails()
		{
			return string.Empty;
		}

		public override string GetDestinationJson()
		{
			System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
			// Serializes a RestDestinationModel built from this destination with
			// JavaScriptSerializer.
			return serializer.Serialize(new Online.RestDestinationModel(this));
		}

		public override string GetDestinationDetailUrl()
		{
			return string.Empty;
		}

		public override void UpdateDestinationJson(string json)
		{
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

        public override void ValidateImportDestination()
        {

        }

		#endregion New Derived Destination Methods

		#endregion Public Methods

		public override bool AllowExportXml
		{
			get
			{
				return true;
			}
		}

		public override IList<Type> ValidColumnTypes()
		{
			return new List<Type>();
		}



		#region Wrappers
		public void SetRestProvider(string providerId)
		{
			try
			{
				// Any failure, such as an id that isn't a Guid or an unknown provider, is
				// swallowed and the previous name is kept.
				ProviderName = EntityBase.Get<RestProvider>(Guid.Parse(providerId)).ProviderName;
			}
			catch { }
		}

		public void SetGroup(string groupId)
		{
			try
			{
				// An empty id clears the group; a failed lookup keeps the previous group name.
				if (string.IsNullOrEmpty(groupId))
				{
					_groupName = string.Empty;
				}
				else
				{
					_groupName = EntityBase.Get<RestProviderGroup>(Guid.Parse(groupId)).GroupName;
				}
			}
			catch
			{ }
		}

		public RestMethod GetRestMethod(string methodName)
		{
			// Matches the exact method name and throws InvalidOperationException when none matches
			// or when no provider is set.
			return RestProvider.ProviderMethods.First(t => t.MethodName == methodName);
		}
		#endregion Wrappers
	}
}
