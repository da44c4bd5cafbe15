/*
 * Container that adds a string-keyed dictionary of resources for lookup by key.
 */
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Common;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized
{
    class ResourceContainer : AbstractContainer
    {
        public IDictionary<string, AbstractResource> ChildCollection { get; set; }
    }
}
