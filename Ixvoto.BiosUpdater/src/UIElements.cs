using System;
using System.Drawing;
using System.Windows.Forms;
using static Ixvoto.BiosUpdater.SerialCommunication;

namespace Ixvoto.BiosUpdater  {
	
	/// <summary>
	/// UI settings
	/// </summary>
	internal class UIElements  {
		
		//========================================================================
		//Windows appearance
		//========================================================================
		
		/// <summary>
		/// Port status open color
		/// </summary>
		public static readonly Color PORT_COLOR_OPEN = Color.DarkGreen;
		
		/// <summary>
		/// Port status closed color
		/// </summary>
		public static readonly Color PORT_COLOR_CLOSED = Color.Red;
		
		/// <summary>
		/// Port status unavailable color
		/// </summary>
		public static readonly Color PORT_COLOR_UNAVAILABLE = Color.Red;
		
		/// <summary>
		/// Status message color
		/// </summary>
		public static readonly Color STATUS_MESSAGE_COLOR = Color.DarkGreen;
		
		/// <summary>
		/// Status error message color
		/// </summary>
		public static readonly Color STATUS_ERROR_COLOR = Color.Red;
		
		/// <summary>
		/// Dialog message if bios mask is not available.
		/// </summary>
		public const String NULL_MASK_VERSION = "???.??";
		
		/// <summary>
		/// Used as the caption of every message box shown by ShowInfo, ShowWarning and ShowError.
		/// </summary>
		public const String APPLICATION_NAME = "EWCM 8000/9000 Bios updater";

		//========================================================================
		// Methods
		//========================================================================
		
		// Show dialogs
		public static void ShowInfo(IWin32Window owner, String message) {
			// Modal: this blocks the calling thread until the user closes the box, so call it on
			// the UI thread with a form as owner.
			MessageBox.Show(owner, message, APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		public static void ShowWarning(IWin32Window owner, String message) {
			MessageBox.Show(owner, message, APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		public static void ShowError(IWin32Window owner, String message) {
			MessageBox.Show(owner, message, APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		
	}
	
	/// <summary>
	/// Carries the new port state from the serial layer to the form, which picks the label text and
	/// colour from it.
	/// </summary>
	public class PortChangeStatusEventArgs : EventArgs {
		
		/// <summary>
		/// Readonly and set only in the constructor, so a handler cannot change what other
		/// subscribers see.
		/// </summary>
		public readonly PortStatus Status;
		
		public PortChangeStatusEventArgs(PortStatus status) {
			Status = status;
		}

	}
	
}
