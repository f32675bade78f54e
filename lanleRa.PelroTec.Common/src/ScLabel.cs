/*
 * Written for the build from its callers: the caption label the screens place before a field.
 * A DevExpress LabelControl that also says whether its field must be filled in.
 */
namespace lanleRa.PelroTec.Common
{
    public class ScLabel : DevExpress.XtraEditors.LabelControl
    {
        public bool Required { get; set; }
    }
}
