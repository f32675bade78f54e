/*
 * Exposes a Windows Forms splitter through ICustomSplitter, passing the control, its visibility
 * and its left edge straight through, and keeps it out of the tab order.
 */
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
  internal class CustomSplitter : System.Windows.Forms.Splitter, ICustomSplitter {
    public CustomSplitter() {
      TabStop = false;
    }

    #region ICustomSplitter Members
    
    Control ICustomSplitter.GetControl() {
      return this;
    }

    bool ICustomSplitter.Visible {
      get {
        return Visible;
      }
      set {
        Visible = value;
      }
    }

    int ICustomSplitter.Left {
      get {
        return Left;
      }
      set {
        Left = value;
      }
    }

    #endregion

  }
}
