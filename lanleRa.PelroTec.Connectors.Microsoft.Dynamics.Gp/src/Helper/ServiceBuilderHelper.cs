/*
 * Turns an XML web-service response into a DataTable. GetDataTable deserializes the text with
 * XmlSerializer into the nested DexResponse, Payload, Response, Record and Field classes. It then
 * makes one string column for each named field of the first record and one row for each record.
 * XmlSerializer ignores the DataContract attributes and matches elements to public property names,
 * so lists must be wrapped as Records/Record and Fields/Field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Helpers;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Helper
{
	public static class ServiceBuilderHelper
	{
		public static DataTable GetDataTable(string xml)
		{
			IList<Type> extraTypes = new List<Type>();
			extraTypes.Add(typeof(DexResponse));
			extraTypes.Add(typeof(Status));
			extraTypes.Add(typeof(Payload));
			extraTypes.Add(typeof(Response));
			extraTypes.Add(typeof(Record));
			extraTypes.Add(typeof(Field));
			// Each response type is registered with a serializer whose root type is DexResponse.
			var serializer = new XmlSerializer(typeof(DexResponse), extraTypes.ToArray());
			var xmlBytes = Encoding.UTF8.GetBytes(xml);
			var xmlStream = new MemoryStream(xmlBytes);
			xmlStream = new MemoryStream(xmlBytes);
			var serviceResponse = ((DexResponse)serializer.Deserialize(xmlStream)).Payload?.Response;
			// A missing Response or an empty Records list yields null rather than an empty table,
			// so callers must check the result for null.
			if (serviceResponse == null || serviceResponse.Records.Count == 0)
			{
				return null;
			}
			var customdataTable = new DataTable(serviceResponse.ServiceName);

			// Columns come only from the first record, and blank or whitespace names are skipped.
			// For example, fields CustomerId=A1 and an unnamed field give one column, CustomerId.
			foreach (var field in serviceResponse.Records[0].Fields.Where(field => !string.IsNullOrWhiteSpace(field.Name)))
			{
				customdataTable.Columns.Add((field.Name));
			}
			foreach (var record in serviceResponse.Records)
			{
				var row = customdataTable.Rows.Add();
				foreach (var field in record.Fields.Where(field => !string.IsNullOrWhiteSpace(field.Name)))
				{
					// A field whose name the first record lacks makes the DataRow indexer throw. A
					// column for which a record has no field stays DBNull.
					row[field.Name] = field.Value;
				}
			}
			return customdataTable;
		}
	}

	/// <summary>
	/// Response's ServiceName becomes the table name, and its Records become the rows.
	/// </summary>
	[DataContract]
	public class Response
	{
		[DataMember]
		public string ServiceId { get; set; }

		[DataMember]
		public string ServiceName { get; set; }

		[DataMember]
		public List<Record> Records { get; set; }

		[DataMember]
		public int NumberOfRecords { get; set; }
	}

	[DataContract]
	public class Payload
	{
		[DataMember]
		public Response Response { get; set; }
	}

	/// <summary>
	/// GetDataTable turns only Fields into cells.
	/// </summary>
	[DataContract]
	public class Record
	{
		[DataMember]
		public string RecordUrl { get; set; }

		[DataMember]
		public List<Field> Fields { get; set; }

		[DataMember]
		public List<Field> Keys { get; set; }
	}

	[DataContract]
	public class Field
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Value { get; set; }
	}

	/// <summary>
	/// GetDataTable does not read Status, so the table is built from the payload whatever status is
	/// reported.
	/// </summary>
	[DataContract]
	public class Status
	{
		[DataMember]
		public string CorrelationId { get; set; }

		[DataMember]
		public int HttpCode { get; set; }

		[DataMember]
		public string ErrorCode { get; set; }

		[DataMember]
		public string Source { get; set; }

		[DataMember]
		public string Message { get; set; }
	}

	[DataContract]
	public class DexResponse
	{
		[DataMember]
		public Status Status { get; set; }

		[DataMember]
		public Payload Payload { get; set; }
	}
	
}
