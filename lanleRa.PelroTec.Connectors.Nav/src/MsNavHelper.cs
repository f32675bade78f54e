/*
 * Declares the kinds of system service (page, codeunit, query) as a nested enumeration; the class
 * holds no state.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Nav
{
    public class MsNavHelper
    {
        #region " Enumerations "

        public enum NavServiceTypes
        {
            Page,
            Codeunit,
            Query
        }

        #endregion

        #region " Constructors "

        public MsNavHelper()
        {
        }

        #endregion
    }
}
