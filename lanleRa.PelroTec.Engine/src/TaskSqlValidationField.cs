/*
 * Defines one criterion of a SQL validation task. It pairs a column in the source data with a
 * column in the reference table, together with the type name used to format the value, a
 * comparison operator, and the grouping word that joins it to the terms before it.
 * TaskSqlValidation reads these in list order to build one row filter for each source row.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace lanleRa.PelroTec.Engine
{
	[Serializable]
    [DataContract]
	public class TaskSqlValidationField : EntityBase{
		#region properties
			
		private Guid _id;
		[DataMember]
		public virtual Guid Id{		get{ return _id;} set{ _id = value;}}
			
		private string _sourceField;
		[DataMember]
		public virtual string SourceField{		get{ return _sourceField;} set{ _sourceField = value;}}
			
		private string _targetField;
		[DataMember]
		public virtual string TargetField{		get{ return _targetField;} set{ _targetField = value;}}

        private string _targetType;
        [DataMember]
        public virtual string TargetType { get { return _targetType; } set { _targetType = value; } }
			
		private ValidationOperator _operator;
		[DataMember]
		public virtual ValidationOperator Operator{		get{ return _operator;} set{ _operator = value;}}
			
		private ValidationGrouping _grouping;
		[DataMember]
		public virtual ValidationGrouping Grouping{		get{ return _grouping;} set{ _grouping = value;}}

        private TaskSqlValidation _task;
        [DataMember]
        public virtual TaskSqlValidation TaskSqlValidation { get { return _task; } set { _task = value; } }

        private int _sequence;
        [DataMember]
        public virtual int Sequence { get { return _sequence; } set { _sequence = value; } }

		#endregion
		#region constructors
        /// <summary>
        /// This is the constructor CopyTask uses. It sets the owning task and the order, and the
        /// other properties are assigned afterwards.
        /// </summary>
        public TaskSqlValidationField(TaskSqlValidation task, int sequence) { _task = task; _sequence = sequence; }
		public TaskSqlValidationField(){}
		#endregion
		#region methods
		
		/// <summary>
		/// The defaults are an equality test joined with And, and an empty type name, which formats
		/// values as quoted text.
		/// </summary>
		public override void HandleDerivedSetup()
		{
			_sourceField = string.Empty;
			_targetField = string.Empty;
            _targetType = string.Empty;
			_operator = ValidationOperator.EqualTo;
			_grouping = ValidationGrouping.And;
			// The default order is 99.
			_sequence = 99;
		}
        
		/// <summary>
		/// Only the two column names are required. The type name may stay empty.
		/// </summary>
		public override bool CheckRequired()
		{
			return _sourceField != string.Empty && _targetField != string.Empty;
		}
		
		#endregion
	}
}
