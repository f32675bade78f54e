/*
 * Holds a user's ID and name together with a selection flag, exposed both as public fields and as
 * properties over those fields.
 */
namespace lanleRa.PelroTec.Engine
{
    public class UserSecurity
    {
        #region Data Memebers
        public string _userID;
        public string _userName;

        public bool _selected;
        #endregion

        #region Properties
        public string UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }
        #endregion


        #region Constructors
        public UserSecurity(string userId, string userName)
        {
            _userID = userId;
            _userName = userName;
            // A new entry starts unselected. The parameterless constructor leaves all three
            // members at their type defaults.
            _selected = false;
        }

        /// <summary>
        /// Do not use, for serialization purposes only.
        /// </summary>
        public UserSecurity()
        {

        }
        #endregion
    }
}
