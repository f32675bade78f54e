/*
 * Serves a file embedded in an assembly in the bin folder as an ASP.NET virtual file. The virtual
 * path is stored in app-relative form at construction. Open splits it to find the assembly file
 * name and the resource name, loads that assembly from the bin directory and returns the resource
 * stream.
 */
using System;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Hosting;

namespace lanleRa.PelroTec.Engine.Helpers
{
    class AssemblyResourceVirtualFile : VirtualFile
    {
        string path;


        public AssemblyResourceVirtualFile(string virtualPath)
            : base(virtualPath)
        {
            // The app-relative form begins with ~, which the fixed segment positions in Open rely
            // on.
            path = VirtualPathUtility.ToAppRelative(virtualPath);
        }

        /// <summary>
        /// The class decodes the virtual path for the BaseUrl, Assembly and ResourceName.
        /// </summary>
        /// <returns>Embedded resource as a stream.</returns>
        public override Stream Open()
        {
            // content/myassembly.dll/embeddedfile.htm
            var pathParts = path.Split(new char[] { '/' });

            // pathParts[0] = "~"
            // pathParts[1] = "content"
            var assemblyName = pathParts[2];
            // ~/content/lib.dll/page.htm splits into ~, content, lib.dll and page.htm. A path with
            // fewer than four segments throws an index error, and segments after the fourth are
            // ignored.
            var resourceName = pathParts[3];

            // Load the assembly from the bin directory
            assemblyName = Path.Combine(HttpRuntime.BinDirectory, assemblyName);
            // LoadFile needs a full path, which combining with the bin directory supplies; a
            // missing file throws here rather than returning null.
            Assembly assembly = Assembly.LoadFile(assemblyName);

            if (assembly != null)
            {
                try
                {
                    // The resource name must match the manifest name exactly;
                    // GetManifestResourceStream returns null when no resource has that name.
                    return assembly.GetManifestResourceStream(resourceName);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return null;
        }
    }
}
