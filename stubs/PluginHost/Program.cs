// Stand-in for the host program that loads the plug-in, which can't be had here. It does the
// host's part and no more: creates the plug-in, opens its settings and reads the collection,
// printing what it gets.
using System;
using System.IO;
using System.Text;
using WSInterfaces;

namespace PluginHost
{
	class Program
	{
		[STAThread]
		static void Main()
		{
			Console.OutputEncoding = new UTF8Encoding(false);
			// The host keeps plugins/ beside itself; the plug-in's settings dialog saves there.
			Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "plugins"));
			IPlugin plugin = new TextFilesReaderPlugin.TextFilesReaderPlugin();
			Console.WriteLine("Name: {0}", plugin.Name);
			Console.WriteLine("Version: {0}", plugin.Version);
			Console.WriteLine("Author: {0}", plugin.Author);
			Console.WriteLine("Available: {0}", plugin.Available);
			Console.WriteLine("Icon: {0}x{1}", plugin.Icon.Width, plugin.Icon.Height);

			plugin.Configure();
			Console.WriteLine(plugin.TaskInfo);
			Console.WriteLine("Configured: {0}", plugin.Configured);
			if (!plugin.Configured)
			{
				Console.WriteLine("The plug-in is not configured: nothing to read.");
				return;
			}

			plugin.Prepare();
			ICollectionReaderPlugin reader = (ICollectionReaderPlugin)plugin;
			reader.Reset();
			Console.WriteLine("Count: {0}", reader.Count);
			Console.WriteLine("--- Forward");
			for (IPluginDataObject item = reader.First(); reader.Count > 0; item = reader.Next())
			{
				Print(item);
				if (reader.EOF) break;
			}
			Console.WriteLine("--- Backward");
			for (IPluginDataObject item = reader.Last(); reader.Count > 0; item = reader.Previous())
			{
				Print(item);
				if (reader.BOF) break;
			}
		}

		static void Print(IPluginDataObject item)
		{
			Console.WriteLine("[{0}] {1}", item.ID, item.Path);
			Console.WriteLine(item.Text);
		}
	}
}
