/*
 * Renames and sorts FictionBook books in a chosen folder tree, with options loaded from and saved
 * to ConfigParser. button1_Click runs ReNamer on the UI thread, and Application.DoEvents keeps the
 * window responsive while it runs. A second click on the same button clears aplWork, which ReNamer
 * checks before each file. ReNamer extracts .fb2 entries from archives and hands each book to
 * f_ReNameBook, which reads its metadata, builds the target path, settles any collision with a
 * book already there, then moves the book and optionally zips it. After each run a summary is
 * appended to a log and the options are saved.
 */
namespace FB2ReNamer
{
	using System;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using System.IO;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml;

	using ICSharpCode.SharpZipLib.Zip;

	public partial class Form1 : Form
	{
		/// <summary>
		/// Counts for the current run: ReNamer resets them, f_ShowCounters shows them and
		/// button1_Click writes them to the log.
		/// </summary>
		public int numZip = 0;
		public int numFB2 = 0;
		public int numDub = 0;
		public int numSimilar = 0;

		/// <summary>
		/// True while a run is in progress. A click during the run clears it, and ReNamer stops at
		/// the next file.
		/// </summary>
		public bool aplWork = false;
		/// <summary>
		/// Set from the file type boxes at each start. It decides whether a finished book is zipped
		/// and which format f_ReNameBook looks for first at the target.
		/// </summary>
		public bool zipFinishBook = true;

		private string MUICurrentFolder = "Current Folder: ";
		private string MUICurrentFile = "Current File: ";
		private string MUICurrentNewName = "Current FB2 book new name: ";
		private string MUIbuttonWork = "Stop";
		private string MUIbuttonWait = "ReName";
		private string MUINumZip = "Zip files: ";
		private string MUINumFB2 = "FB2 books: ";
		private string MUINumDub = "Dubs: ";
		private string MUINumSimilar = "Similars: ";

		private string MUIerrorDir1 = "You must write path to real folder";
		private string MUIerrorDir2 = "Directory not found";

		public Form1()
		{
			this.InitializeComponent();
			// A missing key gets its default stored, so the next Save writes it. bool.Parse in
			// ReadBoolValue throws on stored text other than True or False.
			this.textBox1.Text = ConfigParser.Instance.ReadConfigValue("dir", string.Empty);
			this.checkBox_SortLang.Checked = ConfigParser.Instance.ReadBoolValue("SortLang", true);
			this.checkBox_SortCollection.Checked = ConfigParser.Instance.ReadBoolValue("SortCollection", false);
			this.checkBox_SortVer.Checked = ConfigParser.Instance.ReadBoolValue("SortVer", true);
			// Any stored value other than "*.fb2.zip" selects plain .fb2 output.
			if (ConfigParser.Instance.ReadConfigValue("zip", "*.fb2.zip") == "*.fb2.zip")
			{
				this.checkBoxFType_FB2_ZIP.Checked = true;
				this.checkBoxFType_FB2.Checked = false;
			}
			else
			{
				this.checkBoxFType_FB2_ZIP.Checked = false;
				this.checkBoxFType_FB2.Checked = true;
			}
			this.checkBox_delFirstBook.Checked = ConfigParser.Instance.ReadBoolValue("DeleteSimilarFirst",false);
			this.checkBox_delSecondBook.Checked = ConfigParser.Instance.ReadBoolValue("DeleteSimilarSecond",false);
			this.checkBox_delSmallSimilar.Checked = ConfigParser.Instance.ReadBoolValue("DeleteSimilarSmall",false);

			checkBoxFType_FB2.Text  ="*.fb2";
			checkBoxFType_FB2_ZIP.Text = "*.fb2.zip";
			
			checkBox_SortVer.Text = "Sort by Version";
			checkBox_SortLang.Text = "Sort by Language";
			checkBox_SortCollection.Text = "Sort by Collection";
			checkBox_delFirstBook.Text = "Delete first similar";
			checkBox_delSecondBook.Text = "Delete second similar";
			checkBox_delSmallSimilar.Text = "Delete smaller similar";

			// Compared with the region's English name. In every other region the English texts set
			// above and the designer's label texts stay.
			if (System.Globalization.RegionInfo.CurrentRegion.EnglishName == "Russia")
			{
				checkBox_SortVer.Text = "Сохранять разные версии книг";//Save different version of book
				checkBox_SortLang.Text = "Сортировать по языку книги";//Sort by Language
				checkBox_SortCollection.Text = "Сортировать по сборникам"; //Sort by Collection
				checkBox_delFirstBook.Text = "Удалять похожие книги (Первые)"; //Delete first similar
				checkBox_delSecondBook.Text = "Удалять похожие книги (вторые)"; //Delete second similar
				checkBox_delSmallSimilar.Text = "Удалять похожие книги (меньшего размера)"; //Delete smaller similar

				MUINumZip = "Zip Файлы: ";
				MUINumFB2 = "FB2 Книги: ";
				MUINumDub = "Дубликаты: ";
				MUINumSimilar = "Похожие: ";
				MUICurrentFolder = "Текущая директория: ";
				MUICurrentFile = "Текущий файл: ";
				MUICurrentNewName = "Новое имя книги: ";
				MUIbuttonWork = "Стоп";
				MUIbuttonWait = "Переименовать";
				this.button1.Text = MUIbuttonWait;
				this.label_current_file.Text = MUICurrentFile;
				this.label_current_folder.Text = MUICurrentFolder;
				this.label_current_file_new_name.Text = MUICurrentNewName;

				MUIerrorDir1 = "Введите путь к существующей директории с FB2 книгами";
				MUIerrorDir2 = "Директория не найдена";
			}
		}

		/// <summary>
		/// button1 is left out so that it can still act as the Stop button during a run.
		/// </summary>
		private void f_InterFaceBlok(bool Cmd)
		{
			this.textBox1.Enabled = Cmd;
			this.checkBox_SortLang.Enabled = Cmd;
			this.checkBox_SortVer.Enabled = Cmd;
			this.checkBox_SortCollection.Enabled = Cmd;
			this.checkBoxFType_FB2.Enabled = Cmd;
			this.checkBoxFType_FB2_ZIP.Enabled = Cmd;
			this.checkBox_delFirstBook.Enabled = Cmd;
			this.checkBox_delSecondBook.Enabled = Cmd;
			this.checkBox_delSmallSimilar.Enabled = Cmd;
		}

		/// <summary>
		/// Turns a metadata value into text usable in a file or folder name. Leading and trailing
		/// whitespace is cut, then each character is mapped. Latin and Cyrillic letters, digits,
		/// '_', '-', '.', ',' and '!' stay, whitespace becomes a space, '…' becomes "...", and ё
		/// and Ё become е and Е, since they lie outside the а-я and А-Я ranges. Anything else
		/// becomes '_'. For example, "Война: мир?" becomes "Война_ мир_". An empty or
		/// all-whitespace input leaves _TextNew null, so the caller receives null.
		/// </summary>
		private void dFileSystemNameFilter(ref string dStrFilt)
		{
			string _TextNew = null;
			StringReader sr = new StringReader(Regex.Replace(Regex.Replace(dStrFilt, "^\\s+", ""), "\\s+$", ""));
			string _Char = null;
			while (sr.Peek() != -1)
			{
				_Char = Convert.ToChar(sr.Read()).ToString();
				if (Regex.IsMatch(_Char, "[0-9a-zA-Zа-яА-Я_-]"))
				{
					_TextNew += _Char;
				}
				else if (Regex.IsMatch(_Char, "\\s")){
					_TextNew += " ";
				}
				else if (Regex.IsMatch(_Char, "…")){
					_TextNew += "...";
				}
				else if ((_Char == ".") || (_Char == ",") || (_Char == "!"))
				{
					_TextNew += _Char;
				}
				else if (Regex.IsMatch(_Char, "ё"))
				{
					_TextNew += "е";
				}
				else if (Regex.IsMatch(_Char, "Ё"))
				{
					_TextNew += "Е";
				}
				else
				{
					_TextNew += "_";
				}
			}
			dStrFilt = _TextNew;
		}

		private void funkZipBookCompress(string bkPath)
		{
			if (zipFinishBook)
			{
				// File.Create replaces any archive of the same name. The single entry takes the
				// book's bare file name.
				using (ZipOutputStream s = new ZipOutputStream(File.Create(bkPath + ".zip")))
				{
					//Кодировка имён файлов внутри архива
					ZipConstants.DefaultCodePage = 866;
					s.UseZip64 = UseZip64.Off;
					//Степень сжатия (от 0 до 9). 0 - нет архивации
					s.SetLevel(6);
					//Наверное это размер буфера в памяти
					byte[] buffer = new byte[4096];
					//Пишем фаил в архив
					ZipEntry entry = new ZipEntry(Path.GetFileName(bkPath));
					entry.DateTime = DateTime.Now;
					s.PutNextEntry(entry);
					using (FileStream fs = File.OpenRead(bkPath))
					{
						int sourceBytes;
						do
						{
							//Читаем из книги в буфер
							sourceBytes = fs.Read(buffer, 0, buffer.Length);
							//Пишем из буфера в архив
							s.Write(buffer, 0, sourceBytes);
						}
						while (sourceBytes > 0);
					}
					// Finish writes the archive's directory, and the plain book is deleted only
					// after the archive is complete.
					s.Finish();
					s.Close();
					//Удаляем книгу
					File.Delete(bkPath);
				}
			}
		}

		/// <summary>
		/// Renames and sorts every book under dPath, plain .fb2 files and .zip archives holding them,
		/// into dPath\[lang\]author\[sequence\]name by the options on the form. Returns early when
		/// aplWork is cleared (Stop).
		/// </summary>
		private void ReNamer(string dPath)
		{
			this.numZip = 0;
			this.numFB2 = 0;
			this.numDub = 0;
			this.numSimilar = 0;
			this.f_ShowCounters();
			//Список берём один раз, чтобы уже разложенная книга не попала в обработку снова
			string[] _files = Directory.GetFiles(dPath, "*", SearchOption.AllDirectories);
			foreach (string _file in _files)
			{
				// Cleared by button1_Click when Stop is clicked during one of the DoEvents calls.
				if (this.aplWork == false)
					return;
				//Файл мог быть удалён как первая из похожих книг
				if (!File.Exists(_file))
					continue;
				this.label_current_folder.Text = MUICurrentFolder + Path.GetDirectoryName(_file);
				this.label_current_file.Text = MUICurrentFile + _file;
				Application.DoEvents();
				if (_file.ToLower().EndsWith(".zip"))
				{
					this.numZip++;
					this.f_ShowCounters();
					//Распаковываем книги рядом с архивом
					List<string> _books = new List<string>();
					using (ZipFile zf = new ZipFile(_file))
					{
						foreach (ZipEntry entry in zf)
						{
							// Folders inside the archive are dropped, so every book lands beside
							// the archive under its bare name, and File.Create replaces any file
							// already there.
							if (entry.IsFile && entry.Name.ToLower().EndsWith(".fb2"))
							{
								string _book = Path.GetDirectoryName(_file) + "\\" + Path.GetFileName(entry.Name);
								using (FileStream fs = File.Create(_book))
									zf.GetInputStream(entry).CopyTo(fs);
								_books.Add(_book);
							}
						}
					}
					// An archive holding no .fb2 entry is left as it is. Otherwise the archive is
					// deleted and the extracted books are renamed, then re-zipped when
					// zipFinishBook is true.
					if (_books.Count > 0)
						File.Delete(_file);
					foreach (string _book in _books)
						this.f_ReNameBook(dPath, _book);
				}
				else if (_file.ToLower().EndsWith(".fb2"))
				{
					this.f_ReNameBook(dPath, _file);
				}
			}
		}

		/// <summary>
		/// Moves one .fb2 book to its new place under dPath, settling a dub or a similar book that
		/// already stands there, and zips it when zipFinishBook is true. A file that is not
		/// well-formed XML stays where it is.
		/// </summary>
		private void f_ReNameBook(string dPath, string bkPath)
		{
			this.numFB2++;
			this.f_ShowCounters();
			XmlDocument _doc = new XmlDocument();
			// With no resolver, external DTDs and entities are not fetched.
			_doc.XmlResolver = null;
			try
			{
				// Only XmlException is caught: a malformed book stays in place and still counts,
				// while file errors propagate out of the run.
				_doc.Load(bkPath);
			}
			catch (XmlException)
			{
				return;
			}
			XmlNamespaceManager _ns = new XmlNamespaceManager(_doc.NameTable);
			// Every query uses this namespace. A book in another namespace yields empty values for
			// all fields, so it moves to dPath under its own file name.
			_ns.AddNamespace("fb", "http://www.gribuser.ru/xml/fictionbook/2.0");
			string _info = "/fb:FictionBook/fb:description/fb:title-info/";
			string _lang = this.f_BookValue(_doc, _ns, _info + "fb:lang");
			// Only the first author is used. Its parts are joined with spaces and runs of
			// whitespace collapsed, and the filter then trims the ends, so a missing middle name
			// leaves no stray space.
			string _author = this.f_BookValue(_doc, _ns, _info + "fb:author[1]/fb:last-name") + " "
				+ this.f_BookValue(_doc, _ns, _info + "fb:author[1]/fb:first-name") + " "
				+ this.f_BookValue(_doc, _ns, _info + "fb:author[1]/fb:middle-name");
			_author = Regex.Replace(_author, "\\s+", " ");
			string _title = this.f_BookValue(_doc, _ns, _info + "fb:book-title");
			string _seqName = this.f_BookValue(_doc, _ns, _info + "fb:sequence[1]/@name");
			string _seqNum = this.f_BookValue(_doc, _ns, _info + "fb:sequence[1]/@number");
			string _version = this.f_BookValue(_doc, _ns, "/fb:FictionBook/fb:description/fb:document-info/fb:version");
			// The filter turns empty values into null, so the null checks below mean a field that
			// is missing or blank.
			this.dFileSystemNameFilter(ref _lang);
			this.dFileSystemNameFilter(ref _author);
			this.dFileSystemNameFilter(ref _title);
			this.dFileSystemNameFilter(ref _seqName);
			this.dFileSystemNameFilter(ref _seqNum);
			this.dFileSystemNameFilter(ref _version);

			//Новая папка: корень\[язык\]автор\[серия\]
			string _newDir = dPath;
			// Example: lang "ru", author "Smith John", sequence "Tales" number "2", title
			// "Stories", version "1.0", with all sort boxes checked, gives dPath\ru\Smith
			// John\Tales\2. Stories v1.0.fb2; the number is used only with a sequence folder.
			if (this.checkBox_SortLang.Checked && _lang != null)
				_newDir += "\\" + _lang;
			if (_author != null)
				_newDir += "\\" + _author;
			bool _seqDir = this.checkBox_SortCollection.Checked && _seqName != null;
			if (_seqDir)
				_newDir += "\\" + _seqName;
			//Новое имя: [номер. ]название[ vверсия].fb2, книга без названия сохраняет своё имя
			string _newName = Path.GetFileName(bkPath);
			if (_title != null)
			{
				_newName = _title;
				if (_seqDir && _seqNum != null)
					_newName = _seqNum + ". " + _newName;
				if (this.checkBox_SortVer.Checked && _version != null)
					_newName += " v" + _version;
				_newName += ".fb2";
			}
			this.label_current_file_new_name.Text = MUICurrentNewName + _newName;
			Application.DoEvents();

			string _newPath = _newDir + "\\" + _newName;
			string _ext = this.zipFinishBook ? ".zip" : string.Empty;
			//Книга на месте может остаться от прогона с другим форматом: .fb2.zip или .fb2
			string _oldPath = File.Exists(_newPath + _ext) ? _newPath + _ext : (this.zipFinishBook ? _newPath : _newPath + ".zip");
			// A book already at its target, as on a repeated run, is not compared with itself.
			if (!this.f_SamePath(_newPath, bkPath) && File.Exists(_oldPath))
			{
				// The comparison uses the uncompressed book bytes, so an archived copy and a plain
				// copy of the same file count as dubs.
				byte[] _old = this.f_ReadBook(_oldPath);
				byte[] _new = File.ReadAllBytes(bkPath);
				if (_old.SequenceEqual(_new))
				{
					//Дубликат
					this.numDub++;
					this.f_ShowCounters();
					File.Delete(bkPath);
					return;
				}
				//Похожая книга
				this.numSimilar++;
				this.f_ShowCounters();
				// delSecond always drops the incoming book, and delSmall drops it when it is not
				// larger, ties included. Example: incoming 100 KB against an existing 120 KB is
				// deleted, while 130 KB against 120 KB replaces the existing book below.
				if (this.checkBox_delSecondBook.Checked || (this.checkBox_delSmallSimilar.Checked && _new.Length <= _old.Length))
				{
					File.Delete(bkPath);
					return;
				}
				// With delSmall this is reached only when the incoming book is larger. The
				// existing file, in either format, is deleted and the new book takes the path.
				if (this.checkBox_delFirstBook.Checked || this.checkBox_delSmallSimilar.Checked)
				{
					File.Delete(_oldPath);
				}
				else
				{
					//Обе книги остаются, новая под первым свободным именем "<имя> (N).fb2"
					string _name = _newPath.Substring(0, _newPath.Length - ".fb2".Length);
					int i = 1;
					// Both the .fb2 and .fb2.zip names count as occupied, and a numbered name
					// equal to bkPath ends the search, so a book that already carries that name
					// keeps it. Example: with "Y.fb2" taken and "Y (1).fb2.zip" present, the
					// result is "Y (2).fb2".
					while ((File.Exists(_name + " (" + i + ").fb2") || File.Exists(_name + " (" + i + ").fb2.zip")) && !this.f_SamePath(_name + " (" + i + ").fb2", bkPath))
						i++;
					_newPath = _name + " (" + i + ").fb2";
				}
			}
			if (!this.f_SamePath(_newPath, bkPath))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(_newPath));
				File.Move(bkPath, _newPath);
			}
			// Zips the book at its new path and deletes the plain file when zipFinishBook is true.
			this.funkZipBookCompress(_newPath);
		}

		/// <summary>
		/// Returns InnerText, which is the value for an attribute path, or an empty string when
		/// nothing matches.
		/// </summary>
		private string f_BookValue(XmlDocument dDoc, XmlNamespaceManager dNs, string dXPath)
		{
			XmlNode _node = dDoc.SelectSingleNode(dXPath, dNs);
			return (_node == null) ? string.Empty : _node.InnerText;
		}

		private bool f_SamePath(string dPath1, string dPath2)
		{
			// Both paths are made absolute and compared as exact strings, so paths differing only
			// in letter case count as different.
			return Path.GetFullPath(dPath1) == Path.GetFullPath(dPath2);
		}

		/// <summary>
		/// The bytes of the book at bkPath, or of the book inside it when it is a .zip.
		/// </summary>
		private byte[] f_ReadBook(string bkPath)
		{
			// A .zip is read through its first entry, whatever that entry's name. Other files are
			// read whole.
			if (!bkPath.ToLower().EndsWith(".zip"))
				return File.ReadAllBytes(bkPath);
			using (ZipFile zf = new ZipFile(bkPath))
			using (MemoryStream ms = new MemoryStream())
			{
				zf.GetInputStream(0).CopyTo(ms);
				return ms.ToArray();
			}
		}

		private void f_ShowCounters()
		{
			this.labelNumZip.Text = MUINumZip + this.numZip;
			this.labelNumFB2.Text = MUINumFB2 + this.numFB2;
			this.labelNumDub.Text = MUINumDub + this.numDub;
			this.labelNumSimilar.Text = MUINumSimilar + this.numSimilar;
			// Repaints the labels and lets a Stop click through.
			Application.DoEvents();
		}

		public void button1_Click(object sender, EventArgs e)
		{
			if (this.aplWork == false)
			{
				if (System.IO.Directory.Exists(this.textBox1.Text))
				{
					this.f_InterFaceBlok(false);
					// Should both boxes be checked, plain .fb2 wins because its test runs last.
					if (this.checkBoxFType_FB2_ZIP.Checked)
					{
						this.zipFinishBook = true;
					}
					if (this.checkBoxFType_FB2.Checked)
					{
						this.zipFinishBook = false;
					}
					this.aplWork = true;
					this.button1.Text = this.MUIbuttonWork;

					// Runs synchronously. A Stop click re-enters this handler through DoEvents and
					// takes the else branch. ReNamer then returns, and the lines below still write
					// the log and save the settings.
					this.ReNamer(this.textBox1.Text);

					this.button1.Text = this.MUIbuttonWait;
					this.f_InterFaceBlok(true);
					this.aplWork = false;

					// The log goes to the current working directory, while the settings go to the
					// application folder.
					StreamWriter sw = new StreamWriter(System.Environment.CurrentDirectory + "\\FB2ReNamer.log", true);
					sw.WriteLine(@"===============================================");
					sw.WriteLine(@"============ " + System.DateTime.Now.ToString());
					sw.WriteLine(@"Folder: " + this.textBox1.Text);
					sw.WriteLine("Zip - " + numZip);
					sw.WriteLine("fb2 - " + numFB2);
					sw.WriteLine("Dub - " + numDub);
					sw.WriteLine("Similar - " + numSimilar);
					sw.Close();

					ConfigParser.Instance["dir"] = this.textBox1.Text;
					ConfigParser.Instance["SortLang"] = checkBox_SortLang.Checked.ToString();
					ConfigParser.Instance["SortCollection"] = checkBox_SortCollection.Checked.ToString();
					ConfigParser.Instance["SortVer"] = checkBox_SortVer.Checked.ToString();
					ConfigParser.Instance["zip"] = this.checkBoxFType_FB2_ZIP.Checked ? "*.fb2.zip" : "*.fb2";
					ConfigParser.Instance["DeleteSimilarFirst"] = this.checkBox_delFirstBook.Checked.ToString();
					ConfigParser.Instance["DeleteSimilarSecond"] = this.checkBox_delSecondBook.Checked.ToString();
					ConfigParser.Instance["DeleteSimilarSmall"] = this.checkBox_delSmallSimilar.Checked.ToString();
					ConfigParser.Instance.Save();
				}
				else
				{
					MessageBox.Show(MUIerrorDir1 , MUIerrorDir2, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			else
			{
				this.aplWork = false;
				this.button1.Text = this.MUIbuttonWait;
			}
		}

		private void checkBoxFType_FB2_ZIP_Click(object sender, EventArgs e)
		{
			// Together with the handler below, this makes the two type boxes act as radio buttons:
			// the clicked one always ends up checked.
			this.checkBoxFType_FB2_ZIP.Checked = true;
			this.checkBoxFType_FB2.Checked = false;
		}

		private void checkBoxFType_FB2_Click(object sender, EventArgs e)
		{
			this.checkBoxFType_FB2.Checked = true;
			this.checkBoxFType_FB2_ZIP.Checked = false;
		}

		private void checkBox_delSmallSimilar_Click(object sender, EventArgs e)
		{
			// The three delete options exclude one another. Checking one clears the other two, and
			// each can still be unchecked, leaving none checked.
			if (this.checkBox_delSmallSimilar.Checked)
			{
				this.checkBox_delSmallSimilar.Checked = true;
				this.checkBox_delFirstBook.Checked = false;
				this.checkBox_delSecondBook.Checked = false;
			}
			else
			{
				this.checkBox_delSmallSimilar.Checked = false;
			}
		}

		private void checkBox_delSecondBook_Click(object sender, EventArgs e)
		{
			if (this.checkBox_delSecondBook.Checked)
			{
				this.checkBox_delFirstBook.Checked = false;
				this.checkBox_delSecondBook.Checked = true;
				this.checkBox_delSmallSimilar.Checked = false;
			}
			else
			{
				this.checkBox_delSecondBook.Checked = false;
			}
		}

		private void checkBox_delFirstBook_Click(object sender, EventArgs e)
		{
			if (this.checkBox_delFirstBook.Checked)
			{
				this.checkBox_delFirstBook.Checked = true;
				this.checkBox_delSecondBook.Checked = false;
				this.checkBox_delSmallSimilar.Checked = false;
			}
			else
			{
				this.checkBox_delFirstBook.Checked = false;
			}
		}
	}
}
