using System;
using System.Windows.Forms;

namespace Ixvoto.BiosUpdater {

	/// <summary>
	/// Application entry point
	/// </summary>
	static class Program {

		[STAThread]
		static void Main() {
			Application.Run(new MainForm());
		}

	}

}
