/*
 * Presents a folder of text, HTML and RTF files to the host as a navigable collection, returning
 * each file's text with its path relative to the chosen folder. Configure copies the settings from
 * ConfigForm. Reset builds the file list, recursing into subfolders when that is set. First, Last,
 * Next and Previous then move filePointer over the list and keep the BOF and EOF flags in step.
 * Each read guesses the encoding by looking for Cyrillic letters after decoding as UTF-8, then
 * code page 1251, then 866, and then strips RTF or HTML markup. Only Reset fills the list, so
 * navigation before Reset sees an empty collection.
 */
using System;
using System.IO;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Text;
using TextFilesReaderPlugin.Properties;
using WSInterfaces;
using System.Text.RegularExpressions;
using System.Web;
using Functions;

namespace TextFilesReaderPlugin
{
	public sealed class TextFilesReaderPlugin : ICollectionReaderPlugin, IPlugin
	{

		private const string version = "1.4";
		private const string author = "Иван Петров";
		private const string name = "Чтение коллекции текстовых файлов";

		/// <summary>
		/// Folder, SubFolders, extensions and preserveHtmlFormatting are filled only by Configure.
		/// </summary>
		private string Folder = string.Empty;
		private bool SubFolders;
		private Collection<string> extensions = new Collection<string>();
		Collection<string> files = new Collection<string>();
		private bool preserveHtmlFormatting;

		private bool bof = true;
		public bool BOF
		{
			get { return bof; }
			set { bof = value; }
		}

		public bool EOF { get; set; }
		public void Reset()
		{
			//Дерево загружаем заново. На случай, если изменилось число элементов после последнего прохода.
			LoadFileList(Folder, true);
			// Index -1 sits before the first file, so the next call to Next increments it to 0.
			filePointer = -1;
			BOF = true;
			EOF = false;
		}

		private void LoadFileList(string folder, bool clear)
		{
			if (clear) files.Clear();

			if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
			{
				string[] fl = Directory.GetFiles(folder);
				string fext;
				foreach (string fn in fl)
				{
					// The extension is lowercased and suffix-compared with masks such as ".txt",
					// so "A.TXT" matches. The break adds a file at most once even if several masks
					// match.
					fext = Path.GetExtension(fn).ToLower();
					foreach (string mask in extensions)
					{
						if (fext.EndsWith(mask))
						{
							files.Add(fn);
							break;
						}
					}
				}
				if (SubFolders)
				{
					string[] dl = Directory.GetDirectories(folder);
					foreach (string dir in dl)
					{
						// Passing clear=false appends subfolder files to the same list, after the
						// parent folder's own files.
						LoadFileList(dir, false);
					}
				}

			}
		}

		public string ReadFileWithAnyEncoding(string fn)
		{
			string fullText = string.Empty;

			if (File.Exists(fn))
			{
				try
				{
					//Всегда сначала читаем в utf-8
					string readText = File.ReadAllText(fn, Encoding.UTF8).Trim();

					// RTF skips the encoding guess; the RichTextBox below parses its markup.
					if (fn.ToLower().EndsWith(".rtf"))
					{
						fullText = readText;
					}
					else
					{
						string fct = readText.ToLower().Trim();
						// A decoding is accepted when the lowercased text contains at least one of
						// these letters.
						char[] alpha = "йцукенгшщзхъфывапролджэячсмитьбю".ToCharArray();
						if (fct.IndexOfAny(alpha) == -1)
						{
							//Теперь пробуем 1251
							readText = File.ReadAllText(fn, Encoding.GetEncoding(1251)).Trim();
							fct = readText.ToLower();
							if (fct.IndexOfAny(alpha) == -1)
							{
								//OEM-866 надо немного поплясать
								readText = File.ReadAllText(fn, Encoding.GetEncoding(866)).Trim();
								fct = readText.ToLower();
								// If none of the three decodings shows one of these letters,
								// fullText stays empty and the method returns "".
								if (fct.IndexOfAny(alpha) > -1) fullText = readText;
							}
							else
								fullText = readText;
						}
						else
						{
							//Уже прочитали в UTF8 и регулярные буквы нашли. Значит, в UTF8 всё верно.
							fullText = readText;
						}
					}
				}
				catch (Exception)
				{
				}
			}

			// Only non-empty text is converted; the extension is taken without its dot and
			// lowercased, so "Page.HTM" gives "htm".
			if (fullText.Trim().Length>0)
			{
				string ext=Path.GetExtension(fn).Trim(".".ToCharArray()).ToLower();
				switch(ext)
				{
					case "rtf":
						//Теперь обработаем, если это RTF
						try
						{
							using (RichTextBox rtf=new RichTextBox())
							{
								// Text the RichTextBox cannot parse lands in the catch and is
								// replaced by an error message naming the file.
								rtf.Rtf=fullText;
								fullText=rtf.Text;
							}
						}
						catch 
						{
							fullText = string.Format("Ошибка чтения документа RTF из файла {0}",fn);
						}
						break;
						
					case "html":
					case "htm":
						// HTML becomes plain text unless the HTML option was checked in the config
						// form.
						if (!preserveHtmlFormatting) fullText = Html2Text(fullText);
						break;
				}
			}
			return fullText;
		}

		private string Html2Text(string html)
		{

			try
			{
				// Structural tags first become the tokens [br], [nl] and [tab], because the later
				// "<[^>]+>" pass removes every remaining tag. The tokens turn into line breaks and
				// tabs only after that pass.
				html = RE.ReplaceRegExpr("^.*<body[^>]*>", string.Empty, html, RegexOptions.IgnoreCase);
				html = RE.ReplaceRegExpr("</body.+$", string.Empty, html, RegexOptions.IgnoreCase);
				html = RE.ReplaceRegExpr("</p>", "[br][br]", html, RegexOptions.IgnoreCase);
				html = RE.ReplaceRegExpr("</td>", "[tab]", html, RegexOptions.IgnoreCase);
				html = RE.ReplaceRegExpr("</tr>", "[nl]", html, RegexOptions.IgnoreCase);


				//переводы
				html = RE.ReplaceRegExpr("<br[^>]*>", "[br]", html, RegexOptions.IgnoreCase);
				//горизонтальные линии
				html = RE.ReplaceRegExpr("<hr[^>]*>", "-----------------------------[nl]", html, RegexOptions.IgnoreCase);
				//списки
                html = RE.ReplaceRegExpr("<li[^>]*>", "[nl]* ", html, RegexOptions.IgnoreCase);

				// убиваем теги стилей и скриптов и все что между ними
                html = RE.ReplaceRegExpr("<style[^>]*>[^<]*</style>", string.Empty, html, RegexOptions.IgnoreCase);
                html = RE.ReplaceRegExpr("//<!--", string.Empty, html, RegexOptions.IgnoreCase);
                html = RE.ReplaceRegExpr("//-->", string.Empty, html, RegexOptions.IgnoreCase);
                html = RE.ReplaceRegExpr("<script[^>]*>[^<]*</script>", string.Empty, html, RegexOptions.IgnoreCase);
                // убиваем комментарии
                html = RE.ReplaceRegExpr("<!--[^-]+-->", " ", html, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                // делаем еще небольшую чистку и обрезку текста (убиваем все что осталось между < и >)
                html = RE.ReplaceRegExpr("<[^>]+>", " ", html, RegexOptions.IgnoreCase);
				// раскодированние нужно для конвертации всяких там &amp; &gt; в читабельный текст
				html = HttpUtility.HtmlDecode(html);
				html = RE.ReplaceRegExpr("\\[nl\\].*-->", " ", html, RegexOptions.IgnoreCase | RegexOptions.Multiline);

				// Runs of CR/LF collapse to a single CRLF before [nl] and [tab] expand, so source
				// line breaks count once while the tokens add their own breaks.
				html = RE.ReplaceRegExpr("[\r\n]+", "\r\n", html);
				html = RE.ReplaceRegExpr("\\[nl\\]", "\r\n", html);
				html = RE.ReplaceRegExpr("\\[tab\\]", "\t", html);

				//----------------Теперь уберём пустые строки

				string[] sl = RE.SplitRegExpr("[\r\n]", html);
				StringBuilder sb = new StringBuilder();
				foreach (string ln in sl)
				{
					// Blank lines are dropped and kept lines are trimmed. [br] expands only
					// afterwards, so "[br][br]" from a closing paragraph tag still leaves an empty
					// line between paragraphs.
					if (ln.Trim().Length > 0) sb.AppendLine(ln.Trim());
				}
				html = sb.ToString();
                html = html.Replace("[br]", "\r\n");

            }
			catch (Exception)
			{}

			// If any step throws, the text as converted up to that step is returned.
			return html;
		}


		private string GetRelativePath(string basePath, string fullPath)
		{
			string Result = string.Empty;
			//Сначала бьём справа. Остаётся имя родительского каталога
			if (fullPath.StartsWith(basePath))
			{
				// Example: base "C:\docs" and full "C:\docs\a\b.txt" give "a\b.txt" once the
				// leading separator is trimmed. A path outside base, or equal to it, gives "".
				int i = basePath.Length;
				if (i < fullPath.Length)
				{
					Result = fullPath.Substring(i, fullPath.Length - i);
					Result = Result.Trim("\\/".ToCharArray());
				}
			}
			return Result;
		}


		public IPluginDataObject Previous()
		{
			IPluginDataObject Result = new PluginDataObject();
			// Stepping back sets BOF once index 0 is reached. The else branch returns null,
			// whereas Next, First and Last return an empty PluginDataObject when they cannot move.
			if (files.Count > 0 && !BOF)
			{
				filePointer--;
				string fname = files[filePointer];
				Result.Text = ReadFileWithAnyEncoding(fname);
				Result.Path = GetRelativePath(Folder,Path.GetFullPath(fname));
                Result.ID = filePointer;
				BOF = filePointer == 0;
				EOF = false;
			}
			else
			{
				filePointer--;
				BOF = true;
				EOF = true;
				return null;
			}

			return Result;
		}

		public IPluginDataObject Next()
		{
			IPluginDataObject Result = new PluginDataObject();
			// EOF turns true once the last index is read, so the following call takes the else
			// branch. ID is the file's index in the list.
			if (files.Count > 0 && !EOF)
			{
				filePointer++;
				string fname = files[filePointer];
				Result.Text = ReadFileWithAnyEncoding(fname);
				Result.Path = GetRelativePath(Folder, Path.GetFullPath(fname));
                Result.ID = filePointer;
                BOF = filePointer == 0;
                EOF = filePointer == files.Count - 1;
			}
			else
			{
				BOF = true;
				EOF = true;
			}
			return Result;
		}
		
		public IPluginDataObject First()
		{
			IPluginDataObject Result = new PluginDataObject();
			// With a single file, First reports both BOF and EOF.
			if (files.Count > 0)
			{
				filePointer = 0;
				string fname = files[filePointer];
				Result.Text = ReadFileWithAnyEncoding(fname);
				Result.Path = GetRelativePath(Folder, Path.GetFullPath(fname));
                Result.ID = filePointer;
                BOF = true;
                EOF = files.Count == 1;
			}
			else
			{
				filePointer = -1;
				BOF = true;
				EOF = true;
			}
			return Result;
		}

		public IPluginDataObject Last()
		{
			IPluginDataObject Result = new PluginDataObject();
			if (files.Count > 0)
			{
				filePointer = files.Count-1;
				string fname = files[filePointer];
				Result.Text = ReadFileWithAnyEncoding(fname);
				Result.Path = GetRelativePath(Folder, Path.GetFullPath(fname));
                Result.ID = filePointer;
                BOF = files.Count == 1;
                EOF = true;
			}
			else
			{
				filePointer = -1;
				BOF = true;
				EOF = true;
			}
			return Result;
		}

		/// <summary>
		/// Index into files of the current file; -1 means before the first file or no file.
		/// </summary>
		private int filePointer = -1;

		public int Count { get { return files.Count; } }

		public System.Drawing.Bitmap Icon
		{
			get { return Resources.Icon; }
		}

		public string Name
		{
			get { return name; }
		}

		public string Version
		{
			get { return version; }
		}

		public string Author
		{
			get { return author; }
		}

		public void Configure()
		{
			using (ConfigForm fc = new ConfigForm())
			{
				fc.ShowDialog();
				// The settings are copied whatever way the dialog closed, because the ShowDialog
				// result is not checked. The file list is not rebuilt here; Reset does that.
				Folder = fc.Folder;
				SubFolders = fc.SubFolders;
				extensions = fc.Extensions;
				preserveHtmlFormatting = fc.PreserveHtmlFormat;
			}
		}

		public bool Available
		{
			get { return true; }
		}

		public IConfigScreen ConfigScreen
		{
			get { return null; }
		}

		public string TaskInfo
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendLine(string.Format("Папка для поиска файлов: {0}", Folder));
				sb.AppendLine(string.Format("Включая вложенные папки: {0}", SubFolders ? "да" : "нет"));
				return sb.ToString();
			}
		}

		public bool Configured
		{
			// The plugin counts as configured only when the folder is non-empty and exists.
			get { return Folder.Length>0 && Directory.Exists(Folder); }
		}

		public void Prepare()
		{
		}

		public bool Aborted { get; set; }
	}
}
