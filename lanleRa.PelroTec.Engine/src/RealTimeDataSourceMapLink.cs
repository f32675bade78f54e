using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
  /// <summary>
  /// This is an abstract class that represents the links between a
  /// RealTimeDataSource instance and MAP objects that contain actions
  /// that are to be invoked when a particular event occures.
  /// </summary>
  [XmlInclude(typeof(MsCrmRealTimeDataSourceMapLink)),
XmlInclude(typeof(ExtenderRealTimeDataSourceMapLink)),
XmlInclude(typeof(MsGpRealTimeDataSourceMapLink))]
  [Serializable]
  public abstract class RealTimeDataSourceMapLink
  {
    /// <summary>
    /// Each link keeps one sequence number per event. The reorder methods use only the field that
    /// matches the moved link's EventType, and treat the list as one event's links numbered 0 to
    /// n-1 without gaps or repeats.
    /// </summary>
    private string _map;
    private string _company;
    private int _forUpdateSeq;
    private int _forCreateSeq;
    private int _forDeleteSeq;
    private string _companyName;
    /// <summary>
    /// Selects which of the three sequence fields the reorder and search methods read.
    /// </summary>
    private RealTimeDataSource.EntityEvents _eventType;

    /// <summary>
    /// The handle save
    /// </summary>
    /// <param name="Datasource"></param>
    /// <param name="entityEvent"></param>
    public abstract void HandleSave(RealTimeDataSource Datasource, RealTimeDataSource.EntityEvents entityEvent);

    /// <summary>
    /// Gets or sets the activity map ID.
    /// </summary>
    /// <value>The activity map ID.</value>
    public string Map
    {
      get { return _map; }
      set { _map = value; }
    }

    /// <summary>
    /// Gets or sets the company ID.
    /// </summary>
    /// <value>The company ID.</value>
    public string Company
    {
      get { return _company; }
      set { _company = value; }
    }

    public string CompanyName
    {
      get
      {
        return this._companyName;
      }
      set
      {
        this._companyName = value;
      }
    }
    
    /// <summary>
    /// Gets the selected values for for update seq.
    /// </summary>
    /// <value>The new values for for update seq.</value>
    public int ForUpdateSeq
    {
      get { return _forUpdateSeq; }
      set { _forUpdateSeq = value; }
    }

    /// <summary>
    /// Gets the selected values for for create seq.
    /// </summary>
    /// <value>The new value for for create seq.</value>
    public int ForCreateSeq
    {
      get { return _forCreateSeq; }
      set { _forCreateSeq = value; }
    }

    /// <summary>
    /// Gets the selected values for for delete seq.
    /// </summary>
    /// <value>The new value for for delete seq.</value>
    public int ForDeleteSeq
    {
      get { return _forDeleteSeq; }
      set { _forDeleteSeq = value; }
    }

    /// <summary>
    /// Default constructor
    /// </summary>
    public RealTimeDataSourceMapLink(string companyID, string companyName, string mapID, RealTimeDataSource.EntityEvents eventType)
    {
      _company = companyID;
      _map = mapID;
      _companyName = companyName;
      _eventType = eventType;
      // A new link starts at position 0 for every event; callers must give it its real position
      // before reordering.
      _forCreateSeq = 0;
      _forDeleteSeq = 0;
      _forUpdateSeq = 0;
    }

    /// <summary>
    /// Parameterless Constructor
    /// </summary>
    public RealTimeDataSourceMapLink()
    {
      // XmlSerializer needs a public parameterless constructor. Links built this way keep the
      // enum's zero value as EventType until it is set.
      _forCreateSeq = 0;
      _forDeleteSeq = 0;
      _forUpdateSeq = 0;
    }

    public RealTimeDataSource.EntityEvents EventType
    {
      get { return _eventType; }
      set { _eventType = value; }
    }

    /// <summary>
    /// Function call out of the UI to decide what to invoke based on the given
    /// Enum MoveAction action
    /// </summary>
    /// <param name="list">list</param>
    /// <param name="link">link</param>
    /// <param name="action">action</param>
    public static void Move(List<RealTimeDataSourceMapLink> list, RealTimeDataSourceMapLink link, MoveAction action)
    {
      // Any other action value leaves the list unchanged.
      switch (action)
      {
        case MoveAction.Bottom:
          MoveToBottom(list, link);
          break;
        case MoveAction.Down:
          MoveDown(list, link);
          break;
        case MoveAction.Top:
          MoveToTop(list, link);
          break;
        case MoveAction.Up:
          MoveUp(list, link);
          break;
      }
    }

    /// <summary>
    /// Function call to move a list item to the top of the list
    /// </summary>
    /// <param name="list">list</param>
    /// <param name="link">link</param>
    public static void MoveToTop(List<RealTimeDataSourceMapLink> list, RealTimeDataSourceMapLink link)
    {
      //remove item, and shift the items that were above it down by one
      //then re-insert item with the first sequence number
      //and call SortByEventSeq to re-arrange list in proper items
      list.Remove(link);
      // After removal, every item numbered below the moved link's old position moves back one,
      // which frees position 0 and closes the old gap. Example: 0,1,2,3, moving 2 to the top makes
      // the others 1,2,3 and the moved link 0.
      foreach (RealTimeDataSourceMapLink link2 in list)
      {
        // The branch tests the moved link's EventType, not link2's, so every item's field for that
        // one event is compared.
        if (link.EventType == RealTimeDataSource.EntityEvents.ForCreate)
        {
          if (link.ForCreateSeq > link2.ForCreateSeq)
          {
            link2.ForCreateSeq += 1;
          }
        }
        else if (link.EventType == RealTimeDataSource.EntityEvents.ForUpdate)
        {
          if (link.ForUpdateSeq > link2.ForUpdateSeq)
          {
            link2.ForUpdateSeq += 1;
          }
        }
        else if (link.EventType == RealTimeDataSource.EntityEvents.ForDelete)
        {
          if (link.ForDeleteSeq > link2.ForDeleteSeq)
          {
            link2.ForDeleteSeq += 1;
          }
        }
      }
      // The link is appended and the list is then sorted, so the list order follows the new
      // numbers. It ends up first because it is the only 0.
      if (link.EventType == RealTimeDataSource.EntityEvents.ForCreate)
      {
        link.ForCreateSeq = 0;
        list.Add(link);
        SortByEventSeq(RealTimeDataSource.EntityEvents.ForCreate, list);
      }
      else if (link.EventType == RealTimeDataSource.EntityEvents.ForUpdate)
      {
        link.ForUpdateSeq = 0;
        list.Add(link);
        SortByEventSeq(RealTimeDataSource.EntityEvents.ForUpdate, list);
      }
      else if (link.EventType == RealTimeDataSource.EntityEvents.ForDelete)
      {
        link.ForDeleteSeq = 0;
        list.Add(link);
        SortByEventSeq(RealTimeDataSource.EntityEvents.ForDelete, list);
      }
    }

    /// <summary>
    /// Function to delete map link and re-order remaining links
    /// </summary>
    /// <param name="list">list</param>
    /// <param name="link">link</param>
    public static void DeleteAndReOrder(List<RealTimeDataSourceMapLink> list, RealTimeDataSourceMapLink link)
    {
      //delete link
      list.Remove(link);

      //re-order list items in 1, 2, 3, 4, 5 order
      int deletedSeqVal = 0;
      // The removed object still holds its old values, so its position can be read after it leaves
      // the list.
      if (link.EventType == RealTimeDataSource.EntityEvents.ForCreate)
      {
        deletedSeqVal = link.ForCreateSeq;
      }
      else if (link.EventType == RealTimeDataSource.EntityEvents.ForUpdate)
      {
        deletedSeqVal = link.ForUpdateSeq;
      }
      else if (link.EventType == RealTimeDataSource.EntityEvents.ForDelete)
      {
        deletedSeqVal = link.ForDeleteSeq;
      }
      // Items after the gap move forward by one. Example: 0,1,2,3 with 1 deleted becomes 0,1,2. If
      // EventType matches none of the three events, nothing is renumbered.
      foreach (RealTimeDataSourceMapLink l in list)
      {
        if (link.EventType == RealTimeDataSource.EntityEvents.ForCreate)
        {
          if (deletedSeqVal < l.ForCreateSeq)
          {
            l.ForCreateSeq = l.ForCreateSeq - 1;
          }
        }
        else if (link.EventType == RealTimeDataSource.EntityEvents.ForUpdate)
        {
          if (deletedSeqVal < l.ForUpdateSeq)
          {
            l.ForUpdateSeq = l.ForUpdateSeq - 1;
          }
        }
        else if (link.EventType == RealTimeDataSource.EntityEvents.ForDelete)
        {
          if (deletedSeqVal < l.ForDeleteSeq)
          {
            l.ForDeleteSeq = l.ForDeleteSeq - 1;
          }
        }
      }

      //sort the list
      SortByEventSeq(link.EventType, list);
    }

    /// <summary>
    /// Function to compare two objects by their seq for create nums
    /// </summary>
    /// <param name="link1">link1</param>
    /// <param name="link2">link2</param>
    /// <returns>int</returns>
    private static int CompareByForCreateSeq(RealTimeDataSourceMapLink link1, RealTimeDataSourceMapLink link2)
    {
      // Ascending order, so the lowest sequence number runs first.
      return link1.ForCreateSeq.CompareTo(link2.ForCreateSeq);
    }

    /// <summary>
    /// Function to compare two objects by their seq for update nums
    /// </summary>
    /// <param name="link1">link1</param>
    /// <param name="link2">link2</param>
    /// <returns>int</returns>
    private static int CompareByForUpdateSeq(RealTimeDataSourceMapLink link1, RealTimeDataSourceMapLink link2)
    {
      return link1.ForUpdateSeq.CompareTo(link2.ForUpdateSeq);
    }

    /// <summary>
    /// Function to compare two objects by their seq for delete nums
    /// </summary>
    /// <param name="link1">link1</param>
    /// <param name="link2">link2</param>
    /// <returns>int</returns>
    private static int CompareByForDeleteSeq(RealTimeDataSourceMapLink link1, RealTimeDataSourceMapLink link2)
    {
      return link1.ForDeleteSeq.CompareTo(link2.ForDeleteSeq);
    }

    /// <summary>
    /// Sort by entity event sequence numbers
    /// </summary>
    /// <param name="entityEvent">entityEvent</param>
    /// <param name="list">list</param>
    public static void SortByEventSeq(RealTimeDataSource.EntityEvents entityEvent, List<RealTimeDataSourceMapLink> list)
    {
      // List.Sort is not stable, so links with equal numbers may come out in any order. An event
      // type other than these three leaves the list unsorted.
      if (entityEvent == RealTimeDataSource.EntityEvents.ForCreate)
      {
        Comparison<RealTimeDataSourceMapLink> c = CompareByForCreateSeq;
        list.Sort(c);
      }
      else if (entityEvent == RealTimeDataSource.EntityEvents.ForDelete)
      {
        Comparison<RealTimeDataSourceMapLink> c = CompareByForDeleteSeq;
        list.Sort(c);
      }
      else if (entityEvent == RealTimeDataSource.EntityEvents.ForUpdate)
      {
        Comparison<RealTimeDataSourceMapLink> c = CompareByForUpdateSeq;
        list.Sort(c);
      }
    }

    /// <summary>
    /// Function to move an object to the bottom of a list of links
    /// </summary>
    /// <param name="list">list</param>
    /// <param name="link">link</param>
    public static void MoveToBottom(List<RealTimeDataSourceMapLink> list, RealTimeDataSourceMapLink link)
    {
      //remove item
      //reorder all items to fill in blank sequence nums, e.g. 1, 2, 3, 4, 5, now becomes
      // 1, 2, 3, 4
      //then insert item and call SortByEventSeq
      list.Remove(link);
      // Items after the removed position move forward by one, leaving 0 to n-2 for the remaining
      // n-1 items.
      foreach (RealTimeDataSourceMapLink link2 in list)
      {
        if (link.EventType == RealTimeDataSource.EntityEvents.ForCreate)
        {
          if (link.ForCreateSeq < link2.ForCreateSeq)
          {
            link2.ForCreateSeq = link2.ForCreateSeq - 1;
          }
        }
        else if (link.EventType == RealTimeDataSource.EntityEvents.ForUpdate)
        {
          if (link.ForUpdateSeq < link2.ForUpdateSeq)
          {
            link2.ForUpdateSeq = link2.ForUpdateSeq - 1;
          }
        }
        else if (link.EventType == RealTimeDataSource.EntityEvents.ForDelete)
        {
          if (link.ForDeleteSeq < link2.ForDeleteSeq)
          {
            link2.ForDeleteSeq = link2.ForDeleteSeq - 1;
          }
        }
      }
      //reinsert item at bottom of list
      if (link.EventType == RealTimeDataSource.EntityEvents.ForCreate)
      {
        // After removal, list.Count is n-1, which is exactly the last 0-based position. Example:
        // 0,1,2,3, moving 1 to the bottom gives 0,1,2 to the others and 3 to it.
        link.ForCreateSeq = list.Count;
        list.Add(link);
        SortByEventSeq(RealTimeDataSource.EntityEvents.ForCreate, list);
      }
      else if (link.EventType == RealTimeDataSource.EntityEvents.ForUpdate)
      {
        link.ForUpdateSeq = list.Count;
        list.Add(link);
        SortByEventSeq(RealTimeDataSource.EntityEvents.ForUpdate, list);
      }
      else if (link.EventType == RealTimeDataSource.EntityEvents.ForDelete)
      {
        link.ForDeleteSeq = list.Count;
        list.Add(link);
        SortByEventSeq(RealTimeDataSource.EntityEvents.ForDelete, list);
      }
    }

    /// <summary>
    /// Function to move an object down (increment sequence by 1)
    /// </summary>
    /// <param name="list">list</param>
    /// <param name="link">link</param>
    public static void MoveDown(List<RealTimeDataSourceMapLink> list, RealTimeDataSourceMapLink link)
    {
      //find the item in the list below this item
      //switch sequence numbers
      //call SortByEventSeq
      RealTimeDataSourceMapLink thisLink = link;
      // Move down swaps numbers with the link one position higher: this link gains one and that
      // link loses one.
      int seq = 0;
      if (link.EventType == RealTimeDataSource.EntityEvents.ForCreate)
      {
        seq = thisLink.ForCreateSeq + 1;
      }
      else if (link.EventType == RealTimeDataSource.EntityEvents.ForUpdate)
      {
        seq = thisLink.ForUpdateSeq + 1;
      }
      else if (link.EventType == RealTimeDataSource.EntityEvents.ForDelete)
      {
        seq = thisLink.ForDeleteSeq + 1;
      }
      // The link must have a successor. At the bottom, FindLinkBySequence returns null and the
      // decrement below throws NullReferenceException.
      RealTimeDataSourceMapLink upLink = FindLinkBySequence(list, seq);
      if (link.EventType == RealTimeDataSource.EntityEvents.ForCreate)
      {
        thisLink.ForCreateSeq = thisLink.ForCreateSeq + 1;
        upLink.ForCreateSeq = upLink.ForCreateSeq - 1;
        // Sorting after the swap puts the two links in their new list positions.
        SortByEventSeq(thisLink.EventType, list);
      }
      else if (link.EventType == RealTimeDataSource.EntityEvents.ForUpdate)
      {
        thisLink.ForUpdateSeq = thisLink.ForUpdateSeq + 1;
        upLink.ForUpdateSeq = upLink.ForUpdateSeq - 1;
        SortByEventSeq(thisLink.EventType, list);
      }
      else if (link.EventType == RealTimeDataSource.EntityEvents.ForDelete)
      {
        thisLink.ForDeleteSeq = thisLink.ForDeleteSeq + 1;
        upLink.ForDeleteSeq = upLink.ForDeleteSeq - 1;
        SortByEventSeq(thisLink.EventType, list);
      }
    }

    /// <summary>
    /// Function to move an object up (decrement sequence by 1)
    /// </summary>
    /// <param name="list">list</param>
    /// <param name="link">link</param>
    public static void MoveUp(List<RealTimeDataSourceMapLink> list, RealTimeDataSourceMapLink link)
    {
      //find the item in the list above this item
      // switch sequence numbers
      //call SortByEventSeq
      RealTimeDataSourceMapLink thisLink = link;
      // Move up swaps numbers with the link one position lower: this link loses one and that link
      // gains one.
      int seq = 0;
      if (link.EventType == RealTimeDataSource.EntityEvents.ForCreate)
      {
        seq = thisLink.ForCreateSeq - 1;
      }
      else if (link.EventType == RealTimeDataSource.EntityEvents.ForUpdate)
      {
        seq = thisLink.ForUpdateSeq - 1;
      }
      else if (link.EventType == RealTimeDataSource.EntityEvents.ForDelete)
      {
        seq = thisLink.ForDeleteSeq - 1;
      }
      // The link must not be at position 0. There, seq is -1, no match is found, and the increment
      // below throws NullReferenceException.
      RealTimeDataSourceMapLink upLink = FindLinkBySequence(list, seq);
      if (link.EventType == RealTimeDataSource.EntityEvents.ForCreate)
      {
        thisLink.ForCreateSeq = thisLink.ForCreateSeq - 1;
        upLink.ForCreateSeq = upLink.ForCreateSeq + 1;
        SortByEventSeq(thisLink.EventType, list);
      }
      else if (link.EventType == RealTimeDataSource.EntityEvents.ForUpdate)
      {
        thisLink.ForUpdateSeq = thisLink.ForUpdateSeq - 1;
        upLink.ForUpdateSeq = upLink.ForUpdateSeq + 1;
        SortByEventSeq(thisLink.EventType, list);
      }
      else if (link.EventType == RealTimeDataSource.EntityEvents.ForDelete)
      {
        thisLink.ForDeleteSeq = thisLink.ForDeleteSeq - 1;
        upLink.ForDeleteSeq = upLink.ForDeleteSeq + 1;
        SortByEventSeq(thisLink.EventType, list);
      }
    }

    /// <summary>
    /// Loop over all items in list and find the one with the corresponding sequence number in the object,
    /// depending on the event type
    /// </summary>
    /// <param name="list">list</param>
    /// <param name="seq">seq</param>
    /// <returns>RealTimeDataSourceMapLink</returns>
    public static RealTimeDataSourceMapLink FindLinkBySequence(List<RealTimeDataSourceMapLink> list, int seq)
    {
      // Each item is checked against the field for its own EventType. The first match in list
      // order is returned.
      foreach (RealTimeDataSourceMapLink link in list)
      {
        if (link.EventType == RealTimeDataSource.EntityEvents.ForCreate)
        {
          if (link.ForCreateSeq == seq)
          {
            return link;
          }
        }
        else if (link.EventType == RealTimeDataSource.EntityEvents.ForUpdate)
        {
          if (link.ForUpdateSeq == seq)
          {
            return link;
          }
        }
        else if (link.EventType == RealTimeDataSource.EntityEvents.ForDelete)
        {
          if (link.ForDeleteSeq == seq)
          {
            return link;
          }
        }
      }
      // No link holds this position, for example one past the last or -1.
      return null;
    }
    /// <summary>
    /// Function gets the list of MAPs that are linked to the document datasource
    /// </summary>
    /// <param name="dataSource">dataSource</param>
    public static void GetMapLinksByDataSource(RealTimeDataSource dataSource)
    {
      // Reloads all three event lists; each call replaces the list already stored for its event.
      GetMapLinksByDataSourceByEvent(dataSource, RealTimeDataSource.EntityEvents.ForCreate);
      GetMapLinksByDataSourceByEvent(dataSource, RealTimeDataSource.EntityEvents.ForUpdate);
      GetMapLinksByDataSourceByEvent(dataSource, RealTimeDataSource.EntityEvents.ForDelete);
    }

    /// <summary>
    /// Function called by GetMapLinksByDataSource to load the links by the given event
    /// </summary>
    /// <param name="realTimeDataSource">realTimeDataSource</param>
    /// <param name="entityEvent">entityEvent</param>
    public static void GetMapLinksByDataSourceByEvent(RealTimeDataSource realTimeDataSource, RealTimeDataSource.EntityEvents entityEvent)
    {
      //build and store list of maps, and then set the type-specific variable
      List<RealTimeDataSourceMapLink> list = realTimeDataSource.HandleBuildMapLinkList(entityEvent);
      // The built list is stored and then sorted in place, so the stored list itself ends up
      // ordered.
      if (entityEvent == RealTimeDataSource.EntityEvents.ForCreate)
      {
        realTimeDataSource.LinkedMapsForCreate = null;
        realTimeDataSource.LinkedMapsForCreate = list;
        SortByEventSeq(entityEvent, realTimeDataSource.LinkedMapsForCreate);
      }
      else if (entityEvent == RealTimeDataSource.EntityEvents.ForDelete)
      {
        realTimeDataSource.LinkedMapsForDelete = null;
        realTimeDataSource.LinkedMapsForDelete = list;
        SortByEventSeq(entityEvent, realTimeDataSource.LinkedMapsForDelete);
      }
      else if (entityEvent == RealTimeDataSource.EntityEvents.ForUpdate)
      {
        realTimeDataSource.LinkedMapsForUpdate = null;
        realTimeDataSource.LinkedMapsForUpdate = list;
        SortByEventSeq(entityEvent, realTimeDataSource.LinkedMapsForUpdate);
      }
    }

    /// <summary>
    /// Function call to save the new sequence values to the DB
    /// </summary>
    /// <param name="Datasource">Datasource</param>
    /// <param name="entityEvent">entityEvent</param>
    /// <returns>bool</returns>
    public bool Save(RealTimeDataSource Datasource, RealTimeDataSource.EntityEvents entityEvent)
    {
      // Failures are reported and logged here and not rethrown, so callers must check the return
      // value to know whether the row was written.
      try
      {
        this.HandleSave(Datasource, entityEvent);
      }
      catch (Exception e)
      {
        // Message 166 is shown in the data source's language before the exception text is logged.
        Datasource.MessageHelper.Show(Datasource.LanguageID, 166,
                                      MessageBoxButtons.OK, MessageBoxIcon.Error);
        Datasource.EventLogHelper.Entry(e.Message,
                                        System.Diagnostics.EventLogEntryType.Error);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Function to check if a map is linked to the given event
    /// </summary>
    /// <param name="realTimeDataSource">realTimeDataSource</param>
    /// <param name="map">map</param>
    /// <param name="entityEvent">entityEvent</param>
    /// <returns>bool</returns>
    public static bool IsMapLinkedOnEvent(RealTimeDataSource realTimeDataSource, Map map, RealTimeDataSource.EntityEvents entityEvent)
    {
      // Any exception during the search is logged and passed on to the caller.
      try
      {
        return realTimeDataSource.HandleMapOnEventDeepSearch(map, entityEvent);
      }
      catch (Exception e)
      {
        realTimeDataSource.EventLogHelper.Entry(e.Message,
                                                System.Diagnostics.EventLogEntryType.Error);
        throw;
      }
    }

    /// <summary>
    /// Move enumerator
    /// </summary>
    public enum MoveAction
    {
      /// <summary>
      /// Values run from 0 to 3 in the order Move switches on.
      /// </summary>
      Up = 0,
      Down,
      Top,
      Bottom
    }
  }
}
