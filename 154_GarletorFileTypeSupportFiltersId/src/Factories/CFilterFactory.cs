/*
 * Creates document model resources and the filter's processors and services by name. A resource
 * name is first looked up in a small alias table. Otherwise it is read as a type name in
 * AResource's own assembly and namespace. Unknown, abstract or non-AResource types give null.
 * Every resource is constructed with the factory's single StringDeduplicator, so all resources
 * from one factory share it. Services come from a fixed table of constructors, and each request
 * builds a new object.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Filter;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Parser;

namespace Garletor.FileTypeSupport.Filters.Idml.Factories
{
    /// <summary>
    /// The filter's factory: the objects of the document model by the names the readers use (the type's name, or the
    /// element's for swatches, text defaults and index options), all sharing one string store, and the processors and
    /// services by their type's name.
    /// </summary>
    public class CFilterFactory : IFilterFactory
    {
        /// <summary>
        /// Lookups are ordinal and case-sensitive. Names not listed here go to the assembly lookup
        /// in CreatePhysicalInstance.
        /// </summary>
        private static readonly Dictionary<string, Type> ResourceAliases = new Dictionary<string, Type>(StringComparer.Ordinal)
        {
            { "Color", typeof(CColor) },
            { "TextDefault", typeof(CTextDefault) },
            { "IndexOptions", typeof(IndexOption) }
        };

        /// <summary>
        /// Each entry is a constructor delegate, not a cached object, so two calls with the same
        /// name return two instances.
        /// </summary>
        private static readonly Dictionary<string, Func<object>> Services = new Dictionary<string, Func<object>>(StringComparer.Ordinal)
        {
            { "CDataProcessor", () => new CDataProcessor() },
            { "CDocumentController", () => new CDocumentController() },
            { "CDocumentProcessor", () => new CDocumentProcessor() },
            { "CStoryProcessor", () => new CStoryProcessor() },
            { "CSpreadProcessor", () => new CSpreadProcessor() },
            { "CStyleProcessor", () => new CStyleProcessor() },
            { "FileInfoProcessor", () => new FileInfoProcessor() },
            { "CPackageService", () => new CPackageService() },
            { "CStyleBuilder", () => new CStyleBuilder() }
        };

        /// <summary>
        /// Passed to every resource's constructor. A resource type without a public constructor
        /// taking it makes Activator.CreateInstance throw.
        /// </summary>
        private readonly StringDeduplicator _deduplicator = new StringDeduplicator();

        public AResource CreatePhysicalInstance(string typeName)
        {
            Type type;
            if (!ResourceAliases.TryGetValue(typeName, out type))
            {
                // For example, "Story" is looked up as AResource's namespace plus ".Story". The
                // false argument gives null instead of an exception when no such type exists.
                type = typeof(AResource).Assembly.GetType(typeof(AResource).Namespace + "." + typeName, false);
            }
            if (type == null || type.IsAbstract || !typeof(AResource).IsAssignableFrom(type))
            {
                return null;
            }
            return (AResource)Activator.CreateInstance(type, _deduplicator);
        }

        public AResource CreatePhysicalInstance(string typeName, CResourceProcessor resourceProcessor)
        {
            var resource = CreatePhysicalInstance(typeName);
            // The resource is returned only when the type resolved, a processor was given and
            // InitFromEntry reported success. In every other case the created object is dropped
            // and null is returned.
            return resource != null && resourceProcessor != null && resource.InitFromEntry(resourceProcessor) ? resource : null;
        }

        public CBuildOutputVisitor CreateBuildOutputVisitor()
        {
            // The visitor keeps this factory, so any resources it creates share the same
            // deduplicator.
            return new CBuildOutputVisitor { Factory = this };
        }

        public object GetInstanceByName(string name)
        {
            Func<object> create;
            // An unknown name returns null and does not throw.
            return Services.TryGetValue(name, out create) ? create() : null;
        }
    }
}
