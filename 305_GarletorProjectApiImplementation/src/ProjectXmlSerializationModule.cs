/*
 * Wires the XML project serializers into the dependency container: Initialize routes through
 * MinimumAPIFunctionality, which maps four serializer interfaces to their implementations, and
 * StartServices adds nothing.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi.Xml;

namespace Garletor.ProjectApi.Implementation.XmlSerialization
{
    [ExcludeFromCodeCoverage]
    public class ProjectXmlSerializationModule : IModule
    {
        public void Initialize(IContainer container)
        {
            MinimumAPIFunctionality(container);
        }

        /// <summary>
        /// Specifies the minimum functionality
        /// </summary>
        public void MinimumAPIFunctionality(IContainer container)
        {
            // Only this serializer is registered as a singleton, so one instance is shared by
            // every resolver.
            container.Register<IXmlProjectSerializer, XmlProjectSerializer>(Lifestyle.Singleton);
            // No lifestyle is passed here or below, so the container's default applies.
            container.Register<IXmlPackageProjectSerializer, XmlPackageProjectSerializer>();
            container.Register<IXmlProjectServerSerializer, XmlProjectServerSerializer>();
            container.Register<IXmlProjectTemplateSerializer, XmlProjectTemplateSerializer>();
        }

        /// <summary>
        /// Left empty because there are no services to start.
        /// </summary>
        public void StartServices(IContainer container)
        {
        }
    }
}
