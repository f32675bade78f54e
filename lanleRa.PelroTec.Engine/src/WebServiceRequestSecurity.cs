/*
 * Stores the web service request rules for one named process. These are encrypted login
 * credentials, an IP filter list with an on/off switch, a flag requiring a valid user, an allowed
 * time window and an optional domain check on the request identity. HandleDerivedSetup gives every
 * field a non-null default. CheckRequired accepts the record once a process name is set.
 * FillBindingSource copies the filters into a Windows Forms BindingSource so they can be edited in
 * a bound control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Encrypt = lanleRa.PelroTec.Engine.Encryption.EncryptionAttribute;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Handles Web Service request securiy
    /// </summary>
    public class WebServiceRequestSecurity : EntityBase
    {
        private string _processName;
        private string _username;
        private string _password;
        private bool _allowIPFiltering;
        /// <summary>
        /// These are the filter entries owned by this record; each WebServiceIpFilter points back
        /// to it through its WebServiceRequestSecurity property.
        /// </summary>
        private IList<WebServiceIpFilter> _filters;

        private bool _requireScUser;

        private DateTime _startTime;
        private DateTime _endTime;

        private bool _validateRequestUser;
        private string _validateRequestUserDomain;

        /// <summary>
        /// The name of the process
        /// </summary>
        public virtual string ProcessName { get { return _processName; } set { _processName = value; } }
        /// <summary>
        /// The username of the Management login
        /// </summary>
        [Encrypt]
        public virtual string Username { get { return _username; } set { _username = value; } }
        /// <summary>
        /// The password of the Management login
        /// </summary>
        [Encrypt]
        public virtual string Password { get { return _password; } set { _password = value; } }
        /// <summary>
        /// Specifies whether or not IP filtering is enabled for security
        /// </summary>
        public virtual bool AllowIPFiltering { get { return _allowIPFiltering; } set { _allowIPFiltering = value; } }
        /// <summary>
        /// IP Filters
        /// </summary>
        public virtual IList<WebServiceIpFilter> IPFilters { get { return _filters; } set { _filters = value; } }

        /// <summary>
        /// Require requests be made on behalf of a valid PelroTec user.
        /// </summary>
        public virtual bool RequireScUser { get { return _requireScUser; } set { _requireScUser = value; } }

        /// <summary>
        /// Indicates when calls against the Management web service can start to be allowed
        /// </summary>
        public virtual DateTime StartTime { get { return _startTime; } set { _startTime = value; } }
        /// <summary>
        /// Indicates when calls against the Management web service can start to be blocked
        /// </summary>
        public virtual DateTime EndTime { get { return _endTime; } set { _endTime = value; } }

        /// <summary>
        /// Validates the request identity as being in y specifc domain. This will trump <see cref="RequireScUser"/>.
        /// </summary>
        public virtual bool ValidateRequestUser { get { return _validateRequestUser; } set { _validateRequestUser = value; } }
        /// <summary>
        /// The name of the domain to validate that the request identitiy is within in it.
        /// </summary>
        public virtual string ValidateRequestUserDomain { get { return _validateRequestUserDomain; } set { _validateRequestUserDomain = value; } }

        /// <summary>
        /// Run as part of derived setup code
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _processName = string.Empty;

            _username = string.Empty;
            _password = string.Empty;

            _allowIPFiltering = false;
            // The list starts empty rather than null, so FillBindingSource can loop over it right
            // after setup.
            _filters = new List<WebServiceIpFilter>();

            _requireScUser = false;

            // Start and end both default to midnight on 1 January 1900, so a new record begins
            // with equal bounds.
            _startTime = new DateTime(1900, 1, 1, 0, 0, 0);
            _endTime = new DateTime(1900, 1, 1, 0, 0, 0);

            _validateRequestUser = false;
            _validateRequestUserDomain = string.Empty;
        }

        /// <summary>
        /// Determines if all required properties are in place
        /// </summary>
        /// <returns>A bool that indicates whether or not all of the required properties are set</returns>
        public override bool CheckRequired()
        {
            // Only the process name is required; credentials, filters and the time window may all
            // stay at their defaults.
            return !string.IsNullOrEmpty(_processName);
        }

        /// <summary>
        /// Fills a specified binding source with the filters defined in the current instance
        /// </summary>
        /// <param name="source">The binding source to fill with the available filters</param>
        public virtual void FillBindingSource(BindingSource source)
        {
            // Clearing first makes repeated calls replace the list instead of adding duplicates.
            // The filter objects themselves are added, so edits made through the bound control
            // change this record's filters. A null IPFilters throws NullReferenceException in the
            // loop.
            source.Clear();
            foreach(var filter in this.IPFilters)
                source.Add(filter);
        }
    }
}
