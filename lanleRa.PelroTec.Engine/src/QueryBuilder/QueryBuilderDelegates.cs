/*
 * Event delegates the QueryBuilder control raises, with the parameters of its On... methods.
 */
using System.Drawing;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Each delegate here that ends in ref bool abort passes that flag by reference, so a handler
    /// can set it and the raising code reads it back after the call. With several handlers
    /// attached, each one sees the value the previous handler left.
    /// </summary>
    public delegate void LinkCreatingEventhandler(QueryBuilder sender, UnionSubQuery unionSubQuery, DataSource fromDatasource, MetadataField fromField, DataSource toDatasource, MetadataField toField, MetadataRelation correspondingMetadataRelation, ref bool abort);
    public delegate void LinkDeletingEventHandler(QueryBuilder sender, UnionSubQuery unionSubQuery, Link link, ref bool abort);
    public delegate void LinkCreatedEventhandler(QueryBuilder sender, Link link);
    /// <summary>
    /// Besides abort, newValue is passed by reference, so a handler can replace the value about to
    /// be stored; oldValue is passed by value, and column and row locate the edited cell.
    /// </summary>
    public delegate void GridCellValueChangingEventHandler(QueryBuilder sender, UnionSubQuery unionSubQuery, CriteriaList criteriaList, CriteriaItem criteriaItem, int column, int row, object oldValue, ref object newValue, ref bool abort);
    /// <summary>
    /// The changed counterpart has no ref parameters, so its handlers can only observe the old and
    /// new values.
    /// </summary>
    public delegate void GridCellValueChangedEventHandler(QueryBuilder sender, UnionSubQuery unionSubQuery, CriteriaList criteriaList, CriteriaItem criteriaItem, int column, int row, object oldValue, object newValue);
    /// <summary>
    /// Unlike most delegates here it gets no sender; handled is by reference, so a handler that
    /// draws the item itself can report that back.
    /// </summary>
    public delegate void FieldListDrawItemEventHandler(Graphics g, Rectangle rect, DrawItemState state, MetadataField field, ref bool handled);
    /// <summary>
    /// Also without a sender: only the sub-query and the data source about to be deleted, plus the
    /// abort flag.
    /// </summary>
    public delegate void DiagramObjectDeletingEventHandler(UnionSubQuery query, DataSource datasource, ref bool abort);
    public delegate void DatasourceFieldRemovingEventHandler(QueryBuilder sender, UnionSubQuery unionSubQuery, DataSource datasource, MetadataField field, ref bool abort);
    public delegate void DatasourceFieldRemovedEventHandler(QueryBuilder sender, UnionSubQuery unionSubQuery, DataSource datasource, MetadataField field);
    public delegate void DatasourceFieldAddingEventHandler(QueryBuilder sender, UnionSubQuery unionSubQuery, DataSource datasource, MetadataField field, ref bool abort);
    public delegate void DatasourceFieldAddedEventHandler(QueryBuilder sender, UnionSubQuery unionSubQuery, DataSource datasource, MetadataField field, CriteriaItem criteriaItem);
    public delegate void CustomizeDatasourceFieldListEventHandler(QueryBuilder sender, DataSource datasource, MetadataFieldList fieldList);
    /// <summary>
    /// caption is by reference, so a handler can rewrite the text shown for the data source.
    /// </summary>
    public delegate void CustomizeDatasourceCaptionEventHandler(QueryBuilder sender, UnionSubQuery unionSubQuery, DataSource datasource, ref string caption);
    public delegate void CriteriaListControlInitializationEventHandler(QueryBuilder sender, Control control);
    public delegate void BeforePropertiesDialogEventHandler(QueryBuilder sender, ControlOwner controlOwner, ref bool abort);
    public delegate void BeforeDatasourceFieldDragEventHandler(QueryBuilder sender, UnionSubQuery unionSubQuery, DataSource datasource, MetadataField field, ref bool abort);
    public delegate void AfterPropertiesDialogEventHandler(QueryBuilder sender, ControlOwner controlOwner);
}
