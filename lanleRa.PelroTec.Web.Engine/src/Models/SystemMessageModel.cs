/*
 * Holds system and user messages for display. Their date strings use a fixed "MMM dd yyyy" form
 * that ignores the setup's DateFormat. MessageLists bundles both kinds.
 */
using System;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class SystemMessageModel
    {
        public string id;
        public string title;
        public string message;
        public DateTime start;
        public DateTime end;
        public string type;

        public string startDateString
        {
            get { return start.ToString("MMM dd yyyy"); }
        }

        public string endDateString
        {
            get { return end.ToString("MMM dd yyyy"); }
        }
    }

    public class UserMessageModel
    {
        public string id;
        public string title;
        public string message;
        public string type;
        public DateTime date;
        public bool hidden;

        public string dateString
        {
            get { return date.ToString("MMM dd yyyy"); }
        }
    }

    public class MessageLists
    {
        public System.Collections.Generic.IList<SystemMessageModel> SystemMessages;
        public System.Collections.Generic.IList<UserMessageModel> UserMessages;

        /// <summary>
        /// Stores the given lists by reference, so later changes to them show through and null
        /// arguments stay null.
        /// </summary>
        public MessageLists(System.Collections.Generic.IList<SystemMessageModel> system, System.Collections.Generic.IList<UserMessageModel> users)
        {
            SystemMessages = system;
            UserMessages = users;
        }

        /// <summary>
        /// Starts both lists empty so a view can enumerate them without null checks.
        /// </summary>
        public MessageLists()
        {
            SystemMessages = new System.Collections.Generic.List<SystemMessageModel>();
            UserMessages = new System.Collections.Generic.List<UserMessageModel>();
        }
    }
}
