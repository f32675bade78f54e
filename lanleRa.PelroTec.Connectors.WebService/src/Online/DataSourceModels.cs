/*
 * Wraps web-service query data sources, web-service destination data sources and web-service
 * destinations in online model types. Each constructor only hands its argument to the base model,
 * so all behaviour comes from BulkDataSourceBaseModel or DestinationBaseModel.
 */
using lanleRa.PelroTec.Connectors.WebService;
using lanleRa.PelroTec.Connectors.WebService.Online;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.WebService.Online
{
    public class WebServiceQueryDataSourceModel : BulkDataSourceBaseModel
    {
        #region Constructor

        public WebServiceQueryDataSourceModel(WebServiceQueryDataSource source)
            : base(source)
        {
        }

        #endregion
    }


    public class WebDestinationDataSourceModel : BulkDataSourceBaseModel
    {
        #region Constructor

        public WebDestinationDataSourceModel(WebDestinationDataSource source)
            : base(source)
        { }

        #endregion
    }

    /// <summary>
    /// The parameter type is WsDestinationBase, so any destination derived from it can be wrapped.
    /// </summary>
    public class WsDestinationModel : DestinationBaseModel
    {
        #region Constructor

        public WsDestinationModel(WsDestinationBase destination)
            : base(destination)
        { }

        #endregion
    }

    class SetupModels
    {
    }
}
