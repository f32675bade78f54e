/*
 * Written for the build (FormSalesForceFileDestination.Designer names it): the project's resource
 * class. The image it names is missing from the repo, so it is a blank placeholder.
 */
using System.Drawing;

namespace lanleRa.PelroTec.Connectors.SalesForce.Properties
{
    internal static class Resources
    {
        internal static Bitmap Folder__Adorner_in_Front_16
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
