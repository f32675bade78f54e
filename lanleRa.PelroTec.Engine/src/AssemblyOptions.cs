/*
 * Written for the build: the kind of script assembly that is compiled for a map. DestinationBase
 * and the UI pass it to the scripting part (Scripting) through RemoteFactory.Create, which names the
 * same kinds Function, Cancel and TaskBefore/TaskAfter/TaskDocument.
 */
namespace lanleRa.PelroTec.Engine
{
    public enum AssemblyOptions
    {
        None,
        /// <summary>Map-line classes from the caller-supplied columns.</summary>
        Map,
        /// <summary>Map-line classes from the data source columns.</summary>
        List,
        PreTasks,
        PostTasks,
        DocumentTasks,
        FunctionsOnly,
        Advanced,
        Basic,
        BasicNoTasks,
        SourceData,
        FullCompliation,
        FunctionWithConnectionSetup,
        CodeComplete,
        Function = List,
        Cancel = Map,
        TaskBefore = PreTasks,
        TaskAfter = PostTasks,
        TaskDocument = DocumentTasks
    }
}
