/*
 * Stores the generic file destination's output settings: path and file type, plus flags for
 * appending a date-time, overwriting and column headings.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    public class GenericFileDestinationMap : SubclassMap<GenericFileDestination>
    {
        public GenericFileDestinationMap()
        {
            Map(m => m.Path);
	    Map(m => m.FileType);
            Map(m => m.AppendDateTime);
            Map(m => m.OverwriteExisting);
            Map(m => m.IncludeColumnHeadings);
        }
    }
}
