/*
 * Collects validation errors for WCF. Each engine validation table becomes a ValidationError whose
 * Xml holds the table together with its schema.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Wcf.Contracts
{
    [CollectionDataContract]
    public class ValidationErrors : List<ValidationError>
    {
        public ValidationErrors() { }

        public ValidationErrors(IEnumerable<ValidationError> source) : base(source)
        { }

        public ValidationErrors(IList<TaskSqlValidationTable> errors)
        {
            foreach (var error in errors)
            {
                // An empty task name marks map output, and any other value, null included, marks
                // task output.
                Add(new ValidationError()
                {
                    ErrorDataType =
                        error.TaskName == string.Empty ? ErrorDataType.MapOutput : ErrorDataType.TaskOutput,
                    TaskName = error.TaskName,
                    Tenant = error.TenantName,
                    Xml = GetXml(error.DataTable)
                });
            }
        }

        private string GetXml(DataTable table)
        {
            // WriteXml throws when a table has no name, so an unnamed table is renamed here, and
            // this change stays on the caller's table.
            if (table.TableName == string.Empty)
                table.TableName = "Table0";
            var writer = new StringWriter();
            table.WriteXml(writer, XmlWriteMode.WriteSchema);
            writer.Close();

            // A StringWriter keeps its text after Close, so ToString still returns it.
            return writer.ToString();
        }
    }
}
