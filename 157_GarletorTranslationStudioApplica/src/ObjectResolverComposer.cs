/*
 * Forwards each creation request to the first resolver in the given sequence whose CanResolve
 * accepts the type, so sequence order decides precedence when several match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Garletor.Core.PluginFramework;

namespace Garletor.TranslationStudio.Application
{
    public class ObjectResolverComposer : IObjectResolver
    {
        private readonly IEnumerable<IObjectResolver> _resolvers;

        public ObjectResolverComposer(IEnumerable<IObjectResolver> resolvers)
        {
            _resolvers = resolvers;
        }

        public bool CanResolve(Type objectType)
        {
            // Claims every type, so a type no inner resolver accepts is only reported when
            // CreateObject throws.
            return true;
        }

        public object CreateObject(Type objectType, XElement attributeElement = null)
        {
            IObjectResolver resolver = _resolvers.FirstOrDefault(r => r.CanResolve(objectType));
            if (resolver == null)
            {
                throw new Exception(string.Format(StringResources.PluginDeserializer_ObjectResolverNotFound, objectType));
            }

            return resolver.CreateObject(objectType, attributeElement);
        }
    }
}
