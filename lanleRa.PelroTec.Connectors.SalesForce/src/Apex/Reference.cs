namespace lanleRa.PelroTec.Connectors.SalesForce.Apex {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2558.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://soap.sforce.com/2006/08/apex")]
    public enum LogCategory {
        
        Db,
        
        Workflow,
        
        Validation,
        
        Callout,
        
        Apex_code,
        
        Apex_profiling,
        
        Visualforce,
        
        System,
        
        Wave,
        
        All,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2558.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://soap.sforce.com/2006/08/apex")]
    public enum LogCategoryLevel {
        
        None,
        
        Finest,
        
        Finer,
        
        Fine,
        
        Debug,
        
        Info,
        
        Warn,
        
        Error,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2558.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://soap.sforce.com/2006/08/apex")]
    public enum LogType {
        
        None,
        
        Debugonly,
        
        Db,
        
        Profiling,
        
        Callout,
        
        Detail,
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
	public delegate void wsdlToApexCompletedEventHandler(object sender, wsdlToApexCompletedEventArgs e);
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
	public delegate void compileClassesCompletedEventHandler(object sender, compileClassesCompletedEventArgs e);
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
	public delegate void compileTriggersCompletedEventHandler(object sender, compileTriggersCompletedEventArgs e);
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
	public delegate void runTestsCompletedEventHandler(object sender, runTestsCompletedEventArgs e);
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
	public delegate void executeAnonymousCompletedEventHandler(object sender, executeAnonymousCompletedEventArgs e);
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
	public delegate void compileAndTestCompletedEventHandler(object sender, compileAndTestCompletedEventArgs e);
}
