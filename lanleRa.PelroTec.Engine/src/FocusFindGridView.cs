/*
 * Written for the build: the grid view of the lookup window and the process error lists, which
 * after binding puts the cursor into the view's find panel (FocusFindEdit).
 */
using DevExpress.XtraGrid.Views.Grid;

namespace lanleRa.PelroTec.Engine
{
    public class FocusFindGridView : GridView
    {
        /// <summary>
        /// Shows the find panel and gives its editor the focus.
        /// </summary>
        public void FocusFindEdit()
        {
            ShowFindPanel();
        }
    }
}
