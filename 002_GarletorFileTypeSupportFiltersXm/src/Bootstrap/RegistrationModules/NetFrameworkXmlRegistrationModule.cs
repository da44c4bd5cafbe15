/*
 * Binds six .NET Framework XML implementations to the Core interfaces: validation readers, node
 * readers, node identifiers, node writers, XPath node selectors and node selectors. Each
 * registration is exposed only through its interface, so code resolving the concrete class would
 * fail. None sets a lifetime, so Autofac's default applies and a new instance is made per
 * dependency.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.NetFramework;
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Writer;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection;

namespace Garletor.FileTypeSupport.Filters.Xml.Bootstrap.RegistrationModules
{
    internal class NetFrameworkXmlRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Because .As<> replaces the default self-registration, depend on
            // IValidationReaderFactory, not XmlValidationReaderFactory; the same holds for every
            // binding below.
            builder.RegisterType<XmlValidationReaderFactory>()
                .As<IValidationReaderFactory>();

            builder.RegisterType<XmlNodeReaderFactory>()
                .As<IXmlNodeReaderFactory>();

            builder.RegisterType<XmlNodeIdentifierFactory>()
                .As<INodeIdentifierFactory>();

            builder.RegisterType<XmlNodeWriterFactory>()
                .As<IXmlNodeWriterFactory>();

            builder.RegisterType<XPathNodeSelectorFactory>()
                .As<IXPathNodeSelectorFactory>();

            builder.RegisterType<NodeSelectorFactory>()
                .As<INodeSelectorFactory>();
        }
    }
}
