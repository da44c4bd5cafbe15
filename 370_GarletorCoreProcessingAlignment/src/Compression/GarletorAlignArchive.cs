using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Garletor.Core.Processing.Alignment.Compression
{
	/// <summary>
	/// An alignment or retrofit file is a zip archive of named entries (the alignments, the aligned content). Writing
	/// goes to a temporary file first, so an existing file is replaced only by a complete one.
	/// </summary>
	public static class GarletorAlignArchive
	{
		/// <summary>
		/// Writes the entries, each by its writer, to a new archive at path.
		/// </summary>
		public static void Write(string path, IEnumerable<KeyValuePair<string, Action<Stream>>> entries)
		{
			string directory = Path.GetDirectoryName(Path.GetFullPath(path));
			if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
			{
				Directory.CreateDirectory(directory);
			}
			string temporary = path + ".tmp";
			using (FileStream file = new FileStream(temporary, FileMode.Create, FileAccess.Write))
			using (ZipArchive archive = new ZipArchive(file, ZipArchiveMode.Create))
			{
				foreach (KeyValuePair<string, Action<Stream>> entry in entries)
				{
					using (Stream stream = archive.CreateEntry(entry.Key).Open())
					{
						entry.Value(stream);
					}
				}
			}
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			File.Move(temporary, path);
		}

		/// <summary>
		/// Reads an entry of the archive; false when the archive has no such entry.
		/// </summary>
		public static bool Read(string path, string entryName, Action<Stream> reader)
		{
			using (ZipArchive archive = ZipFile.OpenRead(path))
			{
				ZipArchiveEntry entry = archive.GetEntry(entryName);
				if (entry == null)
				{
					return false;
				}
				using (Stream stream = entry.Open())
				{
					reader(stream);
				}
				return true;
			}
		}

		/// <summary>
		/// Copies an entry of the archive to a file.
		/// </summary>
		public static bool Extract(string path, string entryName, string destinationPath)
		{
			return Read(path, entryName, stream =>
			{
				using (FileStream file = new FileStream(destinationPath, FileMode.Create, FileAccess.Write))
				{
					stream.CopyTo(file);
				}
			});
		}
	}
}
