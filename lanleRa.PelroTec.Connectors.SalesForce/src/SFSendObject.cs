/*
 * Holds one record queued for sending to the CRM, together with how it should be sent: the
 * operation, a named update field, whether blank values are sent, and a grouped-columns string. It
 * is a plain property bag with no logic of its own.
 */
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public class SFSendObject
    {
        public SFHelper.UpdateType SFUpdateType
        {
            get
            {
                return _sFUpdateType;
            }
            set
            {
                _sFUpdateType = value;
            }
        }

        public string UpdateField
        {
            get
            {
                return _updateField;
            }
            set
            {
                _updateField = value;
            }
        }

        public sObject SFObject
        {
            get
            {
                return _sFObject;
            }
            set
            {
                _sFObject = value;
            }
        }

        public bool UpdateBlanks
        {
            get
            {
                return _updateBlanks;
            }
            set
            {
                _updateBlanks = value;
            }
        }

        public string GroupedColumns
        {
            get
            {
                return _groupedColumns;
            }
            set
            {
                _groupedColumns = value;
            }
        }

        /// <summary>
        /// Unset fields keep their defaults: the operation is create (the enum's first member),
        /// UpdateBlanks is false, and the strings and record are null.
        /// </summary>
        private SFHelper.UpdateType _sFUpdateType;
        private string _updateField;
        private sObject _sFObject;
        private bool _updateBlanks;
        private string _groupedColumns;
    }
}
