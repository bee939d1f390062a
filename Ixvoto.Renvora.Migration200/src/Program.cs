using System;
using System.Windows.Forms;

namespace Ixvoto.Renvora.Migration200
{
	/// <summary>
	/// Application entry point
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new MainUI());
		}
	}
}
