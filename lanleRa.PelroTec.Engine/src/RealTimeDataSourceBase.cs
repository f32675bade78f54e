/*
 * Defines the shared behaviour of data sources driven by live record events: a subclass supplies
 * registration, display columns, associated maps and map running, while this base keeps the entity
 * name, the registration flag and three lists of map links, one each for create, update and delete
 * events. Setting the entity technical name can fill in a default SELECT query, and CheckRequired
 * and ValidateQueryString then gate on that name and query. Link editing is a round trip:
 * GetRealTimeMapLinks or RefreshRealTimeMapLinks turn the link lists into one row per map with
 * flags and sequences, and SetRealTimeMapLinks rebuilds the lists from those rows.
 * HandleDerivedSetup must run before the link methods, because they use the lists without null
 * checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.Serialization;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine.Import;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Serialized as a data contract, so only the members marked DataMember are written; the link
    /// lists travel through their properties, not the private fields.
    /// </summary>
    [DataContract]
    public abstract class RealTimeDataSourceBase : DataSourceBase
    {
        #region Types

        public enum EntityEvents
        {
            /// <summary>
            /// ConvertFromGpOperation returns None for any operation code it does not recognise.
            /// </summary>
            ForCreate,
            ForUpdate,
            ForDelete,
            None,
            Create = ForCreate,
            Update = ForUpdate,
            Delete = ForDelete,
        }

        public enum RealTimeRegisterEvent
        {
            Register,
            Deregister,
            Update,
            SyncRegister,
            SyncDeRegisterOnly,
            RegisterAllIsActive,
            EngineStarted,
            EngineStopped,
            EngineReloadConfig
        }

        #endregion

        private string _entityTechnicalName;
        private string _entityDescription;
        private bool _registered;
        private int _mapCount;

        /// <summary>
        /// These three lists are created empty by HandleDerivedSetup and replaced wholesale by
        /// SetRealTimeMapLinks; each link carries a Sequence taken from the edited rows.
        /// </summary>
        private IList<DeleteRealTimeDataSourceMapLink> _linkedMapsForDelete;
        private IList<UpdateRealTimeDataSourceMapLink> _linkedMapsForUpdate;
        private IList<CreateRealTimeDataSourceMapLink> _linkedMapsForCreate;

        public abstract bool HandleRegister(bool silent);
        public abstract bool HandleUnRegisterAll();

        public abstract List<GridColumn> GetRealTimeListDisplayColumns();

        public abstract bool AllowDeletes();

        public abstract bool AllowShowLog { get; }

        public abstract IList<RealTimeDataSourceAssociationBase> GetAssociatedMaps();

        public abstract void UpdateRealTimeDataSourceTenants(List<ImportMapping> mappings);

        public abstract void UpdateRealTimeDataSourceTenants(InvalidImportObject invalidImportObject);

        public abstract void ValidateRealTimeDataSourceIdentifiers();

        public abstract TreeNode ImportNode(TreeNode node, RealTimeDataSourceBase dataSource);

        public abstract void ImportNode(TreeList treeList, TreeListNode node, RealTimeDataSourceBase dataSource);

        public abstract string ExportFileName();

        public abstract IList<RunMapResponse> RunMaps(DataTable table, int operation, string tenantName, string jsonString, WebServiceActivityLog activityLog, WebServiceRequestLog requestLog);

        [DataMember]
        public virtual string EntityDescription
        {
            get { return _entityDescription; }
            set { _entityDescription = value; }
        }

        [DataMember]
        public virtual string EntityTechnicalName
        {
            get { return _entityTechnicalName; }
            // The field is assigned first because HandleDefaultQueryString reads it; with
            // QueryText empty and a new record, setting "Customer" yields the query "SELECT * FROM
            // Customer", while setting an empty name leaves QueryText empty.
            set
            {
                _entityTechnicalName = value;
                if (!DisplayingExistingRecord && QueryText == string.Empty)
                {
                    QueryText = HandleDefaultQueryString();
                }
            }
        }

        [DataMember]
        public virtual bool Registered
        {
            get { return _registered; }
            set { _registered = value; }
        }
        [DataMember]
        public virtual int Links { get; set; }

        [DataMember]
        public virtual IList<DeleteRealTimeDataSourceMapLink> LinkedMapsForDelete
        {
            get { return _linkedMapsForDelete; }
            set { _linkedMapsForDelete = value; }
        }

        [DataMember]
        public virtual IList<CreateRealTimeDataSourceMapLink> LinkedMapsForCreate
        {
            get { return _linkedMapsForCreate; }
            set { _linkedMapsForCreate = value; }
        }

        [DataMember]
        public virtual IList<UpdateRealTimeDataSourceMapLink> LinkedMapsForUpdate
        {
            get { return _linkedMapsForUpdate; }
            set { _linkedMapsForUpdate = value; }
        }

        public RealTimeDataSourceBase()
        {
        }

        private void AddLinkToList(RealTimeDataSourceMapLinkBase link)
        {

        }

        /// <summary>
        /// Returns the count of the list, so the next sequence follows the last zero-based
        /// position: an empty or null list gives 0, a list of three links gives 3.
        /// </summary>
        public virtual int GetNextSequence(IList<RealTimeDataSourceMapLinkBase> list)
        {
            var seq = 0;

            if (list == null || list.Count == 0) return seq;

            seq = list.Count;
            
            return seq;
        }

        /// <summary>
        /// Registration is wholly delegated to the subclass; silent is passed through unchanged.
        /// </summary>
        public virtual bool Register(bool silent)
        {
            return HandleRegister(silent);
        }

        /// <summary>
        /// Reads Count on all three lists, so it needs HandleDerivedSetup or deserialization to
        /// have set them; true as soon as any event has one link.
        /// </summary>
        public virtual bool HasLinkedMaps()
        {
            if (_linkedMapsForCreate.Count > 0 || _linkedMapsForDelete.Count > 0 || _linkedMapsForUpdate.Count > 0) return true;

            return false;
        }

        /// <summary>
        /// Writes the fields directly rather than through the properties, so resetting the
        /// technical name does not trigger the default-query logic in its setter; the base setup
        /// runs only after these fields are reset.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _entityDescription = string.Empty;
            _entityTechnicalName = string.Empty;
            _linkedMapsForCreate = new List<CreateRealTimeDataSourceMapLink>();
            _linkedMapsForDelete = new List<DeleteRealTimeDataSourceMapLink>();
            _linkedMapsForUpdate = new List<UpdateRealTimeDataSourceMapLink>();
            _registered = false;

            base.HandleDerivedSetup();
        }

        public override bool CheckRequired()
        {
            // Only the entity technical name is required here; an empty name fails the check
            // without showing any message.
            if (_entityTechnicalName == string.Empty)
            {
                return false;
            }

            return true;
        }

        public override string QueryStringCustomLogic(string query)
        {
            return query;
        }

        public override bool ValidateQueryString()
        {
            // Unlike CheckRequired, an empty query is reported to the user in an error box before
            // false is returned.
            if (QueryText == string.Empty)
            {
                MessageHelper.Show(168, MessageBoxButtons.OK, MessageBoxIcon.Error); // 168: The query cannot be empty.
                return false;
            }

            return true;
        }

        public override string HandleDefaultQueryString()
        {
            if (_entityTechnicalName == string.Empty) return string.Empty;

            // The technical name is appended as is, with no quoting.
            return "SELECT * FROM " + _entityTechnicalName;
        }

        /// <summary>
        /// Builds one row per associated map; a sequence of -1 marks an event that has no link for
        /// that map.
        /// </summary>
        public virtual List<RealTimeDataSourceMapListItem> GetRealTimeMapLinks()
        {
            var mapListItems = new List<RealTimeDataSourceMapListItem>();
            var maps = GetAssociatedMaps();

            foreach (RealTimeDataSourceAssociationBase map in maps)
            {
                var mapItem = new RealTimeDataSourceMapListItem();
                mapItem.Map = map.Map;
                mapItem.CreateSeq = -1;
                mapItem.DeleteSeq = -1;
                mapItem.UpdateSeq = -1;


                foreach (var link in _linkedMapsForCreate)
                {
                    // Ids are compared after trimming, so "M1 " and "M1" count as the same map;
                    // the break keeps the first matching link for each event.
                    if (link.Map.Id.Trim() != map.Map.Id.Trim()) continue;
                        
                    mapItem.CreateSeq = link.Sequence;
                    mapItem.Create = true;

                    break;
                }

                foreach (var link in _linkedMapsForDelete)
                {
                    if (link.Map.Id.Trim() != map.Map.Id.Trim()) continue;
                        
                    mapItem.DeleteSeq = link.Sequence;
                    mapItem.Delete = true;
                    break;
                }

                foreach (var link in _linkedMapsForUpdate)
                {
                    if (link.Map.Id.Trim() != map.Map.Id.Trim()) continue;
                        
                    mapItem.UpdateSeq = link.Sequence;
                    mapItem.Update = true;
                    break;
                }

                mapListItems.Add(mapItem);
            }

            return mapListItems;
        }

        /// <summary>
        /// Updates the given rows in place and returns a new list holding the same objects in the
        /// same order; sequences are first reset to -1 and then set from any link whose trimmed map
        /// Id matches.
        /// </summary>
        public virtual List<RealTimeDataSourceMapListItem> RefreshRealTimeMapLinks(List<RealTimeDataSourceMapListItem> list)
        {
            var mapListItems = new List<RealTimeDataSourceMapListItem>();

            foreach (RealTimeDataSourceMapListItem item in list)
            {
                item.CreateSeq = -1;
                item.UpdateSeq = -1;
                item.DeleteSeq = -1;

                // With no break, if more than one link matches a map, the sequence of the last one
                // is kept.
                foreach (var link in _linkedMapsForCreate)
                {
                    if (link.Map.Id.Trim() != item.Map.Id.Trim()) continue;
                    
                    item.CreateSeq = link.Sequence;
                    item.Create = true;
                }

                foreach (var link in _linkedMapsForDelete)
                {
                    if (link.Map.Id.Trim() != item.Map.Id.Trim()) continue;

                    item.DeleteSeq = link.Sequence;
                    item.Delete = true;
                }

                foreach (var link in _linkedMapsForUpdate)
                {
                    if (link.Map.Id.Trim() != item.Map.Id.Trim()) continue;

                    item.UpdateSeq = link.Sequence;
                    item.Update = true;
                }

                mapListItems.Add(item);
            }

            return mapListItems;
        }

        /// <summary>
        /// Discards all existing links and rebuilds them from the rows, so a row with Create,
        /// Update and Delete all set yields three links, each taking its sequence from the matching
        /// column of that row.
        /// </summary>
        public void SetRealTimeMapLinks(List<RealTimeDataSourceMapListItem> mapListItems)
        {
            _linkedMapsForCreate.Clear();
            _linkedMapsForUpdate.Clear();
            _linkedMapsForDelete.Clear();


            foreach (RealTimeDataSourceMapListItem item in mapListItems)
            {
                if (item.Create)
                {
                    var link = new CreateRealTimeDataSourceMapLink(this, item.Map);
                    link.Sequence = item.CreateSeq;
                    _linkedMapsForCreate.Add(link);
                }

                if (item.Update)
                {
                    var link = new UpdateRealTimeDataSourceMapLink(this, item.Map);
                    link.Sequence = item.UpdateSeq;
                    _linkedMapsForUpdate.Add(link);
                }

                if (item.Delete)
                {
                    var link = new DeleteRealTimeDataSourceMapLink(this, item.Map);
                    link.Sequence = item.DeleteSeq;
                    _linkedMapsForDelete.Add(link);
                }
            }

            SortBySequence(_linkedMapsForCreate);
            SortBySequence(_linkedMapsForUpdate);
            SortBySequence(_linkedMapsForDelete);
        }

        /// <summary>
        /// Sorts in place, so the collection NHibernate mapped for this source stays the same
        /// object and the links cleared from it are still deleted as orphans on save.
        /// </summary>
        private static void SortBySequence<T>(IList<T> links) where T : RealTimeDataSourceMapLinkBase
        {
            var sorted = links.OrderBy(o => o.Sequence).ToList();
            links.Clear();
            foreach (var link in sorted)
                links.Add(link);
        }

        /// <summary>
        /// Codes are matched exactly: 4 gives ForCreate, 8 ForUpdate, 16 ForDelete, and any other
        /// value, such as 0 or 12, gives None.
        /// </summary>
        public EntityEvents ConvertFromGpOperation(int operation)
        {
            switch (operation)
            {
                case 4:
                {
                    return EntityEvents.ForCreate;
                }
        
                case 8:
                {
                    return EntityEvents.ForUpdate;
                }
                 
                case 16:
                {
                    return EntityEvents.ForDelete;
                }
                default:
                {
                    return EntityEvents.None;
                }
            }
        }

        public override void HandleFinalization(FinalizationEvent finalizationEvent)
        {
        }

        /// <summary>
        /// Static entry point that forwards to the given source's own HandleUnRegisterAll; a null
        /// source throws.
        /// </summary>
        public static bool UnRegisterAll(RealTimeDataSourceBase dataSource)
        {
            return dataSource.HandleUnRegisterAll();
        }

        /// <summary>
        /// Looks up a public parameterless constructor by reflection; if the type has none,
        /// GetConstructor returns null and the Invoke call throws, and if the type does not derive
        /// from this class the as cast returns null.
        /// </summary>
        public static RealTimeDataSourceBase CreateDataSource(Type type)
        {
            Type[] constructorArgs = new Type[0];
            var classConstructor = type.GetConstructor(constructorArgs);

            return classConstructor.Invoke(null) as RealTimeDataSourceBase;
        }
    }
}
