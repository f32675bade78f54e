// Form wrapper that the dictionary's entry point names but the first commit does not hold, written
// in the generated style from that caller.
using System;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
    [OriginalName("DuplicateRecordsObject")]
    public class DuplicateRecordsObjectForm : FormProxy, IDisposable {
        private static DuplicateRecordsObjectForm instance;
        private bool disposed;

        protected DuplicateRecordsObjectForm() : base(root.Dictionary.Forms["DuplicateRecordsObject"]) { }

        internal static DuplicateRecordsObjectForm Instance {
            get {
                if (instance == null) {
                    instance = new DuplicateRecordsObjectForm();
                }
                return instance;
            }
        }

        public void Dispose() {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool managedResources) {
            if (!managedResources) return;
            if (!disposed) {
                root.Dictionary.Forms.Remove(root.Dictionary.Forms["DuplicateRecordsObject"]);
                disposed = true;
                instance = null;
            }
        }
    }
}
