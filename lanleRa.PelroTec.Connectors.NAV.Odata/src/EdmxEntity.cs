/*
 * Describes one entity set's metadata: its name, type name, allowed operations, keys and typed
 * fields. JsonHelper reads this for the "@odata.type" annotation and for per-field conversion.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    public class EdmxEntity
    {
        public string Name { get; set; }

        public string EntityType { get; set; }

        public bool Insertable { get; set; }

        public bool Updatable { get; set; }

        public bool Deletable { get; set; }

        public IList<string> Keys { get; set; }

        public IList<EdmxField> Fields { get; set; }

        public IList<string> NavigationProperties { get; set; }

        public bool IsChild { get; set; }
    }

    public class EdmxField
    {
        public string Name { get; set; }

        /// <summary>
        /// Holds an Edm type name such as "Edm.Decimal", compared as an exact string in JsonHelper.
        /// </summary>
        public string FieldType { get; set; }
    }
}
