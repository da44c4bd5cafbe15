/*
 * Holds a termbase definition's fields and languages through the base Definition and keeps the
 * provider's catalog XML, which ToString returns unchanged instead of a formatted description.
 */
using System.Collections.Generic;

using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Terminology.Common
{
	internal class ProviderTermbaseDefinition : Definition
	{
		private readonly string _catalogXml;

		public ProviderTermbaseDefinition(IEnumerable<DescriptiveField> fields, IEnumerable<DefinitionLanguage> languages, string catalogXml)
			: base(fields, languages)
		{
			_catalogXml = catalogXml;
		}

		public override string ToString()
		{
			// Return the raw catalog XML.
			return _catalogXml;
		}
	}
}
