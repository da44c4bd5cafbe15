namespace Garletor.TranslationStudio.Packaging.Convertors.TeamWorks.PackageAccess
{
	using System.IO;

	internal class ZipPackage
	{
		/// <summary>
		/// isZip84 reports which library read the entry; pass it back to Zip so the package is
		/// rewritten in the same format.
		/// </summary>
		public static Stream GetStream(string packageFileName, string entryName, out bool isZip84)
		{
			isZip84 = false;
			MemoryStream stream = new MemoryStream();
			//
			// Instead of looking at package version (this could create performance problem if the package
			// is huge), we try to get the stream with new ICSharpCode.SharpZipLib 0.86.0. If this fails 
			// we then try to get it with the older ICSharpCode.SharpZipLib 0.84.0. 
			//
			if(!ZipUtil86.CopyEntryToStream(packageFileName, entryName, stream))
			{
				isZip84 = true;
				// The same stream is reused, so any bytes the failed 86 attempt wrote stay ahead
				// of this copy.
				ZipUtil.CopyEntryToStream(packageFileName, entryName, stream);
			}
			// Rewinds so callers read from the start instead of the end left by the copy.
			stream.Position = 0;

			return  stream;
		}
		
		public static void Zip(string packageFolder, string packageFileName, bool isZip84)
		{
			if(isZip84)
			{
				ZipUtil.Zip(packageFolder, packageFileName);
			}
			else
			{
				ZipUtil86.Zip(packageFolder, packageFileName);
			}
		}

		/// <summary>
		/// UnZip the input package. We first try to unzip it with new SharpZipLib 86 then old SharpZipLib 84. If the unzip
		/// with SharpZipLib 86 fails and succeeds with old SharpZipLib we need to rezip it with SharpZipLib 86.
		/// </summary>
		/// <param name="packageFileName"></param>
		/// <param name="packageDir"></param>
		/// <returns></returns>
		public static bool UnZip(string packageFileName, string packageDir)
		{
			bool isOk = ZipUtil86.UnZip(packageFileName , packageDir);
			// A true result means the 86 unzip failed, the 84 one was used, and the caller must
			// repackage.
			if(!isOk)
			{
				//
				// If the Zip fails we try with older ICSharpCode.SharpZipLib 0.84.0
				//
                ZipUtil.UnZip(packageFileName , packageDir);
				//
				// Since we successfully unzip using ICSharpCode.SharpZipLib 0.84.0 
				// we need to re-zip the package using ICSharpCode.SharpZipLib 0.86.0 
				// to preserve the original zip format. It does not matter for WorkAround
				// packages since they do not care what is inside. Only TM, TB and TBX         
				// packages use those. Packaging is shared by many other plugins.
				//
                return true;
			}
			//
			// It is OK, this package does not need to be repackaged using ICSharpCode.SharpZipLib 0.84.0.
			//
			return false;
		}
	}
}
