/*
 * Links one stored global variable to one map and holds a per-map value, an override flag and four
 * flags for the script stages it applies to. HandleDerivedSetup clears the links, value and flags,
 * and CheckRequired accepts a record only when both the map and the variable are set. The two
 * finders build query text from the map id, doubling any single quote first.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine {
	public class MapVariable : EntityBase {
		#region Private Fields
		private Guid _id;
		private GlobalVariable _variable;
		private Map _map;
		private string _value;
		private Boolean _onMapScript;
		private Boolean _onPreTaskScript;
		private Boolean _onPostTaskScript;
		private Boolean _onDocumentScript;
		/// <summary>
		/// Starts false and is left untouched by HandleDerivedSetup, so a reset keeps whatever
		/// override state the instance already had.
		/// </summary>
		private bool _isValueOverriden = false;
		#endregion

		#region Public Properties
		[DataMember]
		public Guid Id { get { return _id; } set { _id = value; } }
		[DataMember]
		public GlobalVariable Variable { get { return _variable; } set { _variable = value; } }
		[DataMember]
		public Map Map { get { return _map; } set { _map = value; } }
		[DataMember]
		public string Value { get { return _value; } set { _value = value; } }
		[DataMember]
		public Boolean OnMapScript { get { return _onMapScript; } set { _onMapScript = value; } }
		[DataMember]
		public Boolean OnPreTaskScript { get { return _onPreTaskScript; } set { _onPreTaskScript = value; } }
		[DataMember]
		public Boolean OnPostTaskScript { get { return _onPostTaskScript; } set { _onPostTaskScript = value; } }
		[DataMember]
		public Boolean OnDocumentScript { get { return _onDocumentScript; } set { _onDocumentScript = value; } }
		[DataMember]
		public bool IsValueOverriden { get { return _isValueOverriden; } set { _isValueOverriden = value; } }
		#endregion

		#region Constructors
		public MapVariable() { }

		public MapVariable(GlobalVariable variable, Map map) {
			_variable = variable;
			_map = map;
		}
		#endregion

		#region Base Settings
		/// <summary>
		/// Clears everything except _id and _isValueOverriden, so a record keeps its identity and
		/// override flag across a reset.
		/// </summary>
		public override void HandleDerivedSetup() {
			_variable = null;
			_map = null;
			_value = string.Empty;
			_onMapScript = false;
			_onPreTaskScript = false;
			_onPostTaskScript = false;
			_onDocumentScript = false;
		}

		public override bool CheckRequired() {
			//if Map or variable is null return false
			return ((_map != null) && (_variable != null));
		}


		#endregion

		#region Class Methods
		/// <summary>
		/// Any exception from the query reaches the caller, and null means no match; a map id of
		/// "A'B" goes into the query as "A''B".
		/// </summary>
		public MapVariable FindByMapByVariable(string mapId, Guid variableId) {
			try {
				return GetFirstByQuery<MapVariable>(
					String.Format(
						"from MapVariable where MapId = '{0}' and VariableId = '{1}'",
						(mapId ?? string.Empty).Replace("'", "''"),
						variableId.ToString()));
			}
			catch {
				throw;
			}
		}
		/// <summary>
		/// As with FindByMapByVariable, query exceptions reach the caller; a null map id becomes an
		/// empty string and matches only rows whose MapId is empty.
		/// </summary>
		public IList<MapVariable> FindByMapId(string mapId) {
			return EntityBase.GetByQuery<MapVariable>(
				String.Format("from MapVariable where MapId='{0}'",
					(mapId ?? string.Empty).Replace("'", "''")));
		}
		#endregion
	}
}
