/*
 * Datasource backed by a derived table: it keeps the SubQuery taken from the proxy in its FROM AST
 * and keeps that query's Caption equal to the datasource's Alias. After an update outside loading,
 * it rebuilds its field list from the subquery's current result AST. Its context menu offers
 * switching the builder to that subquery, removing, editing and fitting the height.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;

    [ToolboxItem(false)]
    public class DataSourceQuery : DataSource
    {
        private List<string> fColumnAliases;
        private bool fLoading;
        private SubQuery fQuery;

        public SubQuery Query
        {
            get
            {
                return fQuery;
            }
        }

        public DataSourceQuery(DatasourceGroup AOwner, DatasourceGroup AUpdateParent, QueryBuilder queryBuilder)
            : base(AOwner, AUpdateParent, queryBuilder)
        {
            fColumnAliases = new List<string>();
        }

        protected void SwitchToDerivedTableEvent(object Sender, EventArgs e)
        {
            this.QueryBuilder.ActiveSubQuery = Query;
        }

        /// <summary>
        /// Does nothing while this datasource or the builder is being disposed. Outside loading,
        /// the proxy in astFromSource is replaced by the subquery's ResultAST only for the prefix
        /// restore, the fixup and the field-list reload; the finally block puts the saved proxy
        /// back even when one of these throws.
        /// </summary>
        protected override void DoAfterUpdated()
        {
            SQLSubSelectStatement resultAST;
            SubSelectStatementProxy savedSubQuery;
            ArrayList contextList = new ArrayList();
            ArrayList fixupList = new ArrayList();
            if (IsDisposing || this.QueryBuilder.IsDisposing)
            {
                return;
            }

            if (!fLoading)
            {
                resultAST = (SQLSubSelectStatement)Query.ResultAST;
                savedSubQuery = (SubSelectStatementProxy)((SQLFromQuery)astFromSource).SubQuery;
                ((SQLFromQuery)astFromSource).SubQuery = resultAST;
                try
                {
                    astFromSource.RestoreColumnPrefixRecursive(true);
                    GatherPrepareAndFixupContext(contextList, fixupList, false);
                    astFromSource.PrepareAndFixupRecursive(contextList, fixupList);
                    if (DSControl != null)
                    {
                        DSControl.ReloadFieldList(SQLContext, Fields);
                        DSControl.SetOptimalHeight();
                        UpdateChecks();
                    }
                }
                finally
                {
                    ((SQLFromQuery)astFromSource).SubQuery = savedSubQuery;
                }

                // Cached result ASTs are dropped once the field list has been rebuilt from the new
                // subquery result.
                DestroyCachedResultASTs();
            }

            base.DoAfterUpdated();
        }

        public override bool LoadFromAST(SQLFromSource fs)
        {
            bool result;

            // fLoading stays true until after EndUpdate has run, so any DoAfterUpdated reached
            // from EndUpdate skips the rebuild while the load is still finishing.
            fLoading = true;
            BeginUpdate();
            try
            {
                result = base.LoadFromAST(fs);
                // fs must be an SQLFromQuery whose SubQuery is a SubSelectStatementProxy, or the
                // casts throw; Query is taken only after base.LoadFromAST has returned.
                fQuery = ((SubSelectStatementProxy)((SQLFromQuery)fs).SubQuery).fSubQuery;
                Query.Caption = Alias;
            }
            finally
            {
                EndUpdate();
                fLoading = false;
            }

            return result;
        }

        /// <summary>
        /// Rebuilds the builder's shared popup menu on each call with four entries, in order switch
        /// to derived table, remove, edit and auto-fit height, and returns the builder's PopupMenu.
        /// </summary>
        public override System.Windows.Forms.ContextMenu GetPopupMenu()
        {
            this.QueryBuilder.PopupMenuClear();
            this.QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strSwitchToDerivedTable", Helpers.strSwitchToDerivedTable), new EventHandler(SwitchToDerivedTableEvent), false, false, true, null);
            this.QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strRemove", Helpers.strRemove), new EventHandler(RemoveEvent), false, false, true, null);
            this.QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strEdit", Helpers.strEdit), new EventHandler(OnEditPropsEvent), true, false, true, null);
            this.QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strStrAftofitHeight", Helpers.strStrAftofitHeight), new EventHandler(TuneHeightEvent), false, false, true, null);
            this.QueryBuilder.PopupMenuCompleted();
            return this.QueryBuilder.PopupMenu;
        }

        protected override void SetAlias(string Value)
        {
            base.SetAlias(Value);
            Query.Caption = Alias;
        }
    }
}
