/*
 * Copies, moves or deletes a single file as one step in a map's task list. Operation, FromPath,
 * ToPath, Overwrite and AppendDateTime hold its settings. CheckRequired decides which paths must
 * be filled for the chosen operation, and RunTask carries it out, optionally adding a time stamp
 * to the destination name. RunTask reports failures as false with the message in its error out
 * parameter, not as exceptions.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    [DataContract]
    [TaskAttribute("Input Output Task", true)]
    public class TaskIo : TaskBase
    {
        #region Properties

        /// <summary>
        /// IO Type Constants
        /// </summary>
        public enum IoTaskTypes
        {
            Delete,
            Copy,
            Move
        }

        private IoTaskTypes _operation;
        private string _filePath;
        private string _toPath;
        private bool _overwrite;
        private bool _appendDateTime;

        [DataMember]
        public virtual IoTaskTypes Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        /// <summary>
        /// Source path; it is backed by _filePath.
        /// </summary>
        [DataMember]
        public virtual string FromPath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        [DataMember]
        public virtual bool Overwrite
        {
            get { return _overwrite; }
            set { _overwrite = value; }
        }

        [DataMember]
        public virtual string ToPath
        {
            get { return _toPath; }
            set { _toPath = value; }
        }

        [DataMember]
        public virtual bool AppendDateTime
        {
            get { return _appendDateTime; }
            set { _appendDateTime = value; }
        }


        #endregion

        #region Construction

        public TaskIo(Map map, TaskTypes taskType)
            : base(map, taskType)
        {
            TaskType = taskType;
        }

        public TaskIo() 
        {}

        #endregion

        #region Methods

        public override TaskBase CopyTask()
        {
            // Id, Enable and Map are not copied, so the copy keeps its default Id, has Enable true
            // and has no map.
            TaskIo copy = new TaskIo
            {
                TaskType = TaskType,
                TaskName = TaskName,
                Sequence = Sequence,
                OnFailure = OnFailure,
                OnSuccess = OnSuccess,
                Success = Success,
                UsesSourceFields = UsesSourceFields,
                Operation = Operation,
                FromPath = FromPath,
                Overwrite = Overwrite,
                ToPath = ToPath,
                AppendDateTime = this.AppendDateTime
            };
            return copy;
        }

        /// <summary>
        /// True when any global variable's name appears as a substring of FromPath or ToPath; the
        /// match is plain Contains, so a short name can match inside a longer word.
        /// </summary>
        public override bool CheckGlobalVariables()
        {
            return SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().Any(variable => this.FromPath.Contains(variable.Name)) ||
                   SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().Any(variable => this.ToPath.Contains(variable.Name));
        }

        /// <summary>
        /// Copy and Move need both paths and Delete needs only the source; after that, the base
        /// check for a task name still applies.
        /// </summary>
        public override bool CheckRequired()
        {
            switch (_operation)
            {
                case IoTaskTypes.Copy:
                    if (string.IsNullOrEmpty(_filePath) || string.IsNullOrEmpty(_toPath))
                    {
                        return false;
                    }
                    break;
                case IoTaskTypes.Delete:
                    if (string.IsNullOrEmpty(_filePath))
                    {
                        return false;
                    }
                    break;
                case IoTaskTypes.Move:
                    if (string.IsNullOrEmpty(_filePath) || string.IsNullOrEmpty(_toPath))
                    {
                        return false;
                    }
                    break;
            }

            return base.CheckRequired();
        }

        /// <summary>
        /// A new task defaults to Copy with empty paths before the base defaults are applied.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _operation = IoTaskTypes.Copy;
            _filePath = string.Empty;
            _toPath = string.Empty;
            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Run Task
        /// </summary>
        public virtual bool RunTask(out string error)
        {
            error = string.Empty;
            try
            {
                // A null or empty source path makes FileInfo throw here; the outer catch turns
                // that into a false result.
                FileInfo fi = new FileInfo(_filePath);
                string toPath = _toPath;

                // Inserts the stamp before the extension. Example: report.csv becomes
                // report_<stamp>.csv; a path with no extension gets the stamp at its end.
                if (_appendDateTime)
                {
                    string name;
                    // When DateFormat is "en-US" the stamp puts day before month, otherwise month
                    // before day; both use the current local time.
                    name = DateTime.Now.ToString(Setup.Instance.DateFormat == "en-US" ? "_yyyy-dd-MM_HH-mm-ss" : "_yyyy-MM-dd_HH-mm-ss");

                    string ext = Path.GetExtension(toPath);
                    // Any '/' in the stamp becomes '-' so the stamp cannot add a path separator.
                    toPath = toPath.Substring(0, toPath.Length - ext.Length) + name.Replace("/", "-") + ext;
                }

                switch (_operation)
                {
                    case IoTaskTypes.Copy:
                        // The overwrite flag is passed straight to CopyTo, which throws when the
                        // target exists and overwrite is false.
                        fi.CopyTo(toPath, _overwrite);
                        break;
                    case IoTaskTypes.Delete:
                        // FileInfo.Delete does not throw when the file is absent, so a missing
                        // source still reports success.
                        fi.Delete();
                        break;
                    case IoTaskTypes.Move:
                        // MoveTo without an overwrite option throws when the target exists, so
                        // with Overwrite set any existing target is deleted first.
                        if (_overwrite)
                        {
                            var fileOut = new FileInfo(toPath);

                            if (fileOut.Exists)
                            {
                                try
                                {
                                    fileOut.Delete();
                                }
                                catch (Exception ex)
                                {
                                    // This failure gets its own message, naming the overwrite
                                    // step.
                                    error = "Failed to move file to new location. File already exists and could not be overwritten: " + ex.Message;
                                    return false;
                                }
                            }
                        }
                        fi.MoveTo(toPath);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any other failure returns only the exception message.
                error = ex.Message;
                return false;
            }
            return true;
        }
        #endregion
    }
}
