/*
 * Describes one identifier within a document type, holding a description, a numeric type id and a
 * back-reference to its MsGpRollingDocument. Setup clears the description and type id, and
 * CheckRequired accepts the record only when both are filled.
 */
using lanleRa.PelroTec.Engine;
using System;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class MsGpRollingDocumentId : EntityBase
    {
        private Guid _id;
        private string _description;
        private int _docTypeId;
        private MsGpRollingDocument _document;
        private string _executeCommand;

        public virtual Guid Id { get { return this._id; } set { this._id = value; } }

        public virtual string Description { get { return this._description; } set { this._description = value; } }

        public virtual int DocumentTypeId { get { return this._docTypeId; } set { this._docTypeId = value; } }

        public virtual string ExecuteCommand { get { return this._executeCommand; } set { this._executeCommand = value; } }

        public virtual MsGpRollingDocument MsGpRollingDocument { get { return this._document; } set { this._document = value; } }

        public MsGpRollingDocumentId() { }

        /// <summary>
        /// Sets the owning document, which HandleDerivedSetup does not reset.
        /// </summary>
        public MsGpRollingDocumentId(MsGpRollingDocument document)
        {
            _document = document;
        }

        public override void HandleDerivedSetup()
        {
            _description = String.Empty;
            _docTypeId = 0;
        }

        public override bool CheckRequired()
        {
            // Zero counts as missing, so an identifier whose type id is 0 can never pass this
            // check.
            return !String.IsNullOrEmpty(_description) &&
                _docTypeId != 0;
        }
    }
}
