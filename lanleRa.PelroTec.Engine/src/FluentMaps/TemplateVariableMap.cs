/*
 * Maps template variables, each with a name, prompt and data type, identified by a separate Id, so
 * the key does not force names to be unique.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    ///     The FluentNHibernate mapping class for the TemplateVariable Entity
    /// </summary>
    internal class TemplateVariableMap : ClassMap<TemplateVariable>
    {        
        /// <summary>
        ///     TemplateVariableMap constructor
        /// </summary>
        public TemplateVariableMap()
        {
            Id(m => m.Id);

            Map(m => m.Name);
            Map(m => m.Prompt);
            Map(m => m.DataType);
        }
    }
}
