using System;
using System.Xml.Linq;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Creates objects through their parameterless constructor; the last resolver of a chain,
    /// for the types no container knows.
    /// </summary>
    public class DefaultObjectResolver : IObjectResolver
    {
        public bool CanResolve(Type objectType)
        {
            return !objectType.IsAbstract && (objectType.IsValueType || objectType.GetConstructor(Type.EmptyTypes) != null);
        }

        public object CreateObject(Type objectType, XElement attributeElement = null)
        {
            return Activator.CreateInstance(objectType);
        }
    }
}
