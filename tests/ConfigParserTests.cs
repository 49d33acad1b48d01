/*
 * Checks that settings survive a round trip through setting.ini: with no file and the singleton
 * reset, Form1 shows its default options, and values saved through ConfigParser.Instance read back
 * in a separate ConfigParser.
 */
namespace FB2ReNamer.Tests
{
	using System.IO;
	using System.Reflection;
	using System.Text;
	using System.Windows.Forms;
	using Xunit;

	public class ConfigParserTests
	{
		[Fact]
		public void SavedSettingsComeBack()
		{
			// A fresh setting.ini: no file, and no ConfigParser loaded before
			string _ini = new ConfigParser().settings_apppath + "setting.ini";
			File.Delete(_ini);
			// Clears the private static instance so the next ConfigParser.Instance is built anew
			// instead of reusing one left by an earlier test.
			typeof(ConfigParser).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

			using (Form1 form = new Form1())
			{
				Assert.Equal("", form.Controls.Find("textBox1", true)[0].Text);
				Assert.True(((CheckBox)form.Controls.Find("checkBox_SortLang", true)[0]).Checked);
				Assert.False(((CheckBox)form.Controls.Find("checkBox_SortCollection", true)[0]).Checked);
				Assert.True(((CheckBox)form.Controls.Find("checkBox_SortVer", true)[0]).Checked);
				Assert.True(((CheckBox)form.Controls.Find("checkBoxFType_FB2_ZIP", true)[0]).Checked);
				Assert.False(((CheckBox)form.Controls.Find("checkBoxFType_FB2", true)[0]).Checked);
				Assert.False(((CheckBox)form.Controls.Find("checkBox_delSmallSimilar", true)[0]).Checked);
			}

			ConfigParser.Instance["dir"] = "first";
			ConfigParser.Instance["formula"] = "a=b=c";
			ConfigParser.Instance.Save();
			// Adds a second dir line and a line without an equals sign after the saved ones.
			File.AppendAllText(_ini, "dir=later\r\nnot a setting\r\n", Encoding.Unicode);

			ConfigParser config = new ConfigParser();
			config.Load();
			// Only the first equals sign splits key from value, and the later dir line overrides
			// the earlier one; the line without a key does not stop loading.
			Assert.Equal("a=b=c", config["formula"]);
			Assert.Equal("later", config["dir"]);
			Assert.Equal("*.fb2.zip", config["zip"]);
			Assert.False(config.ReadBoolValue("SortCollection", true));
		}
	}
}
