/*
 * Holds one row of the map list and derives display values from it on each read. The short
 * constructor sets only the first twelve values, leaving sequence at 0, the audit fields null and
 * logEnabled false. The long constructor sets every field.
 */
using System;
using System.Web;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class MapItem
    {
        public string mapId;
        public string mapDescription;
        public string dataSource;
        public string dataSourceIcon;
        public string dataSourceType;
        public string destination;
        public string destinationIcon;
        public long runNumber;
        public bool isScheduled;
        public bool lastStatus;
        public DateTime? lastRunDate;
        public string owner;
        public int sequence;
        public string integrationGroup;
        public DateTime? createdDate;
        public string createdUser;
        public DateTime? modifiedDate;
        public string modifiedUser;
        public bool logEnabled;

        public MapItem(string id, string desc, string data, string dest, long run, bool sched, bool status, DateTime? runDate, string user,
            string sourceIcon, string targetIcon, string sourceType)
        {
            mapId = id;
            mapDescription = desc;
            dataSource = data;
            destination = dest;
            runNumber = run;
            isScheduled = sched;
            lastStatus = status;
            lastRunDate = runDate;
            owner = user;
            dataSourceIcon = sourceIcon;
            destinationIcon = targetIcon;
            dataSourceType = sourceType;
        }

        public MapItem(string id, string desc, string data, string dest, long run, bool sched, bool status, DateTime? runDate, string user,
            string sourceIcon, string targetIcon, string sourceType, int seq, string group, DateTime? createDate, string createUser,
                DateTime? modifyDate, string modifyUser, bool log)
        {
            mapId = id;
            mapDescription = desc;
            dataSource = data;
            destination = dest;
            runNumber = run;
            isScheduled = sched;
            lastStatus = status;
            lastRunDate = runDate;
            owner = user;
            dataSourceIcon = sourceIcon;
            destinationIcon = targetIcon;
            dataSourceType = sourceType;
            sequence = seq;
            integrationGroup = group;
            createdDate = createDate;
            createdUser = createUser;
            modifiedDate = modifyDate;
            modifiedUser = modifyUser;
            logEnabled = log;
        }

        public string GetDescription
        {
            get
            {
                // Truncates to 25 characters plus " ...". A 30-character description yields its
                // first 25 characters and the suffix, 29 in all, while one of exactly 25 is
                // returned whole. A null description throws here.
                if (mapDescription.Length > 25)
                    return mapDescription.Substring(0, 25) + " ...";
                return mapDescription;
            }
        }

        public string GetRunUrl
        {
            get
            {
                // The link is relative, so it resolves against the current page. Maps that may not
                // run get "#".
                if (AllowRun)
                    return "Maps/Run/" + mapId;
                return "#";
            }
        }

        public bool AllowRun
        {
            get
            {
                // Uses an exact, case-sensitive comparison: only the string "REAL TIME" blocks
                // running, and a null type is allowed.
                return dataSourceType != "REAL TIME";
            }
        }
    }
}
