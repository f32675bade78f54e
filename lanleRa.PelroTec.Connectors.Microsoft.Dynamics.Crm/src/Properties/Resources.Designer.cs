/*
 * Written for the build: the strongly typed accessors for Properties/Resources.resx that the forms
 * and CrmQueryBuilderHelper name (two images, blank placeholders, and the fetch-result XSLT).
 */
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.Properties {
    
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap ico_18_administration {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ico_18_administration"); }
        }
        
        internal static System.Drawing.Bitmap Folder__Adorner_in_Front_16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Folder__Adorner_in_Front_16"); }
        }
        
        internal static string xsltcrmqueryresult {
            get { return ResourceManager.GetString("xsltcrmqueryresult"); }
        }
    }
}
