/*
 * Written for the build: the reply-side context IWebFormatter names; nothing in the repo reads
 * members of it.
 */
namespace lanleRa.PelroTec.Wcf.Library.ServiceModel.Dispatcher
{
    public class WebFormatterSerializationContext
    {
    }
}
