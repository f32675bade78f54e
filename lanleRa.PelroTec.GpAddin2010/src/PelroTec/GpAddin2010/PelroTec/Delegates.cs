using System.CodeDom.Compiler;

namespace lanleRa.PelroTec.GpAddin2010.PelroTec
{
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    public delegate void RunMapCompletedEventHandler(object sender, RunMapCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    public delegate void RunMapCrmEntityCompletedEventHandler(object sender, RunMapCrmEntityCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    public delegate void RunMapDataTableCompletedEventHandler(object sender, RunMapDataTableCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    public delegate void RunMapInfoPathCompletedEventHandler(object sender, RunMapInfoPathCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    public delegate void RunMapMsGpRealTimeCompletedEventHandler(object sender, RunMapMsGpRealTimeCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    public delegate void RunMapWithDataTableCompletedEventHandler(object sender, RunMapWithDataTableCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    public delegate void RunMapWithInfoPathCompletedEventHandler(object sender, RunMapWithInfoPathCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    public delegate void TestCurrentUserCompletedEventHandler(object sender, TestCurrentUserCompletedEventArgs e);
}
