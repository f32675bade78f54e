/*
 * Maps a label column's text and language code.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;


namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    public class MsCrm2011LabelColumnMap : SubclassMap<MsCrm2011LabelColumn>
    {
        public MsCrm2011LabelColumnMap()
            : base()
        {
            Map(t => t.LabelText);
            Map(t => t.LanguageCode);
        }
    }
}
