/*
 * Turns a folder-based bulk data source into a serializable model. The constructor hands the
 * source to the bulk base model first, then copies the template and transform file paths, the
 * source, success and failure folders, the file-handling and registration flags, and two numeric
 * settings. Each value is read once at construction, so later changes to the source object do not
 * reach the model.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Generic
{
    /// <summary>
    /// The empty Namespace puts this data contract in no XML namespace.
    /// </summary>
    [DataContract(Namespace = "")]
    public class FolderDataSourceModel : BulkDataSourceBaseModel
    {
        #region Properties
        /// <summary>
        /// Gets or sets the template file.
        /// </summary>
        /// <value>
        /// The template file.
        /// </value>
        public string TemplateFile { get; set; }

        /// <summary>
        /// Gets or sets the transform file.
        /// </summary>
        /// <value>
        /// The transform file.
        /// </value>
        public string TransformFile { get; set; }

        /// <summary>
        /// Gets or sets the source folder.
        /// </summary>
        /// <value>
        /// The source folder.
        /// </value>
        public string SourceFolder { get; set; }

        /// <summary>
        /// Gets or sets the success folder.
        /// </summary>
        /// <value>
        /// The success folder.
        /// </value>
        public string SuccessFolder { get; set; }

        /// <summary>
        /// Gets or sets the failure folder.
        /// </summary>
        /// <value>
        /// The failure folder.
        /// </value>
        public string FailureFolder { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [overwrite file].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [overwrite file]; otherwise, <c>false</c>.
        /// </value>
        public bool OverwriteFile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [append date time].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [append date time]; otherwise, <c>false</c>.
        /// </value>
        public bool AppendDateTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [set as realtime].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [set as realtime]; otherwise, <c>false</c>.
        /// </value>
        public bool SetAsRealtime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is registered.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is registered; otherwise, <c>false</c>.
        /// </value>
        public bool IsRegistered { get; set; }

        /// <summary>
        /// Gets or sets the empty file action.
        /// </summary>
        /// <value>
        /// The empty file action.
        /// </value>
        public int DataSourceEmptyAction { get; set; }

        /// <summary>
        /// Gets or sets the type of the file.
        /// </summary>
        /// <value>
        /// The type of the file.
        /// </value>
        public int FileType { get; set; }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderDataSourceModel"/> class.
        /// </summary>
        /// <param name="source">The source.</param>
        public FolderDataSourceModel(FolderDataSource source)
            : base(source)
        {
            this.TemplateFile = source.TemplateFile;
            this.TransformFile = source.TransformFile;
            this.SourceFolder = source.SourceFolder;
            this.SuccessFolder = source.SuccessFolder;
            this.FailureFolder = source.FailureFolder;
            this.OverwriteFile = source.OverwriteFile;
            this.AppendDateTime = source.AppendDateTime;
            // The source spells this flag SetAsRealTime and the model spells it SetAsRealtime, so
            // a rename on either side must keep this mapping in step.
            this.SetAsRealtime = source.SetAsRealTime;
            this.IsRegistered = source.IsRegistered;
            // EmptyFileAction is stored under the name DataSourceEmptyAction, reduced to an int by
            // the cast. A reader must cast it back to the same type, so renumbering that type's
            // values changes what stored numbers mean.
            this.DataSourceEmptyAction = (int)source.EmptyFileAction;
            // FileType is reduced to an int the same way and carries the same dependence on the
            // source type's numbering.
            this.FileType = (int)source.FileType;
        }
    }
}
