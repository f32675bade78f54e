/*
 * Serializable model of an XML file destination. After the base model takes the destination, the
 * constructor copies its path and the overwrite, timestamp and separate-files flags. It does not
 * set CurrentInstance itself.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Generic
{
  [DataContract(Namespace = "")]
	public class XmlFileDestinationModel : DestinationBaseModel
	{
    public string Path { get; set; }
    public bool OverwriteExisting { get; set; }
    public bool AppendDateTime { get; set; }
    public bool SeparateFiles { get; set; }

    public XmlFileDestinationModel(XmlFileDestination dest) : base(dest)
    {
      this.Path = dest.Path;
      this.OverwriteExisting = dest.OverwriteExisting;
      this.AppendDateTime = dest.AppendDateTime;
      this.SeparateFiles = dest.SeparateFiles;
    }
	}
}
