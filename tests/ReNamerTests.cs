/*
 * Runs Form1 end to end on a random temporary folder: each test writes FB2 books, plain or zipped,
 * sets checkboxes, calls button1_Click and checks the books' new places, their exact bytes and the
 * counter labels. Parallel runs are off because the tests share setting.ini and the log in the
 * working directory.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FB2ReNamer.Tests
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Text;
	using System.Windows.Forms;
	using ICSharpCode.SharpZipLib.Zip;
	using Xunit;

	/// <summary>
	/// xUnit makes a new instance per test, so each test gets its own folder and form, removed
	/// again by Dispose.
	/// </summary>
	public class ReNamerTests : IDisposable
	{
		private string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		private string author;
		private Form1 form = new Form1();

		public ReNamerTests()
		{
			// Folder that the author written by Book is filed under when sorting is off.
			author = Path.Combine(root, "Стругацкий Аркадий Натанович");
			Directory.CreateDirectory(root);
			form.Controls.Find("textBox1", true)[0].Text = root;
		}

		public void Dispose()
		{
			form.Dispose();
			Directory.Delete(root, true);
		}

		/// <summary>
		/// Sort sets all three sort boxes alike; zip checks exactly one output type; similar names
		/// the one similar-handling box to check, and null checks none.
		/// </summary>
		private void Options(bool zip, bool sort, string similar = null)
		{
			foreach (string name in new string[] { "checkBox_SortLang", "checkBox_SortCollection", "checkBox_SortVer" })
				((CheckBox)form.Controls.Find(name, true)[0]).Checked = sort;
			((CheckBox)form.Controls.Find("checkBoxFType_FB2_ZIP", true)[0]).Checked = zip;
			((CheckBox)form.Controls.Find("checkBoxFType_FB2", true)[0]).Checked = !zip;
			foreach (string name in new string[] { "checkBox_delFirstBook", "checkBox_delSecondBook", "checkBox_delSmallSimilar" })
				((CheckBox)form.Controls.Find(name, true)[0]).Checked = (name == similar);
		}

		private string Label(string name)
		{
			return form.Controls.Find(name, true)[0].Text;
		}

		/// <summary>
		/// The encoding name goes into both the XML declaration and the byte conversion. Author,
		/// sequence Полдень number 3, language ru and version 1.1 are fixed, so only title and body
		/// vary.
		/// </summary>
		private static byte[] Book(string encoding, string title, string body)
		{
			string _xml = "<?xml version=\"1.0\" encoding=\"" + encoding + "\"?>\r\n"
				+ "<FictionBook xmlns=\"http://www.gribuser.ru/xml/fictionbook/2.0\"><description><title-info>"
				+ "<author><first-name>Аркадий</first-name><middle-name>Натанович</middle-name><last-name>Стругацкий</last-name></author>"
				+ "<book-title>" + title + "</book-title><sequence name=\"Полдень\" number=\"3\"/><lang>ru</lang></title-info>"
				+ "<document-info><version>1.1</version></document-info></description><body><p>" + body + "</p></body></FictionBook>";
			return Encoding.GetEncoding(encoding).GetBytes(_xml);
		}

		private static void Zip(string path, string entryName, byte[] content)
		{
			using (ZipOutputStream zs = new ZipOutputStream(File.Create(path)))
			{
				// Disposing the stream finishes the archive before Zip returns.
				zs.PutNextEntry(new ZipEntry(entryName));
				zs.Write(content, 0, content.Length);
			}
		}

		private static byte[] Unzip(string path)
		{
			using (ZipFile zf = new ZipFile(path))
			using (MemoryStream ms = new MemoryStream())
			{
				// Reads only the first entry.
				zf.GetInputStream(0).CopyTo(ms);
				return ms.ToArray();
			}
		}

		[Fact]
		public void RunSortsBooksAndZipsIntoTheTree()
		{
			// Sources sit in the top folder, in a subfolder with an upper-case .FB2, and in a .ZIP
			// whose entry is inside a folder; one book is windows-1251.
			Options(true, true);
			byte[] picnic = Book("utf-8", "Пикник на обочине", "");
			byte[] hard = Book("windows-1251", "Трудно быть богом", "");
			byte[] monday = Book("utf-8", "Понедельник", "");
			File.WriteAllBytes(Path.Combine(root, "a.fb2"), picnic);
			Directory.CreateDirectory(Path.Combine(root, "sub"));
			File.WriteAllBytes(Path.Combine(root, "sub", "b.FB2"), hard);
			Zip(Path.Combine(root, "c.ZIP"), "dir/c.fb2", monday);

			form.button1_Click(null, EventArgs.Empty);

			string place = Path.Combine(root, "ru", "Стругацкий Аркадий Натанович", "Полдень");
			// With sorting on, books go under language, author and sequence folders, named by
			// sequence number 3, title and v plus version 1.1, zipped.
			Assert.Equal(picnic, Unzip(Path.Combine(place, "3. Пикник на обочине v1.1.fb2.zip")));
			Assert.Equal(hard, Unzip(Path.Combine(place, "3. Трудно быть богом v1.1.fb2.zip")));
			Assert.Equal(monday, Unzip(Path.Combine(place, "3. Понедельник v1.1.fb2.zip")));
			// Three files in the whole tree means every source, c.ZIP included, was removed.
			Assert.Equal(3, Directory.GetFiles(root, "*", SearchOption.AllDirectories).Length);
			Assert.Equal("Zip files: 1", Label("labelNumZip"));
			Assert.Equal("FB2 books: 3", Label("labelNumFB2"));
			Assert.Equal("Dubs: 0", Label("labelNumDub"));
			Assert.Equal("Similars: 0", Label("labelNumSimilar"));

			// The log and setting.ini hold this run
			string[] log = File.ReadAllLines(Path.Combine(Environment.CurrentDirectory, "FB2ReNamer.log"));
			Assert.Equal(new string[] { "Folder: " + root, "Zip - 1", "fb2 - 3", "Dub - 0", "Similar - 0" }, log.Skip(log.Length - 5));
			ConfigParser config = new ConfigParser();
			config.Load();
			Assert.Equal(root, config["dir"]);
			Assert.Equal("True", config["SortCollection"]);
			Assert.Equal("*.fb2.zip", config["zip"]);
		}

		[Theory]
		[InlineData(null, "old", true)]
		[InlineData("checkBox_delFirstBook", "newer", false)]
		[InlineData("checkBox_delSecondBook", "old", false)]
		[InlineData("checkBox_delSmallSimilar", "newer", false)]
		public void SimilarBookIsSettledByOption(string option, string standing, bool bothKept)
		{
			// Same author and title give both books one target name while their bodies differ, so
			// the newcomer is a similar. No option keeps both, the newcomer taking the (1) suffix;
			// delFirstBook lets the newcomer replace the book in place, delSecondBook keeps the
			// one in place, and delSmallSimilar keeps newer, whose body is two bytes longer.
			Options(false, false, option);
			Directory.CreateDirectory(author);
			File.WriteAllBytes(Path.Combine(author, "Пикник на обочине.fb2"), Book("utf-8", "Пикник на обочине", "old"));
			File.WriteAllBytes(Path.Combine(root, "new.fb2"), Book("utf-8", "Пикник на обочине", "newer"));

			form.button1_Click(null, EventArgs.Empty);

			Assert.Equal(Book("utf-8", "Пикник на обочине", standing), File.ReadAllBytes(Path.Combine(author, "Пикник на обочине.fb2")));
			Assert.Equal(bothKept, File.Exists(Path.Combine(author, "Пикник на обочине (1).fb2")));
			Assert.False(File.Exists(Path.Combine(root, "new.fb2")));
			Assert.Equal("Similars: 1", Label("labelNumSimilar"));
			Assert.Equal("Dubs: 0", Label("labelNumDub"));
		}

		[Fact]
		public void ZipInPlaceIsComparedByTheBookInside()
		{
			// dub.fb2 equals the zipped book byte for byte and similar.fb2 differs only in body,
			// so the book inside the zip is what gets compared.
			Options(true, false);
			Directory.CreateDirectory(author);
			Zip(Path.Combine(author, "Пикник на обочине.fb2.zip"), "Пикник на обочине.fb2", Book("utf-8", "Пикник на обочине", "old"));
			File.WriteAllBytes(Path.Combine(root, "dub.fb2"), Book("utf-8", "Пикник на обочине", "old"));
			File.WriteAllBytes(Path.Combine(root, "similar.fb2"), Book("utf-8", "Пикник на обочине", "newer"));

			form.button1_Click(null, EventArgs.Empty);

			Assert.Equal(Book("utf-8", "Пикник на обочине", "old"), Unzip(Path.Combine(author, "Пикник на обочине.fb2.zip")));
			Assert.Equal(Book("utf-8", "Пикник на обочине", "newer"), Unzip(Path.Combine(author, "Пикник на обочине (1).fb2.zip")));
			// Only two archives remain: the duplicate was dropped and the similar was zipped under
			// the (1) suffix.
			Assert.Equal(2, Directory.GetFiles(root, "*", SearchOption.AllDirectories).Length);
			Assert.Equal("Dubs: 1", Label("labelNumDub"));
			Assert.Equal("Similars: 1", Label("labelNumSimilar"));
		}

		[Fact]
		public void ZipLeftByAnEarlierRunCountsForPlainOutput()
		{
			// Output is plain .fb2, yet the zip left under the same name still counts as the book
			// in place.
			Options(false, false, "checkBox_delFirstBook");
			Directory.CreateDirectory(author);
			Zip(Path.Combine(author, "Пикник на обочине.fb2.zip"), "Пикник на обочине.fb2", Book("utf-8", "Пикник на обочине", "old"));
			File.WriteAllBytes(Path.Combine(root, "new.fb2"), Book("utf-8", "Пикник на обочине", "newer"));

			form.button1_Click(null, EventArgs.Empty);

			Assert.Equal(Book("utf-8", "Пикник на обочине", "newer"), File.ReadAllBytes(Path.Combine(author, "Пикник на обочине.fb2")));
			// The zip is deleted, leaving only the plain newer book.
			Assert.Single(Directory.GetFiles(root, "*", SearchOption.AllDirectories));
			Assert.Equal("Similars: 1", Label("labelNumSimilar"));
		}

		[Fact]
		public void FilesThatAreNotBooksAreLeftAlone()
		{
			Options(false, false);
			File.WriteAllText(Path.Combine(root, "notes.txt"), "text");
			File.WriteAllText(Path.Combine(root, "broken.fb2"), "<FictionBook");
			Zip(Path.Combine(root, "other.zip"), "readme.txt", Encoding.UTF8.GetBytes("text"));
			// A book with no title keeps its own file name
			File.WriteAllBytes(Path.Combine(root, "untitled.fb2"), Book("utf-8", "", ""));

			form.button1_Click(null, EventArgs.Empty);

			Assert.True(File.Exists(Path.Combine(root, "notes.txt")));
			Assert.True(File.Exists(Path.Combine(root, "broken.fb2")));
			Assert.True(File.Exists(Path.Combine(root, "other.zip")));
			Assert.True(File.Exists(Path.Combine(author, "untitled.fb2")));
			// broken.fb2 counts as an FB2 book and other.zip as a zip though neither holds a
			// readable book; neither is moved.
			Assert.Equal("FB2 books: 2", Label("labelNumFB2"));
			Assert.Equal("Zip files: 1", Label("labelNumZip"));
		}

		[Fact]
		public void StopEndsTheRunAfterTheBookInHand()
		{
			Options(false, false);
			foreach (string title in new string[] { "one", "two", "three" })
				File.WriteAllBytes(Path.Combine(root, title + ".fb2"), Book("utf-8", title, ""));
			// Stop is pressed once, while the first book is in hand
			Control label = form.Controls.Find("label_current_file", true)[0];
			// The handler unhooks itself first so it fires once; its button1_Click comes while the
			// first run is still going and acts as Stop.
			EventHandler stop = null;
			stop = (s, e) => { label.TextChanged -= stop; form.button1_Click(null, EventArgs.Empty); };
			label.TextChanged += stop;

			form.button1_Click(null, EventArgs.Empty);

			// The book in hand finishes moving; the other two stay put and are not counted.
			Assert.Single(Directory.GetFiles(author));
			Assert.Equal(2, Directory.GetFiles(root).Length);
			Assert.Equal("FB2 books: 1", Label("labelNumFB2"));
		}
	}
}
