/*
 * Writes RESX files with the generic XML writer, initializing it with the same ResxParserSettings
 * type the parser uses.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.Resx.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Resx
{
	public class ResxWriter : GenericXmlWriter
	{
		public ResxWriter(IComponentContext componentContext) : base(componentContext)
		{
		}

        protected override XmlParserSettings InitializeParserSettings()
        {
            return new ResxParserSettings();
        }
    }
}
