/*
 * Provides a horizontal split container for a subquery's top and bottom panels, with the bottom
 * panel keeping its size when the container resizes. Splitter positions are exchanged as the
 * bottom panel's height measured from the bottom edge. Mouse-up and splitter-moved events are
 * raised again through the Forwarded events.
 */
using System;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
  internal sealed class CustomSplitContainer : SplitContainer, ICustomSplitContainer {
    public event EventHandler ForwardedMouseUp;
    public event EventHandler ForwardedSplitterMoved;

    public CustomSplitContainer() {
      TabStop = false;
      Dock = DockStyle.Fill;
      AutoSize = false;
      Size = new System.Drawing.Size(1000, 1000);
      SplitterWidth = 4;
      Orientation = Orientation.Horizontal;
      FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      Panel1.Padding = new Padding(2, 2, 2, 0);
      Panel2.Padding = new Padding(2, 0, 2, 2);
      Panel1MinSize = 10;
      Panel2MinSize = 10;
      MouseUp += fSplitter_MouseUp;
      SplitterMoved += fSplitter_SplitterMoved;
    }

    protected override void Dispose(bool disposing) {
      base.Dispose(disposing);
    }

    public Control GetControl() {
      return this;
    }

    public void AddBottomPanelControl(Control c) {
      Panel2.Controls.Add(c);
    }

    public void AddTopPanelControl(Control c) {
      Panel1.Controls.Add(c);
    }

    public int GetSplitterPosition() {
      // Example: Height 600 and SplitterDistance 450 give 150; SetSplitterPosition(150) restores
      // 450.
      return Height - SplitterDistance;
    }

    public void SetSplitterPosition(int position) {
      SplitterDistance = Height - position;
    }

    public void SetBottomPanelVisible(bool visible) {
      Panel2Collapsed = !visible;
    }

    private void fSplitter_SplitterMoved(object sender, SplitterEventArgs e) {
      if (ForwardedSplitterMoved != null)
        ForwardedSplitterMoved(sender, e);
    }

    private void fSplitter_MouseUp(object sender, MouseEventArgs e) {
      if (ForwardedMouseUp != null)
        ForwardedMouseUp(sender, e);
    }

    protected override void WndProc(ref Message msg) {
      const int WM_LBUTTONDOWN = 0x0201;
      if (msg.Msg == WM_LBUTTONDOWN) {
        // The container must sit directly in a UnionSubQueryPanel for this cast.
        UnionSubQueryPanel parent = (UnionSubQueryPanel)Parent;
        if (parent.QueryBuilder.CanFocus)
          parent.QueryBuilder.Focus();
        // Left presses first focus the query builder. While SQL is loading or changing, they are
        // consumed before the base sees them, and SQLChanging is cleared.
        if (parent.QueryBuilder.IsSQLLoading() || parent.QueryBuilder.SQLChanging) {
          parent.QueryBuilder.SQLChanging = false;
          return;
        }
      }

      base.WndProc(ref msg);
    }

    #region ICustomSplitContainer Members

    void ICustomSplitContainer.SuspendLayout() {
      SuspendLayout();
    }

    void ICustomSplitContainer.ResumeLayout() {
      ResumeLayout();
    }

    #endregion
  }
}
