/*
 * Written for the build (missing from the first commit): one parameter of a node's eConnect
 * procedure, as FieldMap stores it (key: Node + TechnicalName) and the node screens and installers
 * use it. The FieldTypes numbers are the ones the installers pass: 1 for a plain string and 99 for a
 * field whose value comes from its FieldListItem list (TRUE/FALSE items).
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    [DataContract()]
    public class Field : EntityBase
    {
        public enum FieldTypes
        {
            String = 1,
            Number = 2,
            Amount = 3,
            Date = 4,
            Time = 5,
            Option = 6,
            Checkbox = 7,
            SourceColumn = 8,
            LocalConstant = 9,
            List = 99
        }

        [DataMember()]
        public virtual Node Node { get; set; }
        [DataMember()]
        public virtual string TechnicalName { get; set; }
        [DataMember()]
        public virtual int ParameterNumber { get; set; }
        [DataMember()]
        public virtual string DisplayName { get; set; }
        [DataMember()]
        public virtual FieldTypes FieldType { get; set; } = FieldTypes.String;
        [DataMember()]
        public virtual bool Required { get; set; }
        [DataMember()]
        public virtual IList<FieldListItem> FieldListItem { get; set; } = new List<FieldListItem>();

        /// <summary>The stored field of the node with this technical name, or null.</summary>
        public static Field GetById(Node node, string technicalName)
        {
            return Get(typeof(Field), new Field { Node = node, TechnicalName = technicalName }) as Field;
        }

        public override bool Equals(object obj)
        {
            Field field = obj as Field;
            return field != null && field.TechnicalName == TechnicalName && (field.Node == null ? null : field.Node.Id) == (Node == null ? null : Node.Id);
        }

        public override int GetHashCode()
        {
            return (typeof(Field).FullName + "|" + (Node == null ? null : Node.Id) + "|" + TechnicalName).GetHashCode();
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
