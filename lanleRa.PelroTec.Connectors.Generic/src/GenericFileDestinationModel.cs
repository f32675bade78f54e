/*
 * Serializable model of a file destination. After the base model takes the destination,
 * CurrentInstance holds the text from the connector instance's GetJsonDetails. The file type, as
 * an int, and the overwrite, timestamp, path and heading settings are then copied.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Generic
{
  [DataContract(Namespace = "")]
	public class GenericFileDestinationModel : DestinationBaseModel
	{
    public int FileType { get; set; }
    public bool OverwriteExisting { get; set; }
    public bool AppendDateTime { get; set; }
    public string Path { get; set; }
    public bool IncludeColumnHeadings { get; set; }

    public GenericFileDestinationModel(GenericFileDestination destination): base(destination)
    {
      // When the connector instance is a GenericConnectorInstance, GetJsonDetails returns an empty
      // string, so CurrentInstance holds empty text rather than null.
      this.CurrentInstance = destination.ConnectorInstance.GetJsonDetails();
      this.FileType = (int)destination.FileType;
      this.OverwriteExisting = destination.OverwriteExisting;
      this.AppendDateTime = destination.AppendDateTime;
      this.Path = destination.Path;
      this.IncludeColumnHeadings = destination.IncludeColumnHeadings;
    }
	}
}
