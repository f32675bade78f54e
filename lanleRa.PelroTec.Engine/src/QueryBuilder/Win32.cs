/*
 * Holds Win32 message and virtual-key codes and wraps user32 calls for posting window messages and
 * checking handles. PostMessage first calls the user32 export; if loading the DLL or finding the
 * entry point fails, it finds the Windows Forms driver's own PostMessage by reflection and posts
 * through it, giving callers one return convention either way.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	using System;
	using System.Runtime.InteropServices;


	internal static class Win32
	{
		/// <summary>
		/// Values must equal the Win32 codes of the same names, since they travel as raw message
		/// and key numbers.
		/// </summary>
		public const int WM_NCLBUTTONDOWN = 0xa1;
		public const int WM_NCLBUTTONDBLCLK = 0xa3;
		public const int WM_NCRBUTTONDOWN = 0xa4;
		public const int WM_NCRBUTTONUP = 0xa5;
		public const int WM_LBUTTONDOWN = 0x0201;
		public const int WM_LBUTTONUP = 0x0202;
		public const int WM_LBUTTONDBLCLK = 0x0203;
		public const int WM_RBUTTONDOWN = 0x0204;
		public const int WM_RBUTTONUP = 0x0205;
		public const int WM_HSCROLL = 276;
		public const int WM_VSCROLL = 277;
		public const int WM_SIZING = 532;
		public const int WM_KEYDOWN = 0x100;
		public const int WM_KEYUP = 0x101;
		public const int WM_CHAR = 0x102;
		public const int VK_RETURN = 13;
		public const int VK_SPACE = 32;
		public const int VK_UP = 38;
		public const int VK_DOWN = 40;
		public const int VK_DELETE= 46;



		/// <summary>
		/// Private import; callers use the PostMessage wrapper below, which handles a missing
		/// user32.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "PostMessage")]
		private static extern IntPtr PostMessageUser32(IntPtr Handle, int msg, IntPtr wParam, IntPtr  lParam);

		/// <summary>
		/// Where user32 is missing (Mono on Linux), the message goes to the queue of Mono's
		/// Windows Forms driver (XplatUI.PostMessage), which hands it to the control's WndProc.
		/// </summary>
		public static IntPtr PostMessage(IntPtr Handle, int msg, IntPtr wParam, IntPtr  lParam)
		{
			try
			{
				return PostMessageUser32(Handle, msg, wParam, lParam);
			}
			catch (EntryPointNotFoundException) { }
			catch (DllNotFoundException) { }
			// Takes the first static XplatUI method, public or not, named PostMessage with four
			// parameters and an IntPtr first.
			System.Reflection.MethodInfo post = Array.Find(typeof(System.Windows.Forms.Control).Assembly.GetType("System.Windows.Forms.XplatUI")
				.GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic),
				m => m.Name == "PostMessage" && m.GetParameters().Length == 4 && m.GetParameters()[0].ParameterType == typeof(IntPtr));
			// The driver's second parameter is an enum, so the int message becomes that enum type
			// with the same numeric value.
			object sent = post.Invoke(null, new object[] { Handle, Enum.ToObject(post.GetParameters()[1].ParameterType, msg), wParam, lParam });
			// Maps the driver's bool result to user32 style: true gives 1, anything else zero.
			return (sent is bool && (bool)sent) ? new IntPtr(1) : IntPtr.Zero;
		}

		[DllImport("user32.dll")]
		public static extern bool IsWindow(IntPtr  Handle);
	}
}
