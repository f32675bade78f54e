/*
 * Stores the folder source settings: source, success and failure folders, file type, template and
 * transform files, overwrite and append-date-time flags, real-time and registered flags, and
 * EmptyFileAction.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    internal class FolderDataSourceMap : SubclassMap<FolderDataSource>
    {
        public FolderDataSourceMap()
        {
            Map(m => m.FailureFolder);
            Map(m => m.FileType);
            Map(m => m.SourceFolder);
            Map(m => m.SuccessFolder);
            Map(m => m.TemplateFile);
            Map(m => m.OverwriteFile);
            Map(m => m.AppendDateTime);
            Map(m => m.EmptyFileAction);
            Map(m => m.SetAsRealTime);
            Map(m => m.IsRegistered);
            Map(m => m.TransformFile);
        }
    }
}
