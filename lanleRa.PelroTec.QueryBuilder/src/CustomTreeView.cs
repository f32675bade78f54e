/*
 * A TreeView kept out of the Toolbox that holds a settable QueryBuilder reference, keeps its
 * selection highlighted when it loses focus and does not allow editing labels in place.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.ComponentModel;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    public class CustomTreeView : TreeView
    {
        private QueryBuilder fQueryBuilder;
        
        public QueryBuilder QueryBuilder
        {
            get { return fQueryBuilder; }
            set { fQueryBuilder = value; }
        }

        public CustomTreeView(QueryBuilder qb)
        {
            fQueryBuilder = qb;
            this.HideSelection = false;
            this.LabelEdit = false;
        }
    }
}
