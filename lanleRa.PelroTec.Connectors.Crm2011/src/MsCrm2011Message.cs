/*
 * Carries one record operation bound for CRM: the entity and the filter used to find it, flags for
 * update-if-exists, delete and blank updates, and the entity lookup, reference and activity-party
 * columns to resolve. TechnicalName and TechnicalEntity name the source map line and the target
 * entity, and Number sets the processing order.
 */
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public class MsCrm2011Message
    {
        public FilterExpression Filter;
        public Entity Entity;
        public bool UpdateIfExists;
        public bool ForDelete;
        public bool UpdateBlanks;
        public string UpdateKey;

        /// <summary>
        /// The lists are created up front, so callers can add to them without checking for null.
        /// </summary>
        public IList<MsCrm2011EntityLookupColumn> LateBoundLookups = new List<MsCrm2011EntityLookupColumn>();
        public IList<MsCrm2011EntityReferenceColumn> ReferenceLookups = new List<MsCrm2011EntityReferenceColumn>();

        public IList<MsCrm2011ActivityPartyColumn> ActivityParties = new List<MsCrm2011ActivityPartyColumn>();

        /// <summary>
        /// Starts empty, like the column lists above.
        /// </summary>
        public List<MsCrm2011MessageKeyName> KeyNames = new List<MsCrm2011MessageKeyName>();

        /// <summary>
        /// The technical name of the map line for fast reference
        /// </summary>
        public String TechnicalName;

        /// <summary>
        /// Technical name of the crm entity
        /// </summary>
        public String TechnicalEntity;

        /// <summary>
        /// Number that defines order of processing the message
        /// </summary>
        public int Number;

        public String Serialise()
        {
            return string.Empty;
        }

        public MsCrm2011Message()
        { }
    }
}
