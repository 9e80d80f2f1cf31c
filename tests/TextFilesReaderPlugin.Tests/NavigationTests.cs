/*
 * Tests moving through a folder's files as the host does. The three-file folder is read forward by
 * Host.Read, then backward from Last, then by jumps from either end. A one-file folder shows BOF
 * and EOF holding together.
 */
using System.Collections.Generic;
using System.Linq;
using WSInterfaces;
using Xunit;

namespace TextFilesReaderPlugin.Tests
{
	public class NavigationTests
	{
		[Fact]
		public void ReadsForwardAndBackwardAndAgainFromFirst()
		{
			ICollectionReaderPlugin reader = Host.Configure(Host.Folder("a.txt", Host.Bytes("один"), "b.txt", Host.Bytes("два"), "c.txt", Host.Bytes("три")), false);
			List<string> seen = Host.Read(reader).Select(i => i.Text).ToList();
			// The folder's order is the file system's: backward must be forward reversed.
			Assert.Equal(new[] { "два", "один", "три" }, seen.OrderBy(t => t));
			// Host.Read stops with the cursor on the third item, so Previous steps back to the
			// second.
			Assert.Equal(seen[1], reader.Previous().Text);

			List<string> back = new List<string>();
			for (IPluginDataObject item = reader.Last(); ; item = reader.Previous())
			{
				back.Add(item.Text);
				if (reader.BOF) break;
			}
			back.Reverse();
			Assert.Equal(seen, back);
			// Once at BOF, Previous is expected to give null rather than an item.
			Assert.Null(reader.Previous());

			// Jumping to Last first shows that First resets the cursor from any place.
			reader.Last();
			Assert.Equal(seen[0], reader.First().Text);
			Assert.Equal(seen[1], reader.Next().Text);
			Assert.False(reader.BOF);
			Assert.False(reader.EOF);
			reader.Last();
			Assert.Equal(seen[1], reader.Previous().Text);
			Assert.Equal(seen[2], reader.Next().Text);
		}

		[Fact]
		public void OneFileFolderEndsAfterItsFile()
		{
			ICollectionReaderPlugin reader = Host.Configure(Host.Folder("a.txt", Host.Bytes("один")), false);
			reader.Reset();
			Assert.Equal("один", reader.First().Text);
			Assert.True(reader.BOF && reader.EOF);
			// Next past the only item is expected to give an object with null Text, while Previous
			// before it gives null itself.
			Assert.Null(reader.Next().Text);
			Assert.Equal("один", reader.Last().Text);
			Assert.Null(reader.Previous());
		}
	}
}
