using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections;

namespace Garletor.Core.Utilities
{
    /// <summary>
    /// Implementation of an IXmlSerializableCollection derived class.
    /// </summary>
    /// <typeparam name="T">Any class that supports the <c>IXmlSerializable</c> interface that has a default constructor.</typeparam>
    public class XmlSerializableCollection <T> : IXmlSerializableCollection <T> where T: IXmlSerializable, new()
    {
        /// <summary>
        /// The count is written on the root element when writing. On reading it is only checked,
        /// and it never limits how many items are read.
        /// </summary>
        private const string AttributeCount = "count";
        private List <T> _items;
        private string _rootElementName;
        private string _itemElementName;

        /// <summary>
        /// This constructor leaves both element names and the item list null. The names must be set
        /// through the properties before ReadXml or WriteXml is called.
        /// </summary>
        public XmlSerializableCollection()
        {
        }

        /// <summary>
        /// Initializes an instance of the XmlSerializableCollection{T} class.
        /// </summary>
        /// <param name="reader">Reader to construct the collection with.</param>
        /// <param name="rootElement">The root element name.</param>
        /// <param name="itemElement">The item element name.</param>
        public XmlSerializableCollection(XmlReader reader, string rootElement, string itemElement)
        {
            if (rootElement == null)
            {
                throw new ArgumentNullException("rootElement");
            }
            if (itemElement == null)
            {
                throw new ArgumentNullException("itemElement");
            }
            _rootElementName = rootElement;
            _itemElementName = itemElement;
            // Reading starts as soon as the names are stored, so the constructed collection
            // already holds whatever items the reader yields.
            ReadXml(reader);
        }
        /// <summary>
        /// Initializes an instance of the XmlSerializableCollection{T} class.
        /// </summary>
        /// <param name="rootElement">The root element name.</param>
        /// <param name="itemElement">The item element name.</param>
        public XmlSerializableCollection(string rootElement, string itemElement) :
            this(rootElement, itemElement, 2)
        {
        }
        /// <summary>
        /// Initializes an instance of the XmlSerializableCollection{T} class.
        /// </summary>
        /// <param name="rootElement">The root element name.</param>
        /// <param name="itemElement">The item element name.</param>
        /// <param name="size">The initial size of the collection.</param>
        public XmlSerializableCollection(string rootElement, string itemElement, int size)
        {
            if (rootElement == null)
            {
                throw new ArgumentNullException("rootElement");
            }
            if (itemElement == null)
            {
                throw new ArgumentNullException("itemElement");
            }
            _rootElementName = rootElement;
            _itemElementName = itemElement;
            // The default size is 2. A negative size makes the List constructor throw
            // ArgumentOutOfRangeException.
            _items = new List<T>(size);
        }

        #region ICollection <T> Members

        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="item">The item to add.</param>
        /// <exception cref="ArgumentNullException">
        /// <i>item</i> is <c>null</c>.
        /// </exception>
        public void Add(T item)
        {
            // Null items are rejected on Add, which is why Contains and Remove can answer false
            // for null without searching.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            _items.Add(item);
        }
        /// <summary>
        /// Clears the collection.
        /// </summary>
        public void Clear()
        {
            _items.Clear();
        }
        /// <summary>
        /// Determines whether the collection contains a specific item.
        /// </summary>
        /// <param name="item">The item to locate in the collection; if the item does not
        /// exist in the collection, the value is <c>false</c>.
        /// </param>
        /// <returns><c>true</c> if <i>item</i> is found in the collection, otherwise <c>false</c>.</returns>
        public bool Contains(T item)
        {
            // Can't be null.
            if (item == null)
            {
                return false;
            }
            return _items.Contains(item);
        }
        /// <summary>
        /// Copies the elements of the collection to an array, starting at a particular array index.
        /// </summary>
        /// <param name="array">The destination array.</param>
        /// <param name="arrayIndex">The index in array at which copying begins.</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            _items.CopyTo(array, arrayIndex);
        }
        /// <summary>
        /// Gets the number of items contained in the collection.
        /// </summary>
        public int Count
        {
            get { return _items.Count; }
        }
        /// <summary>
        /// Gets a value indicating whether the collection is read-only, that is, whether the
        /// collection may be changed.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Removes the specified item from the collection.
        /// </summary>
        /// <param name="item">The item to remove.</param>
        /// <returns><c>true</c> if <i>item</i> was successfully removed from the collection, otherwise <c>false</c>.</returns>
        /// <remarks>
        /// This method returns <c>false</c> if <i>item</i> is not found in the collection.
        /// </remarks>
        public bool Remove(T item)
        {
            // Can't be null.
            if (item == null)
            {
                return false;
            }
            return _items.Remove(item);
        }

        #endregion

        #region IEnumerable <T> Members

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>A System.Collections.Generic.IEnumerator{T} that can be used to iterate through the collection.</returns>
        public IEnumerator <T> GetEnumerator()
        {
            // Count is checked on every step, so items added while enumerating are also visited,
            // and no modification check is made.
            for (int i = 0; i < _items.Count; i++)
            {
                yield return _items[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<T>)this).GetEnumerator();
        }

        #endregion

        #region IXmlSerializable Members
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            if (_rootElementName == null)
            {
                throw new InvalidOperationException("Collection root element name cannot be null.");
            }
            if (_itemElementName == null)
            {
                throw new InvalidOperationException("Collection item element name cannot be null.");
            }
            // An empty root element has no content and no end tag, so only the element is consumed.
            if (reader.NodeType == XmlNodeType.Element && reader.IsEmptyElement && reader.Name == _rootElementName)
            {
                reader.Read();
                return;
            }
            // The loop runs up to and including the root's end tag, so content that follows
            // the collection is left for the caller.
            while (reader.Read())
            {
                reader.MoveToContent();
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == _rootElementName)
                {
                    reader.Read();
                    break;
                }
                if (reader.IsStartElement(_rootElementName))
                {
                    bool emptyRoot = reader.IsEmptyElement;
                    string s = reader.GetAttribute(AttributeCount);
                    if (s != null)
                    {
                        int capacity = 0;
                        // If TryParse fails, capacity stays 0 and passes the check, so any count
                        // text leads to a new list.
                        int.TryParse(s, out capacity);
                        // When the root carries a count attribute, the list is replaced, and items
                        // already in the collection are dropped before the read ones are added.
                        if (capacity >= 0)
                        {
                            // The list grows as items are read, so the declared
                            // count is not used to reserve memory up front.
                            _items = new List<T>();
                        }
                    }
                    // A root without a count attribute keeps the existing list, or creates one if
                    // none exists yet.
                    if (_items == null)
                    {
                        _items = new List<T>(1);
                    }
                    if (emptyRoot)
                    {
                        reader.Read();
                        break;
                    }
                }
                else if (reader.IsStartElement(_itemElementName))
                {
                    T t = new T();
                    // Each item reads from a subtree reader scoped to its own element, so it
                    // cannot read past its end tag into the items that follow.
                    t.ReadXml(reader.ReadSubtree());
                    _items.Add(t);
                }
            }
        }
        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            if (_rootElementName == null)
            {
                throw new InvalidOperationException("Collection root element name cannot be null.");
            }
            writer.WriteStartElement(_rootElementName);
            int count = _items.Count;
            // The count attribute is written before any item, because attributes must be written
            // before child content.
            writer.WriteStartAttribute(AttributeCount);
            writer.WriteValue(count);
            writer.WriteEndAttribute();
            for (int i = 0; i < count; i++)
            {
                // The collection writes no item wrapper. Each item's WriteXml must emit an element
                // named ItemElementName, or ReadXml will not find it on the way back.
                _items[i].WriteXml(writer);
            }
            writer.WriteEndElement();
        }
        #endregion

        #region IXmlCollectionSchema Members
        public string RootElementName
        {
            get { return _rootElementName; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("RootElementName");
                }
                _rootElementName = value;
            }
        }
        public string ItemElementName
        {
            get { return _itemElementName; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("ItemElementName");
                }
                _itemElementName = value;
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The index of the item to get.</param>
        /// <returns>The element, otherwise <c>null</c>.</returns>
        public T this[int index]
        {
            get
            {
                // An index out of range returns default(T) instead of throwing.
                if (index < 0 || index >= _items.Count)
                {
                    return default(T);
                }
                return _items[index];
            }
            set
            {
                // An index out of range is ignored on set, and null is not rejected here, unlike
                // in Add.
                if (index >= 0 && index < _items.Count)
                {
                    _items[index] = value;
                }
            }
        }

    }
}
