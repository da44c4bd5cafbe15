/*
 * Uses SharpZipLib to unpack an archive into a temp folder named after the file. It also packs the
 * top-level files of a folder into a new archive.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
	public static class Zip
	{
		public static string Extract(string filePath)
		{
			var extractor = new FastZip();

			var extractionDirectoryName = Path.GetFileNameWithoutExtension(filePath);
			// For example, reports.zip extracts into the temp path's "reports" folder, so archives
			// with the same base name share that folder.
			var extractionDirectory = Path.Combine(Path.GetTempPath(), extractionDirectoryName);

			extractor.ExtractZip(filePath, extractionDirectory, null);

			return extractionDirectory;
		}

		public static void Compress(string directoryPath, string targetZip)
		{
			using (var fileOut = File.Create(targetZip))
			using (var s = new ZipOutputStream(fileOut))
			{
				byte[] bytes = null;

				EnsureBackwardsCompatibility(s);

				// Only files directly inside the folder are added, and subfolders are skipped.
				// Each file is read whole into memory and stored under its bare file name.
				foreach (var file in Directory.GetFiles(directoryPath))
				{
					using (var fs = File.OpenRead(file))
					{
						bytes = new byte[fs.Length];
						fs.Read(bytes, 0, bytes.Length);
					}

					var entry = new ZipEntry(Path.GetFileName(file));
					s.PutNextEntry(entry);

					s.Write(bytes, 0, bytes.Length);
				}

				s.Flush();
			}
		}

		/// <summary>
		/// Turning Zip64 off keeps the written entries in the classic zip format.
		/// </summary>
		private static void EnsureBackwardsCompatibility(ZipOutputStream zipOutputStream)
		{
			zipOutputStream.UseZip64 = UseZip64.Off;
		}
	}
}
