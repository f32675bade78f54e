/*
 * Pairs deserialization from a context into a requested type with serialization of an object into
 * a context.
 */
namespace lanleRa.PelroTec.Wcf.Library.ServiceModel.Dispatcher
{
    public interface IWebFormatter
    {
        object Deserialize(WebFormatterDeserializationContext context, System.Type type);
        WebFormatterSerializationContext Serialize(object data, System.Type type);
    }
}
