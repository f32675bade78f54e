/*
 * Pairs two destination descriptions for a spreadsheet import template, one for header data and
 * one for detail data. The constructor creates both empty, so neither property is null unless a
 * caller sets it to null.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class GPExcelTemplateObject : ExcelTemplateObject
    {
        private GPDestinationObject _headerObject;
        private GPDestinationObject _detailsObject;

        public GPExcelTemplateObject()
        {
            _headerObject = new GPDestinationObject();
            _detailsObject = new GPDestinationObject();
        }

        public GPDestinationObject GpHeaderObject
        {
            get { return _headerObject; }
            set { _headerObject = value; }
        }

        public GPDestinationObject GpDetailsObject
        {
            get { return _detailsObject; }
            set { _detailsObject = value; }
        }
        
    }
}
