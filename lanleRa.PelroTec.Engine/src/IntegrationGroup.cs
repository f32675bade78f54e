/*
 * Stores a named integration group under a Guid id. HandleDerivedSetup resets only the name to
 * empty and leaves the id untouched. CheckRequired accepts every instance, even one with no name.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    public class IntegrationGroup : EntityBase
    {
        #region Private Members

        private Guid _id;
        private string _name;

        #endregion

        #region Properties

        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual string IntegrationGroupName
        {
            get { return _name; }
            set { _name = value; }
        }

        #endregion

        #region EntityBase Methods

        public override void HandleDerivedSetup()
        {
            _name = string.Empty;
        }

        public override bool CheckRequired()
        {
            return true;
        }

        #endregion
    }
}
