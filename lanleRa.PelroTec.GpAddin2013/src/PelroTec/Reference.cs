#pragma warning disable 1591

namespace lanleRa.PelroTec.GpAddin2013.PelroTec {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void RunMapWithInfoPathCompletedEventHandler(object sender, RunMapWithInfoPathCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void RunMapWithDataTableCompletedEventHandler(object sender, RunMapWithDataTableCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void RunMapCompletedEventHandler(object sender, RunMapCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void RunMapDataTableCompletedEventHandler(object sender, RunMapDataTableCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void RunMapCrmEntityCompletedEventHandler(object sender, RunMapCrmEntityCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void RunMapMsGpRealTimeCompletedEventHandler(object sender, RunMapMsGpRealTimeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void RunMapInfoPathCompletedEventHandler(object sender, RunMapInfoPathCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void TestCurrentUserCompletedEventHandler(object sender, TestCurrentUserCompletedEventArgs e);
}

#pragma warning restore 1591
