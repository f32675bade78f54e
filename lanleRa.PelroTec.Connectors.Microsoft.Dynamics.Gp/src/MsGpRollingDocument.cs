/*
 * Holds one document type within a series, linking up to its MsGpRollingSeries and down to a list
 * of MsGpRollingDocumentId entries. HandleDerivedSetup gives every field except the id, the series
 * link and ExecuteCommand an empty default. CheckRequired then reports false until a type name and
 * a nonzero type number are supplied.
 */
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class MsGpRollingDocument : EntityBase
    {
        private Guid _id;
        private MsGpRollingSeries _series;
        private string _docType;
        private int _docTypeNumber;
        private string _docTypeIdQuery;
        private bool _isDynamics;
        private string _executeCommand;
        private IList<MsGpRollingDocumentId> _documentIds;

        public virtual Guid Id { get { return this._id; } set { this._id = value; } }

        public virtual MsGpRollingSeries MsGpRollingSeries { get { return this._series; } set { this._series = value; } }

        public virtual string DocumentType { get { return this._docType; } set { this._docType = value; } }

        public virtual int DocumentTypeNumber { get { return this._docTypeNumber; } set { this._docTypeNumber = value; } }

        public virtual string DocumentTypeIdQuery { get { return this._docTypeIdQuery; } set { this._docTypeIdQuery = value; } }

        public virtual bool IsDynamics { get { return this._isDynamics; } set { this._isDynamics = value; } }

        public virtual string ExecuteCommand { get { return this._executeCommand; } set { this._executeCommand = value; } }

        public virtual IList<MsGpRollingDocumentId> DocumentIds { get { return this._documentIds; } set { this._documentIds = value; } }

        public MsGpRollingDocument() { }

        /// <summary>
        /// Only this constructor sets the parent series, and HandleDerivedSetup leaves _series
        /// untouched, so the link survives a setup call.
        /// </summary>
        public MsGpRollingDocument(MsGpRollingSeries series)
        {
            _series = series;
        }

        public override void HandleDerivedSetup()
        {
            _docType = String.Empty;
            _docTypeNumber = 0;
            _docTypeIdQuery = String.Empty;
            _isDynamics = false;
            // A fresh empty list lets callers add identifiers without a null check, but any list
            // held before is dropped.
            _documentIds = new List<MsGpRollingDocumentId>();
        }

        public override bool CheckRequired()
        {
            // Both parts must hold: "Invoice" with number 0 fails, and so does an empty name with
            // number 3.
            return !String.IsNullOrEmpty(_docType) &&
                _docTypeNumber != 0;
        }
    }
}
