/*
 * Holds the setting that names one watched CRM entity, with a display name and an API name. Setup
 * starts both names as empty strings, and the setting counts as complete only when both have been
 * filled in.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public class SalesForceChangeEntity : EntityBase
    {
        #region Fields

        private string _entityName;
        private string _entityAPIName;

        #endregion
        #region Properties

        public virtual string EntityName
        {
            get { return _entityName; }
            set { _entityName = value; }
        }

        public virtual string EntityAPIName
        {
            get { return _entityAPIName; }
            set { _entityAPIName = value; }
        }

        #endregion
        #region Construct/Destruct

        // default construct
        public SalesForceChangeEntity()
        {
        }

        public override void HandleDerivedSetup()
        {
            _entityName = string.Empty;
            _entityAPIName = string.Empty;
        }

        #endregion
        #region Methods

        public override bool CheckRequired()
        {
            // Only null and empty names are rejected, so names made only of spaces pass.
            return !string.IsNullOrEmpty(_entityName) && !string.IsNullOrEmpty(_entityAPIName);
        }

        #endregion
    }
}
