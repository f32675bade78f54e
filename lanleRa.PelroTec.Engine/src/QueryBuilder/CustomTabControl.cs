/*
 * Adapts a tab control to ICustomTabControl for pages that implement IQueryTabPage, converting
 * between pages and their TabPage controls. Each selection change sets the query builder's active
 * subquery to the query of the newly selected page before the base raises SelectedIndexChanged, so
 * listeners see the active subquery already updated.
 */
using System.Windows.Forms;
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
  [System.ComponentModel.ToolboxItem(false)]
  internal class CustomTabControl : TabControl, ICustomTabControl {
    private QueryBuilder _queryBuilder;

    public QueryBuilder QueryBuilder {
      get { return _queryBuilder; }
      set { _queryBuilder = value; }
    }

    public CustomTabControl(QueryBuilder queryBuilder) {
      _queryBuilder = queryBuilder;
    }

    #region ICustomTabControl Members
    
    Control ICustomTabControl.GetControl() {
      return this;
    }

    IQueryTabPage ICustomTabControl.SelectedTab {
      get {
        return (IQueryTabPage) SelectedTab;
      }
      set {
        SelectedTab = (TabPage) value.GetControl();
      }
    }

    TabAppearance ICustomTabControl.TabsAppearance {
      get {
        return Appearance;
      }
      set {
        Appearance = value;
      }
    }

    protected override void OnSelectedIndexChanged(System.EventArgs e) {
      ((ICustomTabControl)this).OnSelectedTabChanged();
      base.OnSelectedIndexChanged(e);
    }

    void ICustomTabControl.OnSelectedTabChanged() {
      // Skipped when no query builder is set or no tab is selected. Selected pages must be
      // QueryTabPage instances for this cast.
      if (QueryBuilder != null && SelectedTab != null)
        QueryBuilder.ActiveSubQuery = ((QueryTabPage)SelectedTab).Query;
    }

    void ICustomTabControl.AddPage(IQueryTabPage page) {
      TabPages.Add((TabPage) page.GetControl());
    }

    int ICustomTabControl.SelectedIndex {
      get {
        return SelectedIndex;
      }
      set {
        SelectedIndex = value;
      }
    }

    #endregion
  }
}
