/*
 * Serializable model of an XML query data source. After the bulk base model takes the source, the
 * constructor copies the XML path, the XSL path, the select level and the attribute flag.
 * SelectLevel stays a string exactly as the source holds it; nothing here parses or checks it.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Generic
{
	[DataContract(Namespace = "")]
	public class XmlQueryDataSourceModel: BulkDataSourceBaseModel
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="XmlQueryDataSourceModel"/> class.
		/// </summary>
		/// <param name="source">The source.</param>
		public XmlQueryDataSourceModel(XmlQueryDataSource source) :
			base(source)
		{
			this.Path = source.Path;
			// XslPath is copied as given, including null. Nothing here checks that it names an
			// existing file.
			this.XslPath = source.XslPath;
			this.SelectLevel = source.SelectLevel;
			this.IncludeAttributes = source.IncludeAttributes;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the path.
		/// </summary>
		/// <value>
		/// The path.
		/// </value>
		public string Path { get; set; }

		/// <summary>
		/// Gets or sets the XSL path.
		/// </summary>
		/// <value>
		/// The XSL path.
		/// </value>
		public string XslPath { get; set; }

		/// <summary>
		/// Gets or sets the select level.
		/// </summary>
		/// <value>
		/// The select level.
		/// </value>
		public string SelectLevel { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [include attributes].
		/// </summary>
		/// <value>
		///   <c>true</c> if [include attributes]; otherwise, <c>false</c>.
		/// </value>
		public bool IncludeAttributes { get; set; }
		#endregion
	}
}
