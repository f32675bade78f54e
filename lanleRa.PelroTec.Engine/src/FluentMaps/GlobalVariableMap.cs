/*
 * Persists global variables by name, with kind flags and their values, one row per variable.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Engine;
using NHibernate.Type;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
	public class GlobalVariableMap : ClassMap<GlobalVariable>
	{
		public GlobalVariableMap()
		{
            this.Id(m => m.Id);
            this.Map(m => m.Name);
            this.Map(m => m.IsSystem);
            this.Map(m => m.IsUser);
            this.Map(m => m.IsSecure);
            this.Map(m => m.Value);
            // Passes through EncryptedString, so this column holds encrypted text.
            this.Map(m => m.EncryptedValue).CustomType(typeof(EncryptedString));
        }
    }
}
