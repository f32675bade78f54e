/*
 * Callback receiving a Windows Forms control, its ControlOwner and a context menu.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder {
	public delegate void  PopupMenuEventHandler(System.Windows.Forms.Control control, ControlOwner owner, System.Windows.Forms.ContextMenu menu);
}
