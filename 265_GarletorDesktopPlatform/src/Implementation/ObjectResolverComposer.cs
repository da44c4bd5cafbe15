using System.Linq;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform.Implementation
{
    /// <summary>
    /// Creates types and objects composed of given types
    /// </summary>
    public class ObjectResolverComposer : IObjectResolver
    {
        #region Private Members
        /// <summary>
        /// Enumerated on every call, so a lazy sequence is re-evaluated each time and its order
        /// sets which resolver wins.
        /// </summary>
        private readonly System.Collections.Generic.IEnumerable<IObjectResolver> _resolvers;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor that injects collection of object resolvers
        /// </summary>
        /// <param name="resolvers">Collection of resolvers</param>
        public ObjectResolverComposer(System.Collections.Generic.IEnumerable<IObjectResolver> resolvers)
        {
            _resolvers = resolvers;
        }
        #endregion

        #region IObjectResolver Implementation
        /// <summary>
        /// Always returns True because it is the last implementation the resolvers pipeline
        /// </summary>
        /// <param name="objectType">Object type</param>
        /// <returns>always True</returns>
        public bool CanResolve(System.Type objectType)
        {
            return true;
        }

        /// <summary>
        /// Looks trough all resolvers, when the first resolver that can resolve the type is found
        /// an object of that type is created
        /// </summary>
        /// <param name="objectType">Object type</param>
        /// <param name="attributeElement">Associated XML</param>
        /// <returns>Object of that type</returns>
        public object CreateObject(System.Type objectType, System.Xml.Linq.XElement attributeElement = null)
        {
            // The first resolver in sequence order whose CanResolve returns true is used; later
            // ones are never asked.
            var resolver = _resolvers.FirstOrDefault(r => r.CanResolve(objectType));
            if (resolver == null)
            {
                // Reached when the sequence is empty or no resolver accepts the type; the message
                // includes the type name.
                throw new System.Exception(string.Format(StringResources.PluginDeserializer_ObjectResolverNotFound, objectType));
            }

            // The XML element is passed through unchanged, including null when the caller omitted
            // it.
            return resolver.CreateObject(objectType, attributeElement);
        }
        #endregion
    }
}
