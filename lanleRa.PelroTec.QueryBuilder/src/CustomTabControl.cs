/*
 * Tab control whose tabs each carry a query: on a selection change it sets the owning
 * QueryBuilder's ActiveSubQuery to the selected tab's Query before the base class raises
 * SelectedIndexChanged, so handlers already see the new active subquery.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    internal class CustomTabControl : TabControl
    {
        private QueryBuilder fQueryBuilder;

        public QueryBuilder QueryBuilder
        {
            get
            {
                return fQueryBuilder;
            }

            set
            {
                fQueryBuilder = value;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (QueryBuilder != null)
            {
                if (SelectedTab != null)
                {
                    // Every selected tab is cast to QueryTabSheet; a tab of any other type throws
                    // InvalidCastException here.
                    this.QueryBuilder.ActiveSubQuery = ((QueryTabSheet)SelectedTab).Query;
                }
            }

            base.OnSelectedIndexChanged(e);
        }
    }
}
