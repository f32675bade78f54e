/*
 * Carries one user's profile, login state, package, messages and form options for the web front
 * end. Two read-only properties turn the last-login and lock timestamps into display strings.
 * LoginLocked works out the lock state from the lock time and a fixed window, so no lock flag is
 * stored.
 */
using System;
using System.Collections.Generic;
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Engine.Online
{
    public class UserModel
    {
        #region attributes

        /// <summary>
        /// Length of the login lock window in minutes, counted from LoginLockedDateTime.
        /// </summary>
        private const int lockedMinutes = 10;

        #endregion attributes

        #region properties

        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public Guid Id { get; set; }
        public string AdUser { get; set; }
        public string AdUserName { get; set; }
        public bool IsAdmin { get; set; }
        public DateTime LastLogin { get; set; }
        public string LastLoginString
        {
            get
            {
                // An unset LastLogin (DateTime.MinValue) shows as a single space rather than an
                // empty string.
                return LastLogin == DateTime.MinValue ? " " : LastLogin.ToString("MMM dd yyyy, HH:mm:ss");
            }
        }
        public DateTime LoginLockedDateTime { get; set; }
        public string LoginLockedDateString
        {
            get
            {
                // Both the default DateTime and the fixed early sentinel date mean no lock is
                // recorded, and both give an empty string.
                return LoginLockedDateTime == new DateTime(1900, 1, 1) || LoginLockedDateTime == DateTime.MinValue ? "" : LoginLockedDateTime.ToString("MMM dd yyyy, HH:mm:ss");
            }
        }
        public bool IsActive { get; set; }
        public bool ChangePassAtLogon { get; set; }
        public virtual bool LoginLocked
        {
            get
            {
                // Locked while the lock time plus ten minutes is still in the future. For a lock
                // at 10:00, this reads true at 10:09 and false from 10:10 on, because the
                // comparison is strict. It compares against local time, so LoginLockedDateTime has
                // to hold local time too.
                return LoginLockedDateTime.AddMinutes(lockedMinutes) > DateTime.Now;
            }
        }
        public virtual UserPackage Package { get; set; }
        public virtual IList<SystemMessageModel> SystemMessages { get; set; }
        public virtual IList<UserMessageModel> UserMessages { get; set; }
        public virtual IList<FormOptionModel> FormOptions { get; set; }

        #endregion properties
    }
}
