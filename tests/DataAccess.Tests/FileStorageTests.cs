/*
 * Round-trips files through ResourceProvider. Saving a path, a stream or several paths stores the
 * content under one resource and writes that resource's key into the owner's IdResource. Reading
 * writes the content back to a path, a stream or a folder, and deleting removes both the Resources
 * row and the stored bytes. The second test checks that an upload whose stream cannot be read
 * leaves neither a key on the owner nor a row behind.
 */
using System;
using System.IO;
using DataAccess.Entities;
using DataAccess.Providers;
using Xunit;

namespace DataAccess.Tests
{
	public class FileStorageTests
	{
		/// <summary>
		/// Сущность с ресурсом — её передаёт программа, вызывающая ResourceProvider.
		/// </summary>
		private class Owner : IResourcedEntity
		{
			/// <summary>
			/// Starts as null; SaveFile and SaveFiles set it to the key of the Resources row, and
			/// the tests read that key through .Value.
			/// </summary>
			public long? IdResource { get; set; }
		}

		/// <summary>
		/// Each call writes its file into a new directory named by Rows.Unique, so two files with
		/// the same name do not overwrite each other.
		/// </summary>
		private static string TempFile(string name, string text)
		{
			string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Rows.Unique("res"))).FullName;
			string path = Path.Combine(dir, name);
			File.WriteAllText(path, text);
			return path;
		}

		[Fact]
		public void FilesGoToServerAndComeBack()
		{
			// Файл с диска: строка Resources с именем файла и байты на сервере.
			var fromFile = new Owner();
			ResourceProvider.SaveFile(fromFile, TempFile("protocol.txt", "протокол"));
			// The row keeps only the bare file name, not the temporary directory it was read from.
			Assert.Equal("protocol.txt", Resource.SingleOrDefault(o => o.Id == fromFile.IdResource.Value).Name);
			string back = Path.Combine(Path.GetTempPath(), Rows.Unique("back"));
			ResourceProvider.GetFile(back, fromFile);
			Assert.Equal("протокол", File.ReadAllText(back));

			// Поток.
			var fromStream = new Owner();
			// Bytes such as 0, 250 and 255 show that stream content comes back byte for byte and
			// is not treated as text.
			var bytes = new byte[] { 0, 1, 2, 250, 255 };
			ResourceProvider.SaveFile(fromStream, new MemoryStream(bytes), "data.bin");
			var received = new MemoryStream();
			ResourceProvider.GetFile(received, fromStream);
			Assert.Equal(bytes, received.ToArray());

			// Два файла под одним ресурсом.
			var several = new Owner();
			ResourceProvider.SaveFiles(several, new[] { TempFile("a.txt", "A"), TempFile("b.txt", "B") });
			// With several files, the row name is the file names joined by commas in the order
			// passed, here "a.txt,b.txt".
			Assert.Equal("a.txt,b.txt", Resource.SingleOrDefault(o => o.Id == several.IdResource.Value).Name);
			string folder = Path.Combine(Path.GetTempPath(), Rows.Unique("folder"));
			// GetFiles recreates each file under the folder using its own name, so both files can
			// be read back by name.
			ResourceProvider.GetFiles(folder, several);
			Assert.Equal("A", File.ReadAllText(Path.Combine(folder, "a.txt")));
			Assert.Equal("B", File.ReadAllText(Path.Combine(folder, "b.txt")));

			// Удаление убирает и файл, и строку.
			long id = fromStream.IdResource.Value;
			ResourceProvider.DeleteFile(fromStream);
			Assert.False(Resource.Exists(o => o.Id == id));
			// The overloads that take a bare key also fail once the resource is gone, so the bytes
			// are removed and not just the row.
			Assert.ThrowsAny<Exception>(() => ResourceProvider.GetFile(new MemoryStream(), id));
			ResourceProvider.DeleteFile(several);
			Assert.ThrowsAny<Exception>(() => ResourceProvider.GetFiles(folder, several.IdResource.Value));
		}

		[Fact]
		public void FailedUploadRemovesNewRow()
		{
			var owner = new Owner();
			var unreadable = new MemoryStream(new byte[] { 1 });
			// A disposed stream throws on any read, so SaveFile fails during the upload; the
			// asserts below require that the owner's key stays null and that no row with this name
			// remains.
			unreadable.Dispose();
			string name = Rows.Unique("broken");

			Assert.ThrowsAny<Exception>(() => ResourceProvider.SaveFile(owner, unreadable, name));

			Assert.Null(owner.IdResource);
			Assert.False(Resource.Exists(o => o.Name == name));
		}
	}
}
