/*
 * Holds three settings for table links in the query designer: whether links may be manipulated,
 * whether links are created from table relations, and whether only type-compatible fields may be
 * linked. Each public setter goes through a private Set method that compares before storing and
 * calls NotifyUpdated only on a real change. Assign copies all three values from another
 * LinkOptions inside a BeginUpdate/EndUpdate bracket.
 */
using System.ComponentModel;
using System.Drawing.Design;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
  /// <summary>
  /// LinkOptions represents specific settings for manipulating table links
  /// in the QueryBuilder.
  /// </summary>
  public class LinkOptions : UpdatablePersistent
  {
    /// <summary>
    /// Frees resources.
    /// </summary>
    public override void Dispose()
    {
      base.Dispose();
    }

    /// <summary>
    /// Assigns another persistent object to this object.
    /// </summary>
    /// <param name="source">Source object to assign from.</param>
    public override void Assign(object source)
    {
      // The try/finally keeps BeginUpdate and EndUpdate paired even if a setter throws, and the
      // bracket also covers the case where the source is not a LinkOptions and goes to the base
      // Assign.
      BeginUpdate();
      try
      {
        if (source is LinkOptions)
        {
          // Copying through the properties rather than the fields sends each value through its
          // change check, so only values that differ from the current ones call NotifyUpdated.
          LinkManipulations = ((LinkOptions)source).LinkManipulations;
          CreateLinksFromRelations = ((LinkOptions)source).CreateLinksFromRelations;
          LinkCompatibleTypesOnly = ((LinkOptions)source).LinkCompatibleTypesOnly;
        }
        else
          base.Assign(source);
      }
      finally
      {
        EndUpdate();
      }
    }

    /// <summary>
    /// The field initialisers are the starting values and match the DefaultValue attributes below:
    /// Allow, true and false.
    /// </summary>
    private LinkManipulations _linkManipulations = lanleRa.PelroTec.Engine.QueryBuilder.LinkManipulations.Allow;
    private bool _createLinksFromRelations = true;
    private bool _linkCompatibleTypesOnly = false;

    /// <summary>
    /// Manipulations ability with table links (like change join type).
    /// </summary>
    [DefaultValue(LinkManipulations.Allow)]
    public LinkManipulations LinkManipulations
    {
      get { return _linkManipulations; }
      set { SetLinkManipulations(value); }
    }

    /// <summary>
    /// Create table links automatically from table relations (foreign keys).
    /// </summary>
    [DefaultValue(true)]
    public bool CreateLinksFromRelations
    {
      get { return _createLinksFromRelations; }
      set { SetCreateLinksFromRelations(value); }
    }

    /// <summary>
    /// Allow create links only between fields with compatible types.
    /// </summary>
    [DefaultValue(false)]
    public bool LinkCompatibleTypesOnly
    {
      get { return _linkCompatibleTypesOnly; }
      set { SetLinkCompatibleTypesOnly(value); }
    }

    public LinkOptions(UpdatablePersistent parent):
      base(parent)
    {
    }

    private void SetLinkManipulations(LinkManipulations linkManipulations)
    {
      // Comparing first means that setting the current value again, for example Allow over Allow,
      // stores nothing and sends no notification.
      if (_linkManipulations != linkManipulations)
      {
        _linkManipulations = linkManipulations;
        NotifyUpdated();
      }
    }

    private void SetCreateLinksFromRelations(bool createLinksFromRelations)
    {
      if (_createLinksFromRelations != createLinksFromRelations)
      {
        _createLinksFromRelations = createLinksFromRelations;
        NotifyUpdated();
      }
    }

    private void SetLinkCompatibleTypesOnly(bool linkCompatibleTypesOnly)
    {
      if (_linkCompatibleTypesOnly != linkCompatibleTypesOnly)
      {
        _linkCompatibleTypesOnly = linkCompatibleTypesOnly;
        NotifyUpdated();
      }
    }
  }
}
