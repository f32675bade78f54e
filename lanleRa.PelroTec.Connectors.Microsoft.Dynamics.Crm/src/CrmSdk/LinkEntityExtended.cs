/*
 * Extends LinkEntity with a settable list of attribute names, which stays null until assigned.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk
{
    public class LinkEntityExtended : LinkEntity
    {
        private List<string> _attributes;

        public List<string> Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }
    }
}
