using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.Bootstrap;

namespace Garletor.FileTypeSupport.Filters.Xhtml.Bootstrap
{
    internal static class XhtmlBootRegistry
    {
        /// <summary>
        /// A new container of the XML filter's services with the XHTML components added.
        /// </summary>
        public static IContainer Configure()
        {
            BootRegistry.RegisterAdditionalModules = builder =>
            {
                builder.RegisterType<XhtmlFileSniffer>();
                builder.RegisterType<XhtmlFileSnifferVerifier>();
                builder.RegisterType<XhtmlParser>();
                builder.RegisterType<XhtmlWriter>();
                builder.RegisterType<XhtmlValidator>();
            };
            return BootRegistry.Configure();
        }
    }
}
