/*
 * Keeps string settings in a Hashtable that is filled from setting.ini in the application folder
 * and written back there by Save. Instance creates one object on first use and loads the file at
 * that moment. ReadConfigValue stores any missing key's default in the table, so the next Save
 * also writes the keys that were only read.
 */
namespace FB2ReNamer
{
	using System.Collections;
	using System.IO;
	using System.Text;

	public class ConfigParser
	{
		private static ConfigParser instance;
		public static ConfigParser Instance
		{ 
			get
			{
				if (instance == null)
				{
					instance = new ConfigParser();
					instance.Load();
				}
				return instance;
			}
		}

		private string cfgName = "setting.ini";
		private Hashtable hSettings = new Hashtable();
		public string settings_apppath = "";

		public ConfigParser()
		{
			settings_apppath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			if (settings_apppath.IndexOf("file:\\") == 0)
				settings_apppath = settings_apppath.Replace("file:\\", "");
			settings_apppath += "\\";
		}

		public void Load()
		{
			if (File.Exists(settings_apppath + cfgName))
			{
				using (StreamReader sr = new StreamReader(settings_apppath + cfgName, System.Text.Encoding.Unicode))
				{
					string _line = sr.ReadLine();
					string[] ss = null;
					while (_line != null)
					{
						_line = _line.Trim();
						// An empty line, or any line with no '=', holds no setting and is skipped.
						if (_line.IndexOf('=') >= 0)
						{
							ss = _line.Split('=');
							// Split cuts at every '=', so the pieces after the first are joined
							// back: "a=b=c" gives key "a" and value "b=c". Trim applies only to
							// the whole line, so spaces around '=' stay in the key and the value.
							if (ss.Length > 2)
							{
								for (int i = 2; i < ss.Length; i++)
									ss[1] = ss[1] + "=" + ss[i];
							}
							// Hashtable.Add throws on an existing key, so a repeated key is
							// removed first and the last line in the file wins.
							if (hSettings[ss[0]] != null)
								hSettings.Remove(ss[0]);
							hSettings.Add(ss[0], ss[1]);
						}
						_line = sr.ReadLine();
					}
				}
			}
		}

		public bool ReadBoolValue(string key, bool defvalue)
		{
			return bool.Parse(ReadConfigValue(key, defvalue.ToString()));
		}

		public string ReadConfigValue(string key, string defvalue)
		{
			string ret = this[key];
			if (ret == null)
			{
				ret = defvalue;
				this[key] = defvalue;
			}
			return ret;
		}

		public int ReadIntValue(string key, int defvalue)
		{
			return int.Parse(ReadConfigValue(key , defvalue.ToString()));
		}

		public void Save()
		{
			string _outstr = string.Empty;
			IDictionaryEnumerator ide = hSettings.GetEnumerator();
			while (ide.MoveNext())
			{
				string _key = (string)ide.Key;
				if (_key != string.Empty)
				{
					_outstr += _key + "=" + ide.Value + "\r\n";
				}
			}
			if (_outstr != string.Empty)
			{
				FileStream fs = new FileStream(settings_apppath + cfgName, FileMode.Create, FileAccess.Write);
				// The leading space takes two bytes in the UTF-16LE output, which are then
				// overwritten with FF FE, so the file starts with the byte order mark instead of a
				// space.
				_outstr = " " + _outstr;
				byte[] buf = Encoding.Unicode.GetBytes(_outstr);
				//Byte Order Mark (BOM) for unicode (UTF-16)
				buf[0] = 255;
				buf[1] = 254;
				fs.Write(buf, 0, buf.Length);
				fs.Close();
			}
		}

		public string this[string key]
		{
			get
			{
				return (string)hSettings[key];
			}
			set
			{
				if (hSettings[key] != null)
					hSettings.Remove(key);
				hSettings.Add(key, value);
			}
		}
	}
}
