/*
 * Stores one login with its user and UI type. Saving a record trims the table so that only the
 * five newest rows remain for the current setup user.
 */
using System;
using UiType = lanleRa.PelroTec.Common.CommonUiProperties.UiType;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    public class LoginHistory : EntityBase
    {
        private Guid _id;
        private User _user;
        private DateTime _loginDateTime;
        private string _username;
        private Guid _userId;
        private UiType _uiType;

        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual Guid UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        public virtual string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public virtual DateTime LoginDateTime
        {
            get { return _loginDateTime; }
            set { _loginDateTime = value; }
        }

        public virtual UiType UiType
        {
            get { return _uiType; }
            set { _uiType = value; }
        }

        /// <summary>
        /// Loaded on first read and then cached, so changing UserId afterwards does not refresh it.
        /// </summary>
        public virtual User User
        {
            get { return _user ?? (_user = EntityBase.Get<User>(UserId)); }
        }

        public override void HandleDerivedSetup()
        {
            _loginDateTime = DateTime.MinValue;
        }

        public override bool CheckRequired()
        {
            return true;
        }

        #region Private Methods

        private static LoginHistory GetById(Guid id)
        {
            var _entity = Get<LoginHistory>(id);
            if (_entity == null)
            {
                _entity = new LoginHistory();
            }
            return _entity;
        }

        /// <summary>
        /// Trims by the setup's current UserId, not by this record's UserId. Rows come newest
        /// first, so those from index five onward are the oldest and are deleted from the end. For
        /// example, with eight rows, indices 7, 6 and 5 are deleted and five remain. Returns false
        /// without trimming when the base save fails, otherwise true.
        /// </summary>
        public override bool Save()
        {
            if (!base.Save())
            {
                return false;
            }
            var ds =
                ReturnSQLResultsAsDataTable("Select [LoginHistoryId],[LoginDateTime],[UserId], [Username] From [LoginHistory] Where [UserId] = '" +
                                            SessionFactory.GetSetup().UserId +
                                            "' Order by [LoginDateTime] DESC");
            if (ds.Rows.Count > 5)
            {
                for (int i = ds.Rows.Count - 1; i >= 5; i--)
                {
                    var history = Get<LoginHistory>(new Guid(ds.Rows[i][0].ToString()));
                    history.Delete();
                }
            }
            return true;
        }

        #endregion
    }
}
