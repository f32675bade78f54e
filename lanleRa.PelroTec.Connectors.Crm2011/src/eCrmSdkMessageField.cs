/*
 * Holds one field of a CRM SDK message on top of EntityBase: its name, display name, owning
 * entity, field type and whether it is required, plus a Guid and an int identifier exposed as
 * plain properties.
 */
using System;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public class eCrmSdkMessageField : EntityBase
    {
        private Guid _recordId;
        private int _id;
        private string _fieldName;
        private string _displayName;
        private string _entityName;
        private eCrmSdkMessageFieldType _fieldType;
        private bool _isRequired;

        /// <summary>
        /// Id exposes the Guid _recordId, while MessageId reads and writes the int _id.
        /// </summary>
        public virtual Guid Id { get { return _recordId; } set { _recordId = value; } }
        public virtual int MessageId { get { return _id; } set { _id = value; } }
        public virtual string FieldName { get { return _fieldName; } set { _fieldName = value; } }
        public virtual string DisplayName { get { return _displayName; } set { _displayName = value; } }
        public virtual string EntityName { get { return _entityName; } set { _entityName = value; } }
        public virtual eCrmSdkMessageFieldType FieldType { get { return _fieldType; } set { _fieldType = value; } }
        public virtual bool IsRequired { get { return _isRequired; } set { _isRequired = value; } }

        public eCrmSdkMessageField() : base() { }
        /// <summary>
        /// Resets every field except _recordId, so the Guid survives. Strings become empty,
        /// FieldType becomes String and IsRequired becomes false.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _id = 0;
            _fieldName = string.Empty;
            _displayName = string.Empty;
            _entityName = string.Empty;
            _fieldType = eCrmSdkMessageFieldType.String;
            _isRequired = false;
        }
        /// <summary>
        /// Always reports success, so no field is checked.
        /// </summary>
        public override bool CheckRequired()
        {
            return true;
        }
	}
}
