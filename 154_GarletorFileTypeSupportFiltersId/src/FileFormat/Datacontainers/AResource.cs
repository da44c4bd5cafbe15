using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// An object of the document model read from a package part: the document, a story, a spread, a style, an item of
    /// a story. The data processor makes it (through the filter factory), gives it its attributes from its node
    /// (<see cref="SetAttribute"/>) and hangs the objects made below it into its contexts, lists and tables.
    /// </summary>
    public abstract class AResource : IVisitable
    {
        protected readonly StringDeduplicator _deduplicator;
        private readonly Dictionary<string, AResource> _contexts = new Dictionary<string, AResource>(StringComparer.Ordinal);
        private string _name;

        protected AResource(StringDeduplicator deduplicator)
        {
            _deduplicator = deduplicator ?? new StringDeduplicator();
        }

        /// <summary>The object the data processor made this one below.</summary>
        public AResource Parent { get; set; }

        /// <summary>The element's Self attribute.</summary>
        public string Id { get; set; }

        /// <summary>The id the data processor gave the object, unique in its story (StoryId_n).</summary>
        public string UniqueId { get; set; }

        public string Name
        {
            get { return _name; }
            set { _name = _deduplicator.Deduplicate(value); }
        }

        /// <summary>
        /// Takes the Self and Name attributes of the element.
        /// </summary>
        public virtual void SetAttribute(XPathNavigator curNav)
        {
            var self = curNav.GetAttribute("Self", string.Empty);
            if (!string.IsNullOrEmpty(self))
            {
                Id = self;
            }
            var name = curNav.GetAttribute("Name", string.Empty);
            if (!string.IsNullOrEmpty(name))
            {
                Name = name;
            }
        }

        /// <summary>
        /// Keeps the object as the context of that name: in the property of that name where the object has one of a
        /// type the value fits, else among its other contexts (<see cref="GetContext"/>).
        /// </summary>
        public virtual void SetContext(string contextName, AResource value)
        {
            var property = GetType().GetProperty(contextName, BindingFlags.Public | BindingFlags.Instance);
            if (property != null && property.CanWrite && (value == null || property.PropertyType.IsInstanceOfType(value)))
            {
                property.SetValue(this, value, null);
                return;
            }
            _contexts[contextName] = value;
        }

        /// <summary>
        /// The context of that name (<see cref="SetContext"/>), or null.
        /// </summary>
        public virtual AResource GetContext(string contextName)
        {
            var property = GetType().GetProperty(contextName, BindingFlags.Public | BindingFlags.Instance);
            if (property != null && typeof(AResource).IsAssignableFrom(property.PropertyType))
            {
                return (AResource)property.GetValue(this, null);
            }
            AResource context;
            return _contexts.TryGetValue(contextName, out context) ? context : null;
        }

        /// <summary>
        /// Takes the attributes of the document element of the package entry; false where the entry is missing or is
        /// not XML.
        /// </summary>
        public virtual bool InitFromEntry(CResourceProcessor resourceProcessor)
        {
            using (var stream = resourceProcessor.OpenInputStream())
            {
                if (stream == null)
                {
                    return false;
                }
                try
                {
                    var navigator = new XPathDocument(stream).CreateNavigator();
                    if (!navigator.MoveToChild(XPathNodeType.Element))
                    {
                        return false;
                    }
                    SetAttribute(navigator);
                    return true;
                }
                catch (System.Xml.XmlException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Readies the object before it is visited or written, once what it holds has been read.
        /// </summary>
        public virtual void PreProcess(IVisitable resource)
        {
        }

        /// <summary>
        /// Writes the object's markup into the package part being written.
        /// </summary>
        public virtual void GetXML(IVisitable resource, StreamWriter writer)
        {
        }

        /// <summary>
        /// Objects without a visitor method of their own are not visited.
        /// </summary>
        public virtual void Accept(IVisitor visitor)
        {
        }
    }
}
