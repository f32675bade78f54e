/*
 * Written for the build (missing from the first commit): one choice of a list field (description
 * shown, value sent, default flag), as FieldListItemMap stores it under its Field.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    [DataContract()]
    public class FieldListItem : EntityBase
    {
        [DataMember()]
        public virtual int Id { get; set; }
        [DataMember()]
        public virtual Field Field { get; set; }
        [DataMember()]
        public virtual string Description { get; set; }
        [DataMember()]
        public virtual string Value { get; set; }
        [DataMember()]
        public virtual bool IsDefault { get; set; }

        public FieldListItem()
        {
        }

        public FieldListItem(Field field, string description, string value, bool isDefault)
        {
            Field = field;
            Description = description;
            Value = value;
            IsDefault = isDefault;
        }

        public override bool CheckRequired()
        {
            return true;
        }

        public override void HandleDerivedSetup()
        {
        }
    }
}
