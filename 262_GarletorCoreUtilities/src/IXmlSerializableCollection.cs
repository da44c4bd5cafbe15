using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.Core.Utilities
{
    /// <summary>
    /// A collection that writes itself as one root element holding its items' own XML, and reads itself back.
    /// </summary>
    /// <typeparam name="T">The item type, serializable by itself.</typeparam>
    public interface IXmlSerializableCollection<T> : ICollection<T>, IXmlSerializable, IXmlCollectionSchema
        where T : IXmlSerializable, new()
    {
        T this[int index] { get; set; }
    }
}
