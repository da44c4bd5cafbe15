/*
 * Parses an arbitrary XML file that has no predefined rules. Before matching, it generates parser
 * settings from the file's own content and merges their rules into the parser's settings. It then
 * loads rule matches from the start of the stream, passing an empty namespace list.
 */
using System.Collections.Generic;
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.Core;
using Garletor.FileTypeSupport.Filters.Xml.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml
{
	public class GenericXmlParser : XmlParser
	{
		private readonly XmlSettingsAutoGenerator _xmlSettingsAutoGenerator;

		public GenericXmlParser(IComponentContext componentContext)
			: base(componentContext)
		{
			// Resolved from the container once, when the parser is constructed.
			_xmlSettingsAutoGenerator = componentContext.Resolve<XmlSettingsAutoGenerator>();
		}

		protected override XmlParserSettings InstantiateParserSettings()
		{
			return new XmlParserSettings();
		}

		protected override void ProcessParserRules(System.IO.Stream inputStream, System.Text.Encoding fileEncoding)
		{
            // Generating the settings reads the stream.
            var xmlParserSettings = _xmlSettingsAutoGenerator.Generate(inputStream, fileEncoding);

            // Reset the input stream to ensure we have a clean start when we actually process the file
            inputStream.Seek(0, System.IO.SeekOrigin.Begin);

			XmlParserSettings.AddParserRules(xmlParserSettings);

			LoadParserRuleMatchResults(inputStream, fileEncoding, new List<XmlNamespace>());
		}
	}
}
