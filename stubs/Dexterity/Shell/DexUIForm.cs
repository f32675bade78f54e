// Stand-in for Microsoft.Dexterity.Shell.UI (Dynamics GP's WinForms look for add-in windows): DexUIForm,
// a plain WinForms Form carrying the button provider the designers use, and DexButtonType. GP draws
// the buttons in its own style; here SetButtonType only flattens toolbar buttons.
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.Dexterity.Shell.UI
{
	public enum DexButtonType
	{
		Standard = 0,
		Toolbar = 1,
		ToolbarWithSeparator = 2,
		Field = 3
	}

	/// <summary>Gives buttons on a DexUIForm their GP button style.</summary>
	public class DexButtonProvider : Component
	{
		public void SetButtonType(Control button, DexButtonType type)
		{
			ButtonBase b = button as ButtonBase;
			if (b != null && type != DexButtonType.Standard) b.FlatStyle = FlatStyle.Flat;
		}
	}

	/// <summary>Base form of add-in windows shown inside GP.</summary>
	public class DexUIForm : Form
	{
		protected DexButtonProvider dexButtonProvider;

		public DexUIForm()
		{
			dexButtonProvider = new DexButtonProvider();
		}
	}
}
