// Stand-in for Microsoft.Dexterity.Shell as the GP 2010 add-in (GpAddin2010) names it: DexUIForm, a plain
// WinForms Form with the button and label providers and the window settings its designers use, and
// DexButtonType. GP draws the controls in its own style; here toolbar buttons are flattened and label
// links and window settings are remembered.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.Dexterity.Shell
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

	/// <summary>Links prompts (labels) to the field they describe.</summary>
	public class DexLabelProvider : Component
	{
		private readonly Dictionary<Control, string> links = new Dictionary<Control, string>();

		public void SetLinkField(Control label, string fieldName) { links[label] = fieldName; }
		public string GetLinkField(Control label) { string f; return links.TryGetValue(label, out f) ? f : null; }
	}

	/// <summary>Base form of add-in windows shown inside GP.</summary>
	public class DexUIForm : Form
	{
		protected DexButtonProvider dexButtonProvider = new DexButtonProvider();
		protected DexLabelProvider dexLabelProvider = new DexLabelProvider();

		/// <summary>GP's toolbar and status areas and its resize handles; GP draws them, the stand-in keeps the settings.</summary>
		public bool ControlArea { get; set; }
		public bool StatusArea { get; set; }
		public bool HResizeable { get; set; }
		public bool VResizeable { get; set; }
	}
}
