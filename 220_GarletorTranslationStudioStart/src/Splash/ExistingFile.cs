/*
 * Holds the path and codepage of a file chosen from disk.
 */
using System.IO;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Start.Splash
{
	public sealed class ExistingFile : IChosenFile
	{
		private string _path;
		private Codepage _codepage;

		public ExistingFile(string path, Codepage codepage)
		{
			_path = path;
			_codepage = codepage;
		}

		public string FullPath => _path;

		public string Name => Path.GetFileName(_path);

		/// <summary>
		/// True only when a codepage was given and it reports itself valid.
		/// </summary>
		public bool HasCodege
		{
			get { return _codepage != null && _codepage.IsValid; }
		}

		public Codepage Codepage => _codepage;
	}
}
