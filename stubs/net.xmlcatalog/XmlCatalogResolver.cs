// Stand-in for net.xmlcatalog.XmlCatalogResolver (an XML catalog resolver library): resolves the external files a
// document names (DTDs, schemas, entities) to the local files it is given, matched by file name; anything else is
// resolved as usual.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace net.xmlcatalog
{
	public class XmlCatalogResolver : XmlUrlResolver
	{
		private readonly List<string> _files;

		/// <param name="files">Full paths of the local files that stand for the documents' external references.</param>
		public XmlCatalogResolver(List<string> files)
		{
			_files = files ?? new List<string>();
		}

		public override Uri ResolveUri(Uri baseUri, string relativeUri)
		{
			var local = FindLocalFile(relativeUri);
			return local != null ? new Uri(local) : base.ResolveUri(baseUri, relativeUri);
		}

		private string FindLocalFile(string reference)
		{
			if (string.IsNullOrEmpty(reference))
			{
				return null;
			}
			string name = reference.Replace('\\', '/');
			name = name.Substring(name.LastIndexOf('/') + 1);
			if (name.Length == 0)
			{
				return null;
			}
			return _files.FirstOrDefault(f => string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase) && File.Exists(f));
		}
	}
}
