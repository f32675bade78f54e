/*
 * Lets a response contract populate itself from a WebException through Init.
 */
using lanleRa.PelroTec.Wcf.Library.ServiceModel.Web.Exceptions;

namespace lanleRa.PelroTec.Wcf.Library.ServiceModel.Web
{
    public interface IWebExceptionDataContract
    {
        void Init(WebException exception);
    }
}
