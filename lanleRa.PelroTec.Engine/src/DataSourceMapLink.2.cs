/*
 * Keeps an ordered position for each map link under three entity events, and saves and looks up
 * links in the database. Each link holds separate create, update and delete positions, and its
 * EventType picks which one the static reorder methods read and rewrite. MoveToTop, MoveToBottom,
 * MoveUp, MoveDown and DeleteAndReOrder change the positions of the other links in a shared list
 * so that a gap-free run 0, 1, 2… stays gap-free. Each of them then re-sorts the list by that
 * position through SortByEventSeq. Save writes a link through a stored procedure and
 * IsMapLinkedOnEvent checks for an existing row, each with one overload for CrmEntityDataSource
 * and one for GpEntityDataSource.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace lanleRa.PelroTec.Engine
{
    public class DataSourceMapLink
    {
        private String _map;
        private string _company;
        /// <summary>
        /// Each of the three positions counts from 0 for first, and only the one matching EventType
        /// is read or changed by the reorder methods.
        /// </summary>
        private int _forUpdateSeq;
        private int _forCreateSeq;
        private int _forDeleteSeq;
        private string _companyName;
        /// <summary>
        /// Chooses which of the three positions the static reorder methods work on; if it is never
        /// set it is FORCREATE, the enum's zero value.
        /// </summary>
        private EntityEvents _eventType;

        /// <summary>
        /// Created on the first failed Save of this instance and reused for later failures.
        /// </summary>
        [NonSerialized]
        MessageHelper _messageHelper = null;

        /// <summary>
        /// Save and IsMapLinkedOnEvent send these as their integer values, FORCREATE 0 up to NONE
        /// 3; NONE matches no position field, so the reorder methods change no positions for it.
        /// </summary>
        public enum EntityEvents
        {
            FORCREATE,
            FORUPDATE,
            FORDELETE,
            NONE

        }
        public string Map
        {
            get { return _map; }
            set { _map = value; }
        }

        public string Company
        {
            get { return _company; }
            set { _company = value; }
        }

        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }

        public int ForUpdateSeq
        {
            get { return _forUpdateSeq; }
            set { _forUpdateSeq = value; }
        }

        public int ForCreateSeq
        {
            get { return _forCreateSeq; }
            set { _forCreateSeq = value; }
        }

        public int ForDeleteSeq
        {
            get { return _forDeleteSeq; }
            set { _forDeleteSeq = value; }
        }

        /// <summary>
        /// All three positions start at 0, which is also what the placeholder returned by
        /// FindLinkBySequence carries when nothing matches.
        /// </summary>
        public DataSourceMapLink()
        {
            _forCreateSeq = 0;
            _forDeleteSeq = 0;
            _forUpdateSeq = 0;
        }
        public EntityEvents EventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        /// <summary>
        /// Makes link first for its event: every other link whose position is below the link's old
        /// one moves down one place to fill the gap, and the link takes 0. Example with positions
        /// 0, 1, 2, 3 and the link at 2: the links at 0 and 1 become 1 and 2, the link becomes 0,
        /// and 3 is unchanged.
        /// </summary>
        public static void MoveToTop(List<DataSourceMapLink> list, DataSourceMapLink link)
        {
            // Remove compares by reference, since Equals is not overridden, so link must be the
            // instance held in the list; removing it first keeps it out of the shifting loop.
            list.Remove(link);
            foreach (DataSourceMapLink mapLink in list)
            {
                if (link.EventType == EntityEvents.FORCREATE)
                {
                    if (link.ForCreateSeq > mapLink.ForCreateSeq)
                        mapLink.ForCreateSeq++;
                }
                else if (link.EventType == EntityEvents.FORUPDATE)
                {
                    if (link.ForUpdateSeq > mapLink.ForUpdateSeq)
                        mapLink.ForUpdateSeq++;
                }
                else if (link.EventType == EntityEvents.FORDELETE)
                {
                    if (link.ForDeleteSeq > mapLink.ForDeleteSeq)
                        mapLink.ForDeleteSeq++;
                }

            }
            if (link.EventType == EntityEvents.FORCREATE)
            {
                link.ForCreateSeq = 0;
                // The link is added at the end, and the sort then moves it to the front by its new
                // position 0.
                list.Add(link);
                SortByEventSeq(EntityEvents.FORCREATE, list);
            }
            else if (link.EventType == EntityEvents.FORUPDATE)
            {
                link.ForUpdateSeq = 0;
                list.Add(link);
                SortByEventSeq(EntityEvents.FORUPDATE, list);
            }
            else if (link.EventType == EntityEvents.FORDELETE)
            {
                link.ForDeleteSeq = 0;
                list.Add(link);
                SortByEventSeq(EntityEvents.FORDELETE, list);
            }
        }

        /// <summary>
        /// Removes link and closes its gap: every remaining link with a higher position for the
        /// link's event drops by one, and the list is re-sorted. Example: with positions 0, 1, 2,
        /// 3, deleting the link at 1 turns 2 and 3 into 1 and 2.
        /// </summary>
        public static void DeleteAndReOrder(List<DataSourceMapLink> list, DataSourceMapLink link)
        {
            list.Remove(link);

            // Stays 0 for NONE, but no branch in the loop below runs for NONE either.
            int seq = 0;


            if (link.EventType == EntityEvents.FORCREATE)
            {
                seq = link.ForCreateSeq;

            }
            else if (link.EventType == EntityEvents.FORUPDATE)
            {
                seq = link.ForUpdateSeq;

            }
            else if (link.EventType == EntityEvents.FORDELETE)
            {
                seq = link.ForDeleteSeq;

            }


            foreach (DataSourceMapLink mapLink in list)
            {

                if (link.EventType == EntityEvents.FORCREATE)
                {
                    if (seq < mapLink.ForCreateSeq)
                        mapLink.ForCreateSeq--;
                }
                else if (link.EventType == EntityEvents.FORUPDATE)
                {
                    if (seq < mapLink.ForUpdateSeq)
                        mapLink.ForUpdateSeq--;
                }
                else if (link.EventType == EntityEvents.FORDELETE)
                {
                    if (seq < mapLink.ForDeleteSeq)
                        mapLink.ForDeleteSeq--;
                }

            }
            SortByEventSeq(link.EventType, list);

        }
        /// <summary>
        /// Ascending comparer for List.Sort; the two below do the same for the update and delete
        /// positions.
        /// </summary>
        private static int CompareByForCreateSeq(DataSourceMapLink link1, DataSourceMapLink link2)
        {

            return link1.ForCreateSeq.CompareTo(link2.ForCreateSeq);
        }

        private static int CompareByForUpdateSeq(DataSourceMapLink link1, DataSourceMapLink link2)
        {

            return link1.ForUpdateSeq.CompareTo(link2.ForUpdateSeq);
        }

        private static int CompareByForDeleteSeq(DataSourceMapLink link1, DataSourceMapLink link2)
        {

            return link1.ForDeleteSeq.CompareTo(link2.ForDeleteSeq);
        }
        /// <summary>
        /// Sorts the list in place by the position for entityEvent, and NONE leaves the order
        /// unchanged. List.Sort is not stable, so links that share a position can come out in
        /// either order.
        /// </summary>
        internal static void SortByEventSeq(EntityEvents entityEvent, List<DataSourceMapLink> list)
        {
            if (entityEvent == EntityEvents.FORCREATE)
            {
                Comparison<DataSourceMapLink> c = CompareByForCreateSeq;
                list.Sort(c);

            }
            else if (entityEvent == EntityEvents.FORDELETE)
            {
                Comparison<DataSourceMapLink> c = CompareByForDeleteSeq;
                list.Sort(c);

            }
            else if (entityEvent == EntityEvents.FORUPDATE)
            {
                Comparison<DataSourceMapLink> c = CompareByForUpdateSeq;
                list.Sort(c);

            }
        }
        /// <summary>
        /// Makes link last for its event: links after it move up one place and it takes list.Count
        /// after the removal. Example: four links at 0 to 3, moving the one at 1: 2 and 3 become 1
        /// and 2, three links remain, so the link becomes 3.
        /// </summary>
        public static void MoveToBottom(List<DataSourceMapLink> list, DataSourceMapLink link)
        {
            list.Remove(link);
            foreach (DataSourceMapLink mapLink in list)
            {
                if (link.EventType == EntityEvents.FORCREATE)
                {
                    if (link.ForCreateSeq < mapLink.ForCreateSeq)
                        mapLink.ForCreateSeq--;
                }
                else if (link.EventType == EntityEvents.FORUPDATE)
                {
                    if (link.ForUpdateSeq < mapLink.ForUpdateSeq)
                        mapLink.ForUpdateSeq--;
                }
                else if (link.EventType == EntityEvents.FORDELETE)
                {
                    if (link.ForDeleteSeq < mapLink.ForDeleteSeq)
                        mapLink.ForDeleteSeq--;
                }

            }
            if (link.EventType == EntityEvents.FORCREATE)
            {
                // Count is read before Add, so for a gap-free 0-based run it is one past the
                // highest remaining position.
                link.ForCreateSeq = list.Count;
                list.Add(link);
                SortByEventSeq(EntityEvents.FORCREATE, list);
            }
            else if (link.EventType == EntityEvents.FORUPDATE)
            {
                link.ForUpdateSeq = list.Count;
                list.Add(link);
                SortByEventSeq(EntityEvents.FORUPDATE, list);
            }
            else if (link.EventType == EntityEvents.FORDELETE)
            {
                link.ForDeleteSeq = list.Count;
                list.Add(link);
                SortByEventSeq(EntityEvents.FORDELETE, list);
            }
        }

        /// <summary>
        /// Swaps link with the link whose position for the same event is one higher, then re-sorts;
        /// for example, a link at 1 and its neighbour at 2 end at 2 and 1. Positions need to be
        /// unique, because FindLinkBySequence takes the last match. For NONE the target stays 0, no
        /// field is matched, and nothing changes.
        /// </summary>
        public static void MoveDown(List<DataSourceMapLink> list, DataSourceMapLink link)
        {

            DataSourceMapLink currentLink = link;
            int linkToBeChangedWith = 0;

            if (link.EventType == EntityEvents.FORCREATE)
            {

                linkToBeChangedWith = currentLink.ForCreateSeq + 1;

            }
            else if (link.EventType == EntityEvents.FORUPDATE)
            {

                linkToBeChangedWith = currentLink.ForUpdateSeq + 1;

            }
            else if (link.EventType == EntityEvents.FORDELETE)
            {

                linkToBeChangedWith = currentLink.ForDeleteSeq + 1;

            }


            // If nothing holds that position (link already last), FindLinkBySequence returns a new
            // unattached instance, and then no position changes.
            DataSourceMapLink dataLink = FindLinkBySequence(list, linkToBeChangedWith, link.EventType);
            // Contains compares references here, and that is what tells the placeholder apart from
            // a real link that happens to sit at position 0.
            if (!list.Contains(dataLink))
                return;

            if (link.EventType == EntityEvents.FORCREATE)
            {
                // Both positions are swapped before the sort, so the sort sees the new order.
                currentLink.ForCreateSeq++;
                dataLink.ForCreateSeq--;
                SortByEventSeq(currentLink.EventType, list);
            }
            else if (link.EventType == EntityEvents.FORUPDATE)
            {

                currentLink.ForUpdateSeq++;
                dataLink.ForUpdateSeq--;
                SortByEventSeq(currentLink.EventType, list);
            }
            else if (link.EventType == EntityEvents.FORDELETE)
            {
                currentLink.ForDeleteSeq++;
                dataLink.ForDeleteSeq--;
                SortByEventSeq(currentLink.EventType, list);
            }

        }

        /// <summary>
        /// Mirror of MoveDown: swaps with the link one position earlier. On the first link the
        /// target is -1, nothing holds it, and no position changes.
        /// </summary>
        public static void MoveUp(List<DataSourceMapLink> list, DataSourceMapLink link)
        {

            DataSourceMapLink currentLink = link;
            int linkToBeChangedWith = 0;


            if (link.EventType == EntityEvents.FORCREATE)
            {

                linkToBeChangedWith = currentLink.ForCreateSeq - 1;

            }


            else if (link.EventType == EntityEvents.FORUPDATE)
            {

                linkToBeChangedWith = currentLink.ForUpdateSeq - 1;

            }


            else if (link.EventType == EntityEvents.FORDELETE)
            {

                linkToBeChangedWith = currentLink.ForDeleteSeq - 1;

            }




            DataSourceMapLink dataLink = FindLinkBySequence(list, linkToBeChangedWith, link.EventType);
            if (!list.Contains(dataLink))
                return;

            if (link.EventType == EntityEvents.FORCREATE)
            {
                // The link and its earlier neighbour trade places; for example, positions 2 and 1
                // become 1 and 2.
                currentLink.ForCreateSeq--;
                dataLink.ForCreateSeq++;
                SortByEventSeq(currentLink.EventType, list);
            }
            else if (link.EventType == EntityEvents.FORUPDATE)
            {
                currentLink.ForUpdateSeq--;
                dataLink.ForUpdateSeq++;
                SortByEventSeq(currentLink.EventType, list);
            }
            else if (link.EventType == EntityEvents.FORDELETE)
            {
                currentLink.ForDeleteSeq--;
                dataLink.ForDeleteSeq++;
                SortByEventSeq(currentLink.EventType, list);

            }

        }



        /// <summary>
        /// Matches each link on the field for the given (moved link's) EventType; NONE never
        /// matches. When more than one matches, the last in list order wins. With no match it returns
        /// a fresh instance with all positions 0, never null.
        /// </summary>
        public static DataSourceMapLink FindLinkBySequence(List<DataSourceMapLink> list, int seq, EntityEvents entityEvent)
        {

            // Placeholder for the no-match case; MoveUp and MoveDown detect it with list.Contains.
            DataSourceMapLink dataLink = new DataSourceMapLink();
            foreach (DataSourceMapLink link in list)
            {
                if (entityEvent == EntityEvents.FORCREATE)
                {
                    if (link.ForCreateSeq == seq)
                    {
                        dataLink = link;
                    }

                }
                else if (entityEvent == EntityEvents.FORUPDATE)
                {
                    if (link.ForUpdateSeq == seq)
                    {
                        dataLink = link;
                    }
                }
                else if (entityEvent == EntityEvents.FORDELETE)
                {
                    if (link.ForDeleteSeq == seq)
                    {
                        dataLink = link;
                    }
                }
            }
            return dataLink;
        }

        public static void GetMapLinksByDataSourceByEvent(CrmEntityDataSource crmDataSource, EntityEvents entityEvent)
        {


        }

        /// <summary>
        /// Writes this link's map, company and all three positions, together with entityEvent, for
        /// the data source's organisation and entity name. Returns true if the statement runs. On
        /// any exception it shows an error box through MessageHelper, in the data source's
        /// LanguageID, and returns false.
        /// </summary>
        public bool Save(CrmEntityDataSource Datasource, EntityEvents entityEvent)
        {
            try
            {

                // Single quotes in each value are doubled so the value stays inside its SQL string
                // literal, and the positions and the event's integer are also sent as quoted
                // strings. A null Map, Company, OrganisationName or EntityName makes Replace
                // throw, which the catch reports as a failed save.
                Datasource.Connection.Execute = "EXECUTE [E1_SC_UpdateSaveCrmEntityMapLink]                   @CRMORGNAME = '" + Datasource.OrganisationName.Replace("'", "''") +
                  "'                  ,@CRMENTCNM = '" + Datasource.EntityName.Replace("'", "''") +
                  "'                  ,@MAPID = '" + Map.Replace("'", "''") +
                  "'                  ,@INTERID = '" + Company.Replace("'", "''") +
                  "'                  ,@FORCRSEQ = '" + Convert.ToInt32(ForCreateSeq).ToString().Replace("'", "''") +
                  "'                  ,@FORDELSEQ = '" + Convert.ToInt32(ForDeleteSeq).ToString().Replace("'", "''") +
                  "'                 ,@FORUPSEQ = '" + Convert.ToInt32(ForUpdateSeq).ToString().Replace("'", "''") +
                  "'                  ,@Event_Type = '" + Convert.ToInt32(entityEvent).ToString().Replace("'", "''") + "'";
                // The statement text is assigned to the connection first, and this call runs it.
                Datasource.Connection.ExecuteNonQuery();

            }
            catch (Exception exc)
            {
                if (_messageHelper == null)
                {
                    _messageHelper = new MessageHelper(Datasource.Connection);
                }
                _messageHelper.Show(Datasource.LanguageID, 117, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }


            return true;

        }
        /// <summary>
        /// Returns true when the query finds at least one row for the organisation, entity, map ID,
        /// company ID and event. Any exception, including one from a null value, also gives false,
        /// the same as no match. Event_Type is compared as an unquoted integer, with FORCREATE
        /// being 0.
        /// </summary>
        public static bool IsMapLinkedOnEvent(CrmEntityDataSource crmDataSource, Map map, EntityEvents entityEvent)
        {

            DataSet ds;
            try
            {
                map.Connection.Execute = @"SELECT CRMORGNAME FROM DYNAMICS.dbo.SC40702 WHERE       CRMORGNAME = '" + crmDataSource.OrganisationName.Replace("'", "''") +
                @"' AND                                                        CRMENTCNM = '" + crmDataSource.EntityName.Replace("'", "''") +
               @"' AND                                                        MAPID = '" + map.MapID.Replace("'", "''") +
               @"' AND                                                        INTERID = '" + map.InterCompanyID.Replace("'", "''") +
               @"' AND                                                        Event_Type = " + Convert.ToInt32(entityEvent).ToString().Replace("'", "''");

                ds = map.Connection.FillDataSet();
                // Only whether the first table has rows matters; the selected column is never
                // read.
                if (ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0)
                {
                    return true;
                }

            }
            catch (Exception exc)
            {

                return false;
            }
            return false;
        }
        public static void GetMapLinksByDataSourceByEvent(GpEntityDataSource gpDataSource, EntityEvents entityEvent)
        {


        }

        /// <summary>
        /// Works like the CrmEntityDataSource overload, but the row is keyed by product ID, series
        /// and entity technical name instead of organisation and entity name.
        /// </summary>
        public bool Save(GpEntityDataSource Datasource, EntityEvents entityEvent)
        {
            try
            {

                // ProductID and Series go into the statement without quotes; the technical name is
                // sent as it is, without the Trim that IsMapLinkedOnEvent applies to it.
                Datasource.Connection.Execute = @"EXECUTE [E1_SC_UpdateSaveGpEntityMapLink]                  @PRODID = " + Datasource.ProductID.ToString().Replace("'", "''") +
                 @"                  ,@SERIES = " + Datasource.Series.ToString().Replace("'", "''") +
                 @"                  ,@TABLTECH = '" + Datasource.EntityTechnicalName.ToString().Replace("'", "''") +
                 @"'                  ,@MAPID = '" + Map.Replace("'", "''") +
                 @"'                  ,@INTERID = '" + Company.Replace("'", "''") +
                 @"'                  ,@FORCRSEQ = '" + Convert.ToInt32(ForCreateSeq).ToString().Replace("'", "''") +
                 @"'                  ,@FORDELSEQ = '" + Convert.ToInt32(ForDeleteSeq).ToString().Replace("'", "''") +
                 @"'                 ,@FORUPSEQ = '" + Convert.ToInt32(ForUpdateSeq).ToString().Replace("'", "''") +
                 @"'                  ,@Event_Type = '" + Convert.ToInt32(entityEvent).ToString().Replace("'", "''") + "'";
                Datasource.Connection.ExecuteNonQuery();

            }
            catch (Exception exc)
            {
                if (_messageHelper == null)
                {
                    _messageHelper = new MessageHelper(Datasource.Connection);
                }
                _messageHelper.Show(Datasource.LanguageID, 117, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }


            return true;

        }
        /// <summary>
        /// Same existence check as the CrmEntityDataSource overload, keyed by product ID, series
        /// and the trimmed entity technical name, plus map, company and event.
        /// </summary>
        public static bool IsMapLinkedOnEvent(GpEntityDataSource gpDataSource, Map map, EntityEvents entityEvent)
        {

            DataSet ds;
            try
            {
                map.Connection.Execute = @"SELECT CRMORGNAME FROM DYNAMICS.dbo.SC30104 WHERE      PRODID = " + gpDataSource.ProductID.ToString().Replace("'", "''") +
                @" AND                                                        SERIES = " + gpDataSource.Series.ToString() +
                @" AND                                                        TABLTECH = '" + gpDataSource.EntityTechnicalName.Trim().Replace("'", "''") +
               @"' AND                                                        MAPID = '" + map.MapID.Replace("'", "''") +
               @"' AND                                                        INTERID = '" + map.InterCompanyID.Replace("'", "''") +
               @"' AND                                                        Event_Type = " + Convert.ToInt32(entityEvent).ToString().Replace("'", "''");

                // As in the other overload, an exception anywhere in building or running the query
                // ends in the catch, which returns false.
                ds = map.Connection.FillDataSet();
                if (ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0)
                {
                    return true;
                }

            }
            catch (Exception exc)
            {

                return false;
            }
            return false;
        }
    }
}
