/*
 * Checks the plug-in end to end through Host.Configure, which answers the open ConfigForm. The
 * tests cover the saved settings file and what a new ConfigForm shows, and which files are read by
 * ticked mask and the subfolder choice. They also cover decoding of three code pages, RTF and HTML
 * reduced to plain text, and two RE helpers. Each test builds its own temporary folder with
 * Host.Folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Functions;
using WSInterfaces;
using Xunit;

namespace TextFilesReaderPlugin.Tests
{
	public class PluginTests
	{
		static Dictionary<string, string> Texts(ICollectionReaderPlugin reader)
		{
			// Keyed by each item's path, which the tests give relative to the folder, so texts are
			// looked up by file name. ToDictionary throws if two items share a path.
			return Host.Read(reader).ToDictionary(i => i.Path, i => i.Text);
		}

		[Fact]
		public void IconLoadsFromResources()
		{
			IPlugin plugin = new TextFilesReaderPlugin();
			Assert.Equal(16, plugin.Icon.Width);
		}

		[Fact]
		public void SettingsAreSavedShownAgainAndChecked()
		{
			string folder = Host.Folder();
			IPlugin plugin = Host.Configure(folder, false);
			Assert.True(File.Exists(Host.ConfigFile));
			using (ConfigForm form = new ConfigForm())
			{
				Assert.Equal(folder, form.Folder);
				Assert.False(form.SubFolders);
			}
			Assert.Contains(folder, plugin.TaskInfo);
			Assert.Contains("нет", plugin.TaskInfo);
			Assert.True(plugin.Configured);

			// Pointing the same plug-in at a folder that does not exist must leave it
			// unconfigured.
			Host.Configure((TextFilesReaderPlugin)plugin, Path.Combine(folder, "missing"), true);
			Assert.False(plugin.Configured);
		}

		[Fact]
		public void ReadsTickedExtensionsAndSubfoldersOnlyWhenAsked()
		{
			string folder = Host.Folder("a.txt", Host.Bytes("первый"), "b.htm", Host.Bytes("<p>второй</p>"),
				"c.doc", Host.Bytes("третий"), Path.Combine("sub", "d.txt"), Host.Bytes("четвёртый"));
			// With subfolders off and *.htm unticked, only a.txt is expected; c.doc is not read
			// either.
			ICollectionReaderPlugin reader = Host.Configure(folder, false, false, "*.htm");
			Assert.Equal(new[] { "a.txt" }, Texts(reader).Keys);

			reader = Host.Configure(folder, true, false, "*.htm");
			List<IPluginDataObject> items = Host.Read(reader);
			Assert.Equal(2, reader.Count);
			// IDs count from zero in reading order, across folder levels.
			Assert.Equal(new[] { 0, 1 }, items.Select(i => i.ID));
			// Sorted because the file system's order is not fixed.
			Assert.Equal(new[] { "a.txt", Path.Combine("sub", "d.txt") }, items.Select(i => i.Path).OrderBy(p => p));
		}

		[Fact]
		public void ReadsUtf8Windows1251AndCp866()
		{
			string folder = Host.Folder("utf8.txt", Host.Bytes("Привет, мир"), "1251.txt", Host.Bytes("Привет, мир", 1251),
				"866.txt", Host.Bytes("Пока", 866));
			Dictionary<string, string> texts = Texts(Host.Configure(folder, false));
			Assert.Equal("Привет, мир", texts["utf8.txt"]);
			Assert.Equal("Привет, мир", texts["1251.txt"]);
			Assert.Equal("Пока", texts["866.txt"]);
		}

		[Fact]
		public void ReadsRtfAsPlainText()
		{
			string folder = Host.Folder("a.rtf", Host.Bytes(@"{\rtf1\ansi{\fonttbl\f0\fswiss Arial;}\f0 Hello \b RTF\b0\par}"));
			// Trim drops any whitespace the conversion leaves around the text.
			Assert.Equal("Hello RTF", Texts(Host.Configure(folder, false))["a.rtf"].Trim());
		}

		[Fact]
		public void HtmlLosesMarkupUnlessAskedToKeepIt()
		{
			string html = "<html>\n<head><style>p { color: red }</style><script>var x = 1;</script></head>\n"
				+ "<body><p>Текст &amp; ссылка</p><!-- заметка --></body>\n</html>";
			string folder = Host.Folder("a.html", Host.Bytes(html));
			// Style, script, comment and tags are gone, and &amp; comes back as &.
			Assert.Equal("Текст & ссылка", Texts(Host.Configure(folder, false))["a.html"].Trim());
			// With formatting kept, the file's text comes back unchanged.
			Assert.Equal(html, Texts(Host.Configure(folder, false, true))["a.html"]);
		}

		[Fact]
		public void ReplaceKeepsInputOnInvalidPatternAndSplitSplits()
		{
			// The pattern "(" cannot be parsed, so the input is returned as it was instead of an
			// exception.
			Assert.Equal("a(b", RE.ReplaceRegExpr("(", "x", "a(b"));
			Assert.Equal(new[] { "a", "b", "c" }, RE.SplitRegExpr("[,;]", "a,b;c"));
		}
	}
}
