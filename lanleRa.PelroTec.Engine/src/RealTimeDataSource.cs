/*
 * Holds map links for a data source, kept in three lists: one for create events, one for update
 * events and one for delete events. HandleDerivedSetup resets the entity fields and gives each
 * list a new, empty value. Load passes the whole instance to
 * RealTimeDataSourceMapLink.GetMapLinksByDataSource. AddLink asks the derived class for a new link
 * through NewLink, gives it a sequence number equal to the size of its event's list, and appends
 * it. GetRealTimeMapLinks and RefreshRealTimeMapLinks join the links with the associations into
 * list items. The three Save methods store each list in turn. Registration and bulk link deletion
 * are passed on to abstract Handle methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Xml.Serialization;
using System.Diagnostics;

namespace lanleRa.PelroTec.Engine
{
    public abstract class RealTimeDataSource : DataSource 
    {
        #region Members

        /// <summary>
        /// None has no list of its own, so the switches below reach their default branch for it. A
        /// search then finds nothing, the next sequence is 0 and AddLinkToList adds nothing.
        /// </summary>
        public enum EntityEvents : int
        {
            ForCreate = 0,
            ForUpdate = 1,
            ForDelete = 2,
            None = 3
        };

        private string _entityTechnicalName;
        private string _entityDescription;
        private bool _registered; 
        /// <summary>
        /// The three link lists are null until HandleDerivedSetup runs or a setter assigns them.
        /// HasLinkedMaps, GetNextSequence, the Save methods and the merge loops all read them
        /// directly.
        /// </summary>
        private List<RealTimeDataSourceMapLink> _linkedMapsForDelete;
        private List<RealTimeDataSourceMapLink> _linkedMapsForUpdate;
        private List<RealTimeDataSourceMapLink> _linkedMapsForCreate;


        #endregion
       
        #region Constructors

        public RealTimeDataSource(DataHelper connection, int languageID) : base(connection, languageID)
        {
        }

        public RealTimeDataSource()
        {
        }

        #endregion

        #region Public Properties

        public string EntityDescription
        {
            get { return _entityDescription; }
            set { _entityDescription = value; }
        }

        public string EntityTechnicalName
        {
            get { return _entityTechnicalName; }
            set
            {
                _entityTechnicalName = value;
                // The default query is only filled in for a record that is not being displayed and
                // whose query is still empty, so a query set earlier is kept. For example, setting
                // "Orders" on a new record gives "SELECT * FROM Orders".
                if (!DisplayingExistingRecord && QueryString == string.Empty)
                {
                    QueryString = HandleDefaultQueryString();
                }
            }
        }
        
        public bool Registered
        {
            get { return _registered; }
            set{ _registered = value; }
        }

        
        public List<RealTimeDataSourceMapLink> LinkedMapsForDelete
        {
            get{return _linkedMapsForDelete;}
            set{_linkedMapsForDelete = value;}
        }

        public List<RealTimeDataSourceMapLink> LinkedMapsForCreate
        {
            get { return _linkedMapsForCreate; }
            set { _linkedMapsForCreate = value; }
        }

        public List<RealTimeDataSourceMapLink> LinkedMapsForUpdate
        {
            get { return _linkedMapsForUpdate; }
            set { _linkedMapsForUpdate = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Links are saved in list order and the method returns false at the first link whose Save
        /// fails. Links before it have already been saved, and later ones are not tried. An empty
        /// list returns true.
        /// </summary>
        public bool SaveMapLinksForCreate()
        {
            foreach (RealTimeDataSourceMapLink mapLink in _linkedMapsForCreate)
            {
                if (!mapLink.Save(this, EntityEvents.ForCreate))
                {
                    return false;
                }
            }
            return true;
        }

        public abstract bool HandleMapOnEventDeepSearch(Map map, EntityEvents entityEvent);

        /// <summary>
        /// Starts with a new empty list, so an event without a matching case (None) loops over
        /// nothing and returns false.
        /// </summary>
        public bool MapOnEventShallowSearch(string mapId, string companyId, EntityEvents entityEvent)
        {
            List<RealTimeDataSourceMapLink> list = new List<RealTimeDataSourceMapLink>();
            switch (entityEvent)
            {
                    
                case EntityEvents.ForCreate:
                    list = LinkedMapsForCreate;
                    break;
                case EntityEvents.ForUpdate:
                    list = LinkedMapsForUpdate;
                    break;
                case EntityEvents.ForDelete:
                    list = LinkedMapsForDelete;
                    break;
                default:
                    break;
            }

            foreach (RealTimeDataSourceMapLink mapLink in list)
            {
                // Both sides are trimmed before comparing, so a padded id such as "M1 " matches
                // "M1". A null mapId or companyId throws when Trim is called.
                if (mapLink.Map.Trim() == mapId.Trim() && mapLink.Company.Trim() == companyId.Trim())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Any exception from the derived HandleDeleteAllLinks is caught here. Message 166 is shown
        /// in the source's language, the exception text is written to the event log as an error,
        /// and the method returns false.
        /// </summary>
        public bool DeleteAllLinks()
        {
            try
            {
                this.HandleDeleteAllLinks();
            }
            catch (Exception ex)
            {
                MessageHelper.Show(LanguageID, 166, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                EventLogHelper.Entry(ex.Message, EventLogEntryType.Error);
                return false;
            }

            return true;
        }


        /// <summary>
        /// The next sequence is the current count of the event's list, so sequences start at zero.
        /// An empty list gives 0, and a list holding 3 links gives 3. None gives 0.
        /// </summary>
        public int GetNextSequence(EntityEvents type)
        {
            int seq = 0;
            List<RealTimeDataSourceMapLink> list = new List<RealTimeDataSourceMapLink>();
            switch (type)
            {
                case EntityEvents.ForCreate:
                    list = _linkedMapsForCreate;
                    break;
                case EntityEvents.ForDelete:
                    list = _linkedMapsForDelete;
                    break;
                case EntityEvents.ForUpdate:
                    list = _linkedMapsForUpdate;
                    break;
                default:
                    break;
            }

            if (list.Count == 0)
            {
                return seq;
            }
            seq = list.Count;

            return seq;
        }

        public bool Register(bool silent)
        {
            return HandleRegister(silent);
        }

        /// <summary>
        /// A static entry point that calls the given instance's HandleUnRegisterAll. A null
        /// dataSource throws.
        /// </summary>
        public static bool UnRegisterAll(RealTimeDataSource dataSource)
        {
            return dataSource.HandleUnRegisterAll();
        }

        /// <summary>
        /// All three lists must be non-null here, or Count throws.
        /// </summary>
        public bool HasLinkedMaps()
        {
            if (_linkedMapsForCreate.Count > 0 || _linkedMapsForDelete.Count > 0 || _linkedMapsForUpdate.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empties the description and the technical name and replaces all three lists with new
        /// empty ones, dropping any links held, before the base setup runs.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _entityDescription = string.Empty;
            _entityTechnicalName = string.Empty;
            _linkedMapsForCreate = new List<RealTimeDataSourceMapLink>();
            _linkedMapsForDelete = new List<RealTimeDataSourceMapLink>();
            _linkedMapsForUpdate = new List<RealTimeDataSourceMapLink>();

            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Only the entity technical name is required at this level.
        /// </summary>
        public override bool CheckRequired()
        {
            if (_entityTechnicalName == string.Empty)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty query shows message 168 with a stop icon and fails validation.
        /// </summary>
        public override bool ValidateQueryString()
        {
            if (QueryString == string.Empty)
            {
                MessageHelper.Show(LanguageID, 168, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }

        public override string HandleDefaultQueryString()
        {
            // With no entity name there is no table to select from, so the default query stays
            // empty.
            if (EntityTechnicalName == string.Empty)
            {
                return string.Empty;
            }
            return "SELECT * FROM " + EntityTechnicalName;
        }

        public override void Load()
        {
            RealTimeDataSourceMapLink.GetMapLinksByDataSource(this);
        }
        #endregion

        #region Abstract Methods

        /// <summary>
        /// Register, UnRegisterAll and DeleteAllLinks are thin wrappers over these, and AddLink
        /// depends on NewLink to build the object it appends.
        /// </summary>
        public abstract bool HandleRegister(bool silent);
        public abstract bool HandleUnRegisterAll();
        public abstract void HandleDeleteAllLinks();
        public abstract List<RealTimeDataSourceMapLink> HandleBuildMapLinkList(EntityEvents entityEvent);
        public abstract RealTimeDataSourceMapLink NewLink(string companyID, string companyName, string mapID, EntityEvents eventType);
        public abstract bool CreateAssociation(string MapID, string companyID);
        public abstract List<RealTimeDataSource> GetList(DataHelper dataHelper, int languageId);
        public abstract bool IsMapOnRealTimeSource(Map map );
        public abstract List<RealTimeDataSourceAssociationBase> GetAssociatedMaps();
        #endregion

        #region Utility Methods
        /// <summary>
        /// Builds one item per association returned by the derived GetAssociatedMaps. A sequence of
        /// -1 marks an event with no link. For each event, the first link whose trimmed map and
        /// company match sets that sequence and flag. For example, an association M1/C1 with a
        /// create link at sequence 2 and no delete link gives CreateSeq 2, Create true and
        /// DeleteSeq -1.
        /// </summary>
        public List<RealTimeDataSourceMapListItem> GetRealTimeMapLinks()
        {
            List<RealTimeDataSourceMapListItem> tmpList = new List<RealTimeDataSourceMapListItem>();

            foreach (RealTimeDataSourceAssociationBase assoc in GetAssociatedMaps())
            {
                RealTimeDataSourceMapListItem li = new RealTimeDataSourceMapListItem();
                li.Map = assoc.MapID;
                li.Company = assoc.CompanyID;
                li.CompanyName = assoc.CompanyName;
                li.CreateSeq = -1;
                li.DeleteSeq = -1;
                li.UpdateSeq = -1;

                foreach (RealTimeDataSourceMapLink mapLink in _linkedMapsForCreate)
                {
                    if (mapLink.Map.Trim() == assoc.MapID.Trim() && mapLink.Company.Trim() == assoc.CompanyID.Trim())
                    {
                        li.CreateSeq = mapLink.ForCreateSeq;
                        li.Create = true;
                        break;
                    }
                }

                foreach (RealTimeDataSourceMapLink mapLink in _linkedMapsForDelete)
                {
                    if (mapLink.Map.Trim() == assoc.MapID.Trim() && mapLink.Company.Trim() == assoc.CompanyID.Trim())
                    {
                        li.DeleteSeq = mapLink.ForDeleteSeq;
                        li.Delete = true;
                        break;
                    }
                }

                foreach (RealTimeDataSourceMapLink mapLink in _linkedMapsForUpdate)
                {
                    if (mapLink.Map.Trim() == assoc.MapID.Trim() && mapLink.Company.Trim() == assoc.CompanyID.Trim())
                    {
                        li.UpdateSeq = mapLink.ForUpdateSeq;
                        li.Update = true;
                        break;
                    }
                }
                tmpList.Add(li);
                       
            }
            return tmpList;

        }


        /// <summary>
        /// The link is returned even when its event type is None and it was not added to any list.
        /// </summary>
        public RealTimeDataSourceMapLink AddLink(string companyID, string companyName, string mapID, EntityEvents eventType)
        {
            RealTimeDataSourceMapLink link = this.NewLink(companyID, companyName, mapID, eventType);
            
            AddLinkToList(link);
            return link;
        }

        private void AddLinkToList(RealTimeDataSourceMapLink link)
        {
            // The sequence is read before the link is added, so the first link in a list gets 0
            // and the second gets 1.
            int sequence = this.GetNextSequence(link.EventType);
            switch (link.EventType)
            {
                case EntityEvents.ForCreate:
                    link.ForCreateSeq = sequence;
                    LinkedMapsForCreate.Add(link);
                    break;
                case EntityEvents.ForDelete:
                    link.ForDeleteSeq = sequence;
                    LinkedMapsForDelete.Add(link);
                    break;
                case EntityEvents.ForUpdate:
                    link.ForUpdateSeq = sequence;
                    LinkedMapsForUpdate.Add(link);
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Refreshes the list with any list item that has changed, let the Save command save it.
        /// </summary>
        public List<RealTimeDataSourceMapListItem> RefreshRealTimeMapLinks(List<RealTimeDataSourceMapListItem> list)
        {
            // Changes the passed items in place and returns a new list holding those same items.
            // The sequences are reset to -1 first. The loops here do not break, so when several
            // links match, the last one sets the sequence.
            List<RealTimeDataSourceMapListItem> tmpList = new List<RealTimeDataSourceMapListItem>();
            foreach (RealTimeDataSourceMapListItem li in list)
            {
                li.CreateSeq = -1;
                li.UpdateSeq = -1;
                li.DeleteSeq = -1;

                foreach (RealTimeDataSourceMapLink mapLink in _linkedMapsForCreate)
                {
                    if (mapLink.Map.Trim() == li.Map.Trim() && mapLink.Company.Trim() == li.Company.Trim())
                    {
                        li.CreateSeq = mapLink.ForCreateSeq;
                        // Flags are only set to true here, never cleared. An item whose link is
                        // gone keeps its earlier true flag while its sequence goes back to -1.
                        li.Create = true;
                    }
                }

                foreach (RealTimeDataSourceMapLink mapLink in _linkedMapsForDelete)
                {
                    if (mapLink.Map.Trim() == li.Map.Trim() && mapLink.Company.Trim() == li.Company.Trim())
                    {
                        li.DeleteSeq = mapLink.ForDeleteSeq;
                        li.Delete = true;
                    }
                }

                foreach (RealTimeDataSourceMapLink mapLink in _linkedMapsForUpdate)
                {
                    if (mapLink.Map.Trim() == li.Map.Trim() && mapLink.Company.Trim() == li.Company.Trim())
                    {
                        li.UpdateSeq = mapLink.ForUpdateSeq;
                        li.Update = true;
                    }
                }
                tmpList.Add(li);

            }
            return tmpList;
        }

        /// <summary>
        /// Works like SaveMapLinksForCreate for delete links. It stops at the first failed save and
        /// returns true for an empty list.
        /// </summary>
        public bool SaveMapLinksForDelete()
        {
            foreach (RealTimeDataSourceMapLink mapLink in _linkedMapsForDelete)
            {
                if (!mapLink.Save(this, EntityEvents.ForDelete))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Works like SaveMapLinksForCreate for update links. It stops at the first failed save and
        /// returns true for an empty list.
        /// </summary>
        public bool SaveMapLinksForUpdate()
        {
            foreach (RealTimeDataSourceMapLink mapLink in _linkedMapsForUpdate)
            {
                if (!mapLink.Save(this, EntityEvents.ForUpdate))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Derived classes apply edited list items back to their links, the reverse of the merge
        /// done by GetRealTimeMapLinks.
        /// </summary>
        public abstract void SetRealTimeMapLinks(List<RealTimeDataSourceMapListItem> mapListItem);
      
        #endregion


    }
}
