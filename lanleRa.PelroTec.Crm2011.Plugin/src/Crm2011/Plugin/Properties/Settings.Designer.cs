namespace lanleRa.PelroTec.Crm2011.Plugin.Properties {
    #region File section for Settings.Designer.cs
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        #region Class specific execution
        #endregion
        #region Class technical code
        #region Singleton Pattern
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        #endregion
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
         
        public Settings() {
        }
        #endregion
    }
    #endregion
}
