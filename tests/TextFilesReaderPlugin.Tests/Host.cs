using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WSInterfaces;
using Xunit;

// The dialogs and the plug-in's settings file are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TextFilesReaderPlugin.Tests
{
	/// <summary>
	/// Does the host's part for the tests: configures the plug-in through its own Configure(),
	/// answering the open ConfigForm as a person would.
	/// </summary>
	internal static class Host
	{
		public static TextFilesReaderPlugin Configure(string folder, bool subFolders, bool preserveHtml = false, params string[] unticked)
		{
			return Configure(new TextFilesReaderPlugin(), folder, subFolders, preserveHtml, unticked);
		}

		public static TextFilesReaderPlugin Configure(TextFilesReaderPlugin plugin, string folder, bool subFolders, bool preserveHtml = false, params string[] unticked)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
			EventHandler answer = null;
			answer = (s, e) =>
			{
				ConfigForm form = Application.OpenForms.OfType<ConfigForm>().FirstOrDefault();
				if (form == null) return;
				Application.Idle -= answer;
				form.Folder = folder;
				form.SubFolders = subFolders;
				((CheckBox)Control(form, "cbPreserveFormatting")).Checked = preserveHtml;
				CheckedListBox lb = (CheckedListBox)Control(form, "lbExtensions");
				foreach (string mask in unticked) lb.SetItemChecked(lb.Items.IndexOf(mask), false);
				((Button)Control(form, "btnOK")).PerformClick();
			};
			Application.Idle += answer;
			plugin.Configure();
			return plugin;
		}

		/// <summary>
		/// Where ConfigForm saves its settings: the host's plugins/ folder, found as ConfigForm
		/// finds it. Mono's test domain gives its base directory without a trailing separator, so
		/// here the folder stands as "net48plugins" beside the test assembly's folder.
		/// </summary>
		public static readonly string ConfigFile = AppDomain.CurrentDomain.BaseDirectory + "plugins/TextFilesReaderPlugin.conf";

		public static Control Control(Form form, string name)
		{
			return form.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// The text in the given code page, UTF-8 unless told.
		/// </summary>
		public static byte[] Bytes(string text, int codePage = 65001)
		{
			return Encoding.GetEncoding(codePage).GetBytes(text);
		}

		/// <summary>
		/// Every item of the collection, read forward as the host reads it.
		/// </summary>
		public static List<IPluginDataObject> Read(ICollectionReaderPlugin reader)
		{
			reader.Reset();
			List<IPluginDataObject> items = new List<IPluginDataObject>();
			for (IPluginDataObject item = reader.First(); reader.Count > 0; item = reader.Next())
			{
				items.Add(item);
				if (reader.EOF) break;
			}
			return items;
		}

		/// <summary>
		/// A new temporary folder holding the given files, as pairs of a relative path and its bytes.
		/// </summary>
		public static string Folder(params object[] files)
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			for (int i = 0; i < files.Length; i += 2)
			{
				string fn = Path.Combine(folder, (string)files[i]);
				Directory.CreateDirectory(Path.GetDirectoryName(fn));
				File.WriteAllBytes(fn, (byte[])files[i + 1]);
			}
			return folder;
		}
	}
}
