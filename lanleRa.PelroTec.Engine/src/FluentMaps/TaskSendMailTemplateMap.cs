/*
 * Persists named e-mail templates holding the to, cc, bcc and from addresses, the subject, the
 * message body and OnSuccess and OnFailure values, with the name as the key.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    ///     The FluentNHibernate mapping class for the TaskSendMailTemplate Entity
    /// </summary>
    internal class TaskSendMailTemplateMap : ClassMap<TaskSendMailTemplate>
    {
        /// <summary>
        ///     TaskSendMailTemplateMap constructor
        /// </summary>
        public TaskSendMailTemplateMap()
        {
            Id(m => m.Name);

            Map(m => m.Description);
            Map(m => m.ToAddress);
            Map(m => m.CcAddress);
            Map(m => m.BccAddress);
            Map(m => m.FromAddress);
            // Only the message body uses StringClob and ntext, so it can hold far longer text than
            // the default string columns used for subject and addresses.
            Map(m => m.Message).CustomType("StringClob").CustomSqlType("ntext");
            Map(m => m.Subject);
            Map(m => m.OnFailure);
            Map(m => m.OnSuccess);
        }
    }
}
