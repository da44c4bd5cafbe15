// Stand-in for Localization.Xliff.OM.Core.XliffDocument (XLIFF 2.0 object model): a whole XLIFF 2 document.
using System.Collections.Generic;

namespace Localization.Xliff.OM.Core
{
	public class XliffDocument : XliffElement, ISelectNavigable
	{
		public XliffDocument()
		{
		}

		public XliffDocument(string sourceLanguage)
		{
			SourceLanguage = sourceLanguage;
		}

		public string Version { get; set; } = "2.0";

		public string SourceLanguage { get; set; }

		/// <summary>
		/// Null when the document names no target language.
		/// </summary>
		public string TargetLanguage { get; set; }

		public Preservation Space { get; set; }

		public IList<File> Files { get; } = new List<File>();

		/// <summary>
		/// Finds an element by an absolute path ("#/f=f1/u=u1/n=1"); a relative path is tried in each file in turn.
		/// </summary>
		public object Select(string path)
		{
			return Selector.SelectFromDocument(this, path);
		}
	}
}
