/*
 * Adds the send-mail task columns: four address fields, a subject, a message body stored as ntext,
 * and the IncludeProcessErrors and IncludeValidationErrors flags.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class TaskSendMailMap : SubclassMap<TaskSendMail>
    {
        public TaskSendMailMap()
        {
            Map(m => m.ToAddress);
            Map(m => m.CcAddress);
            Map(m => m.BccAddress);
            Map(m => m.FromAddress);
            Map(m => m.Message).CustomType("StringClob").CustomSqlType("ntext");
            Map(m => m.Subject);
            Map(m => m.IncludeProcessErrors);
            Map(m => m.IncludeValidationErrors);
        }
    }
}
