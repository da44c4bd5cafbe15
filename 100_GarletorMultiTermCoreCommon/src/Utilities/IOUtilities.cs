using System;
using System.IO;

namespace Garletor.MultiTerm.Core.Common.Utilities
{
	/// <summary>
	/// Files of the terminology client: the sample termbases it comes with, and whether a termbase file can be written.
	/// </summary>
	public static class IOUtilities
	{
		/// <summary>
		/// The folder the user's termbases are opened from by default (Drarovex\MultiTerm under My Documents).
		/// </summary>
		public static string DefaultTermbaseFolder
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Drarovex", "MultiTerm"); }
		}

		/// <summary>
		/// The sample termbases installed with the program (its Samples folder).
		/// </summary>
		public static string SampleTermbaseFolder
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Samples"); }
		}

		/// <summary>
		/// Copies the sample termbases into the user's termbase folder, once: a termbase already there (the user may
		/// have changed it) is not copied over. Nothing happens when the program has no samples.
		/// </summary>
		public static void CopySampleTermbases()
		{
			if (!Directory.Exists(SampleTermbaseFolder))
			{
				return;
			}
			foreach (string sample in Directory.GetFiles(SampleTermbaseFolder, "*.sdltb"))
			{
				string target = Path.Combine(DefaultTermbaseFolder, Path.GetFileName(sample));
				if (File.Exists(target))
				{
					continue;
				}
				Directory.CreateDirectory(DefaultTermbaseFolder);
				File.Copy(sample, target);
			}
		}

		public static bool IsFileReadOnly(string path)
		{
			return new FileInfo(path).IsReadOnly;
		}
	}
}
