/*
 * Runs frmMosaferin as the main window, and the program exits once that window closes.
 */
using System;
using System.Windows.Forms;

namespace Payaneh
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.Run(new frmMosaferin());
		}
	}
}
