using System;
using System.Linq;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Exceptions;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Resources;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff
{
	internal class MxliffSniffer : Sniffer
	{
		public MxliffSniffer(IFileService fileService, IOutputAdapter outputAdapter) : base(fileService, outputAdapter)
		{
		}

		/// <summary>
		/// Rejects files that declare a "garletor" namespace prefix. Files that lack the exact mxlf
		/// 2.0 namespace URI are also rejected, and that URI is compared ordinally, so case
		/// matters.
		/// </summary>
		protected override void ValidateGarletorXliffNamespace(XmlTextReader reader)
		{
			var nameSpaces = reader.GetNamespacesInScope(XmlNamespaceScope.ExcludeXml);

			if (nameSpaces.ContainsKey("garletor"))
			{
				throw new XliffException(StringResources.GARLETOR_Xliff_Process_Exception);
			}

			if (!nameSpaces.Any(item => string.Equals("http://www.memsource.com/mxlf/2.0", item.Value, StringComparison.Ordinal)))
			{
				throw new XliffException(StringResources.Sniffer_Xliff_Version_2_Not_Supported);
			}
		}
	}
}
