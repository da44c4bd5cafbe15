namespace Garletor.TranslationStudio.Packaging.Convertors.TeamWorks.PackageAccess
{
	using System.IO;
	using System.IO.Compression;

	/// <summary>
	/// Zip access in the current zip format; reads answer false where the package is not a zip it can read.
	/// </summary>
	internal class ZipUtil86
	{
		/// <summary>
		/// Copies the entry's bytes into the stream; false when the package or the entry cannot be read.
		/// </summary>
		public static bool CopyEntryToStream(string packageFileName, string entryName, Stream stream)
		{
			try
			{
				ZipUtil.CopyEntryToStream(packageFileName, entryName, stream);
				return true;
			}
			catch (InvalidDataException)
			{
				return false;
			}
			catch (FileNotFoundException)
			{
				return false;
			}
		}

		/// <summary>
		/// Extracts every entry into the folder; false when the package cannot be read.
		/// </summary>
		public static bool UnZip(string packageFileName, string packageDir)
		{
			try
			{
				ZipUtil.UnZip(packageFileName, packageDir);
				return true;
			}
			catch (InvalidDataException)
			{
				return false;
			}
		}

		public static void Zip(string packageFolder, string packageFileName)
		{
			ZipUtil.Zip(packageFolder, packageFileName);
		}
	}
}
