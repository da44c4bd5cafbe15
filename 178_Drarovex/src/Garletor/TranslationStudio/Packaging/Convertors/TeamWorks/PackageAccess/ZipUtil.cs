namespace Garletor.TranslationStudio.Packaging.Convertors.TeamWorks.PackageAccess
{
	using System.IO;
	using System.IO.Compression;

	/// <summary>
	/// Zip access for packages in the older zip format; failures throw.
	/// </summary>
	internal class ZipUtil
	{
		/// <summary>
		/// Copies the entry's bytes into the stream; throws FileNotFoundException when the package has no such entry.
		/// </summary>
		public static void CopyEntryToStream(string packageFileName, string entryName, Stream stream)
		{
			using (var archive = ZipFile.OpenRead(packageFileName))
			{
				var entry = archive.GetEntry(entryName.Replace('\\', '/'))
					?? throw new FileNotFoundException("No entry " + entryName + " in " + packageFileName);
				using (var entryStream = entry.Open())
				{
					entryStream.CopyTo(stream);
				}
			}
		}

		public static void UnZip(string packageFileName, string packageDir)
		{
			using (var archive = ZipFile.OpenRead(packageFileName))
			{
				foreach (var entry in archive.Entries)
				{
					var path = Path.Combine(packageDir, entry.FullName.Replace('\\', '/'));
					if (entry.FullName.EndsWith("/"))
					{
						Directory.CreateDirectory(path);
						continue;
					}
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					entry.ExtractToFile(path, true);
				}
			}
		}

		/// <summary>
		/// Zips the folder's contents (not the folder itself) into the package, replacing it.
		/// </summary>
		public static void Zip(string packageFolder, string packageFileName)
		{
			if (File.Exists(packageFileName))
			{
				File.Delete(packageFileName);
			}
			ZipFile.CreateFromDirectory(packageFolder, packageFileName);
		}
	}
}
