/*
 * Describes a translation table and its lines, each line pairing a fromValue with a toValue under
 * its own id.
 */
namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class TranslationTableModel
    {
        public string id { get; set; }
        public string tableName { get; set; }
        public string description { get; set; }
        public TranslationTableLineModel[] tableLines { get; set; }
    }

    public class TranslationTableLineModel
    {
        public string id { get; set; }
        public string fromValue { get; set; }
        public string toValue { get; set; }
    }
}
