using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
	/// <summary>
	/// This class is a bridge to access alignment editor to open retrofit alignment file
	/// </summary>
	internal class GotoRetrofit
	{
		private const string ImplTypeSpecTemplate = "Garletor.TranslationStudio.AlignmentEditor.GotoRetrofitAlignment, Garletor.TranslationStudio.AlignmentEditor, Version={0}, Culture=neutral, PublicKeyToken=c28cdb26c445c888";

		/// <summary>
		/// Represents a bridge to access plugins to open retrofit file
		/// </summary>
		private readonly IGotoRetrofitAlignment _gotoRetrofitAlignment;

		public GotoRetrofit()
		{
			// The type is named with this assembly's own version, so the alignment editor assembly
			// must carry the same version to be found.
			var implTypeSpec = String.Format(ImplTypeSpecTemplate, Assembly.GetExecutingAssembly().GetName().Version);
			var type = Type.GetType(implTypeSpec);
			_gotoRetrofitAlignment = (IGotoRetrofitAlignment) Activator.CreateInstance(type);
		}

		/// <summary>
		/// Opens retrofit file
		/// </summary>
		public void OpenRetrofitFile(string retrofitFilePath)
		{
			_gotoRetrofitAlignment.OpenRetrofitAlignment(retrofitFilePath);
		}

		/// <summary>
		/// Opens the retrofit folder and select the Retrofit files
		/// </summary>
		public void GotoRetrofitFolder(string[] retrofitFilePaths)
		{
			var getfolder = GetCommonFolder(retrofitFilePaths);
			if (string.IsNullOrEmpty(getfolder) || !Directory.Exists(getfolder))
				return;

			// Starting a folder path opens it in the system file browser.
			Process.Start(getfolder);
		}

		/// <summary>
		/// Retrieves the common folder from an array of retrofit files
		/// </summary>
		private string GetCommonFolder(string[] filePaths)
		{
			if (filePaths.Length == 0)
				return null;

			for (var i = 0; i < filePaths[0].Length; i++)
			{
				var theChar = filePaths[0][i];

				// Paths are compared character by character, ignoring case; a shorter path ends
				// the match.
				for (var j = 1; j < filePaths.Length; j++)
					if (i >= filePaths[j].Length || char.ToUpper(theChar) != char.ToUpper(filePaths[j][i]))
					{
						if (i == 0)
							break;

						var path = filePaths[0].Substring(0, i);
						if (path.EndsWith("\\") || path.EndsWith("/"))
							return path;

						// A prefix that stops mid-name is cut back to its folder, e.g.
						// "C:\a\b1.garletor" and "C:\a\b2.garletor" share "C:\a\b", giving "C:\a".
						path = Path.GetDirectoryName(path);
						if (string.IsNullOrEmpty(path))
							break;

						return path;
					}
			}

			// Reached when every other path matches the whole first path, or only one path is
			// given.
			return Path.GetDirectoryName(filePaths[0]);
		}
	}
}
