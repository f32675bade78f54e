/*
 * Stores a global running number as a persisted entity, with an Id key, the next number kept as
 * text, and a description. RollingColumnBase.Increment writes new values into its NextNumber
 * column directly by SQL.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    public class RollingColumn : EntityBase
    {
        #region Private Members

        private String _id;
        private string _nextNumber;
        private string _description;
        
        #endregion

        #region Properties

        [DataMember]
        public virtual String Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual string NextNumber
        {
            get { return _nextNumber; }
            set { _nextNumber = value; }
        }

        [DataMember]
        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        #endregion

        #region Constructor

        public RollingColumn() { }

        public RollingColumn(string id, string messageValue)
        {
            _id = id;
            _nextNumber = messageValue;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads by key through EntityBase.Get. The as cast gives null when nothing of this type is
        /// returned.
        /// </summary>
        public static RollingColumn GetById(string Id)
        {
            return Get(typeof(RollingColumn), Id) as RollingColumn;
        }

        /// <summary>
        /// An empty Id fails the required check, and any other Id passes.
        /// </summary>
        public override bool CheckRequired()
        {
            if (_id == string.Empty)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Starts with empty values, so CheckRequired fails until an Id is assigned.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _id = string.Empty;
            _nextNumber = string.Empty;
            _description = string.Empty;
        }

        #endregion
    }
}
