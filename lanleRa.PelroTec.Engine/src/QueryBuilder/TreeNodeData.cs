/*
 * Per-node tree state: expanded, focused and unions flags plus the ControlOwner object.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	using System.Windows.Forms;


	internal struct TreeNodeData
	{
		public bool Expanded;
		public bool Focused;
		public bool Unions;
		public ControlOwner Obj;
	}
}
