/*
 * Stores a script namespace together with an assembly path and a flag marking system libraries.
 * HandleDerivedSetup clears both strings and the flag. CheckRequired accepts the record whenever
 * the namespace string is non-empty.
 */
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    public class ScriptNamespace : EntityBase
    {
        #region Fields
        private string _assemblyPath;
        private string _namespaceString;
        private bool _isSystem;
        #endregion Fields

        #region Properties
        public virtual string AssemblyPath
        {
            get { return _assemblyPath; }
            set { _assemblyPath = value; }
        }

        public virtual string NamespaceString
        {
            get { return _namespaceString; }
            set { _namespaceString = value; }
        }

        /// <summary>
        /// Marks the namespace as being a system library.
        /// </summary>
        public virtual bool IsSystem
        {
            get { return _isSystem; }
            set { _isSystem = value; }
        }
        #endregion Properties

        #region Public Methods
        public override void HandleDerivedSetup()
        {
            _namespaceString = string.Empty;
            _assemblyPath = string.Empty;
            _isSystem = false;
        }

        public override bool CheckRequired()
        {
            // The assembly path may stay empty, so a namespace with no assembly still passes;
            // IsSystem plays no part in this check.
            return (!string.IsNullOrEmpty(_namespaceString));
        }

        #endregion Public Methods
    }
}
