// Stand-in for the host program's interface assembly WSInterfaces, which can't be had here.
// It holds only what TextFilesReaderPlugin uses: the plug-in contract that the host calls and
// the data object that the plug-in hands back for each item of the collection.
using System.Drawing;

namespace WSInterfaces
{
	/// <summary>
	/// A settings screen that a plug-in may give the host; none of its members is called.
	/// </summary>
	public interface IConfigScreen
	{
	}

	/// <summary>
	/// What the host asks of every plug-in.
	/// </summary>
	public interface IPlugin
	{
		string Name { get; }
		string Version { get; }
		string Author { get; }
		Bitmap Icon { get; }
		bool Available { get; }
		IConfigScreen ConfigScreen { get; }
		string TaskInfo { get; }
		bool Configured { get; }
		void Configure();
		void Prepare();
		bool Aborted { get; set; }
	}

	/// <summary>
	/// One item of a collection: its text, its path and its number.
	/// </summary>
	public interface IPluginDataObject
	{
		string Text { get; set; }
		string Path { get; set; }
		int ID { get; set; }
	}

	public class PluginDataObject : IPluginDataObject
	{
		public string Text { get; set; }
		public string Path { get; set; }
		public int ID { get; set; }
	}

	/// <summary>
	/// A plug-in that reads a collection item by item.
	/// </summary>
	public interface ICollectionReaderPlugin
	{
		void Reset();
		IPluginDataObject First();
		IPluginDataObject Next();
		IPluginDataObject Previous();
		IPluginDataObject Last();
		bool BOF { get; }
		bool EOF { get; }
		int Count { get; }
	}
}
