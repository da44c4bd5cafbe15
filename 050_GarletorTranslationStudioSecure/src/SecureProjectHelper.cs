using System;
using System.IO;
using System.Text;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Secure
{
	public static class SecureProjectHelper
	{
		/// <summary>
		/// Restarts Studio with the /secure directive so that it opens the package in secure mode.
		/// </summary>
		public static bool OpenPackageInSecureMode(string packageFilePath) => 
			StudioPlatform.Studio.Restart(new[] { "/secure", $"/openpackage \"{packageFilePath}\"" });

		/// <summary>
		/// Restarts Studio with the /secure directive so that it opens the project in secure mode.
		/// </summary>
		public static bool OpenProjectInSecureMode(string projectFilePath) => 
			StudioPlatform.Studio.Restart(new[] { "/secure", $"/openproject \"{projectFilePath}\"" });
		
		/// <summary>
		/// Checks for the presence of an <see cref="GarletorXliffEncryptionHeader"/>
		/// by slurping the first couple of bytes of the files into a string and comparing
		/// </summary>
		/// <param name="filePaths">Paths to source files in (*.sdlxliff) format</param>
		/// <returns>True if at least one file has the encrypted header.</returns>
		public static bool ContainsEncryptedSdlxliff(string[] filePaths)
		{
			foreach (var filePath in filePaths)
			{
				// Only files ending in .sdlxliff, in any letter case, are opened; all other paths
				// are skipped without being read.
				if (filePath.EndsWith(GarletorXliffFileExtension, StringComparison.OrdinalIgnoreCase))
				{
					using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
					{
						var bytes = new byte[GarletorXliffEncryptionHeader.Length];

						// A single Read may return fewer bytes than requested, so a short file or
						// short read never counts as a match.
						var bytesRead = stream.Read(bytes, 0, GarletorXliffEncryptionHeader.Length);

						if (bytesRead == GarletorXliffEncryptionHeader.Length)
						{
							// The bytes are decoded as ASCII and compared ordinally with the
							// header constant, so the match is case sensitive.
							var possibleHeader = Encoding.ASCII.GetString(bytes);

							if (possibleHeader.Equals(GarletorXliffEncryptionHeader))
							{
								// Returns at the first match, so any files after it are never
								// opened.
								return true;
							}
						}
					}
				}
			}

			// An empty array, or one holding no matching .sdlxliff file, yields false.
			return false;
		}

		private const string GarletorXliffEncryptionHeader = "GARLETOR:SDLXLIFF-HEADER";
		private const string GarletorXliffFileExtension = ".sdlxliff";
	}
}
