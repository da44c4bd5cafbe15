/*
 * Adapts a SimpleInjector container as a resolver: a type is resolvable only when the container
 * has a registration for it.
 */
using System;
using System.Xml.Linq;
using Garletor.Core.PluginFramework;
using SimpleInjector;

namespace Garletor.TranslationStudio.Application
{
    public class SimpleInjectorObjectResolver : IObjectResolver
    {
        private readonly Container _container;

        public SimpleInjectorObjectResolver(Container container)
        {
            _container = container;
        }

        public bool CanResolve(Type objectType)
        {
            return _container.GetRegistration(objectType) != null;
        }

        public object CreateObject(Type objectType, XElement attributeElement = null)
        {
            // The XML element is ignored; the container alone builds the object.
            return _container.GetInstance(objectType);
        }
    }
}
