/*
 * Stands in for the Dynamics CRM 4.0 web service (ICrmService) that a CRM 4 plug-in reaches
 * through CreateCrmService: Fetch runs the FetchXml against the in-memory organization of
 * stubs/Crm and writes the rows as a CRM 4 resultset document
 * (<resultset morerecords="0"><result><attribute>value</attribute>...</result></resultset>).
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;

namespace Microsoft.Crm.Sdk
{
    public class CrmService : ICrmService
    {
        readonly IOrganizationService organization;

        public CrmService(IOrganizationService organization)
        {
            this.organization = organization;
        }

        public string Fetch(string fetchXml)
        {
            EntityCollection rows = organization.RetrieveMultiple(new FetchExpression(fetchXml));
            var text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("resultset");
                writer.WriteAttributeString("morerecords", rows.MoreRecords ? "1" : "0");
                foreach (Entity row in rows.Entities)
                {
                    writer.WriteStartElement("result");
                    foreach (var attribute in row.Attributes)
                    {
                        if (attribute.Value == null) continue;
                        writer.WriteStartElement(attribute.Key);
                        object value = attribute.Value is AliasedValue ? ((AliasedValue)attribute.Value).Value : attribute.Value;
                        if (value is EntityReference && ((EntityReference)value).Name != null) writer.WriteAttributeString("name", ((EntityReference)value).Name);
                        writer.WriteString(Text(value));
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            return text.ToString();
        }

        static string Text(object value)
        {
            if (value is Guid) return ((Guid)value).ToString("B").ToUpperInvariant();
            if (value is EntityReference) return ((EntityReference)value).Id.ToString("B").ToUpperInvariant();
            if (value is OptionSetValue) return ((OptionSetValue)value).Value.ToString(CultureInfo.InvariantCulture);
            if (value is Money) return ((Money)value).Value.ToString(CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? "1" : "0";
            // Unlike CRM 4, which writes a date with date and time attributes in the user's format
            // and an offset in its text, this stub writes only the invariant text.
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
