/*
 * Describes a named template variable with a prompt, a type and a value. MssqlCommandTemplate
 * links to a variable when "{Name}" appears in its text, and Equals compares variables by Name
 * alone.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
	public class TemplateVariable : EntityBase
	{
		#region properties
        private Guid _id;
        [DataMember]
        public virtual Guid Id { get { return _id; } set { _id = value; } } 
			
		private string _name;
        [DataMember]
        public virtual string Name { get { return _name; } set { _name = value; } }
			
		private string _prompt;
        [DataMember]
        public virtual string Prompt { get { return _prompt; } set { _prompt = value; } }
			
		private TemplateVariableType _type;
        [DataMember]
        public virtual TemplateVariableType DataType { get { return _type; } set { _type = value; } }

        private string _value;
        [DataMember]
        public virtual string Value { get { return _value; } set { _value = value; } }
				
		#endregion
		#region constructors
		public TemplateVariable(){}
		#endregion
		#region methods
		
		
		public override void HandleDerivedSetup()
		{
			_name = string.Empty;
			_prompt = string.Empty;
			_type = TemplateVariableType.GlobalVariable;
            _value = string.Empty;
		}
		
		public override bool CheckRequired()
		{
			return _name != string.Empty && _prompt != string.Empty;
		}
        #endregion

        #region Static Methods

        /// <summary>
        /// Returns null when the query throws for any reason. A null name is treated as empty.
        /// </summary>
        public static TemplateVariable FindByName(string name)
        {
            try
            {
                // Single quotes in the name are doubled before the name goes into the query. For
                // example, a'b becomes 'a''b'.
                return TemplateVariable.GetFirstByQuery<TemplateVariable>(string.Format("from TemplateVariable where Name = '{0}'", (name ?? string.Empty).Replace("'", "''")));
            }
            catch(Exception) { return null; }
        }

        #endregion

        /// <summary>
        /// Two variables are equal when their names match exactly, with case sensitivity. A null or
        /// a non-variable object is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            if(obj != null)
            {
                var variable = obj as TemplateVariable;
                if(variable != null)
                {
                    result = this.Name == variable.Name;
                }
            }

            return result;
        }
    }
}
