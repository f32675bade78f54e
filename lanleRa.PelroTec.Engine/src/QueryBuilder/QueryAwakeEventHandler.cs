/*
 * Callback whose handler can set the by-reference abort flag for the sender.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder {


	public delegate void QueryAwakeEventHandler(object sender, ref bool abort);
}
