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
			// The check looks in the current working directory, not the executable's folder, so
			// starting the tool from another directory shows this error even when the library sits
			// beside the executable.
			if (File.Exists(System.Environment.CurrentDirectory.ToString() + "\\ICSharpCode.SharpZipLib.dll"))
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
