/*
 * Starts the main form only when ICSharpCode.SharpZipLib.dll lies next to the executable.
 * Otherwise it shows an error box and returns, which ends the program.
 */
namespace FB2ReNamer
{
	using System;
	using System.Windows.Forms;
	using System.IO;

	static class Program
	{
		/// <summary>
		/// Главная точка входа для приложения.
		/// </summary>
		[STAThread]
		static void Main()
		{
			if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "\\ICSharpCode.SharpZipLib.dll"))
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new Form1());
			}
			else
			{
				MessageBox.Show("Not found Zip library\nICSharpCode.SharpZipLib.dll", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
