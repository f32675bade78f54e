namespace lanleRa.PelroTec.Crm.Plugin.Properties {
    
    
    /// <summary>
    ///   The strongly-typed resources of the plug-in (Resources.resx): the XSLT that turns a CRM
    ///   fetch result into DataSet XML.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("lanleRa.PelroTec.Crm.Plugin.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static string xsltcrmqueryresult {
            get {
                return ResourceManager.GetString("xsltcrmqueryresult");
            }
        }
    }
}
