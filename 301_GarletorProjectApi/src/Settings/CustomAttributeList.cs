/*
 * Collection-contract list of custom attributes, serialized by the data contract serializer as a
 * plain collection.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.ProjectApi.Settings
{
    [CollectionDataContract]
    public sealed class CustomAttributeList : List<CustomAttribute>
    {
        public CustomAttributeList()
        {
        }
    }
}
