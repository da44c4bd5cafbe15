using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// An object of the document model that the parser shows as a tag: its start and end tag content, display text,
    /// context and the localizable texts inside its tag content.
    /// </summary>
    public abstract class AContainer : AResource
    {
        protected AContainer(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        /// <summary>The name of the element the object was read from.</summary>
        public string ElementName { get; protected set; }

        /// <summary>The texts inside the start tag content that are translated (<see cref="AddLocalizableProperty"/>).</summary>
        public IList<LocalizableContentProperties> LocalizableContent { get; protected set; }

        public override void SetAttribute(XPathNavigator curNav)
        {
            base.SetAttribute(curNav);
            ElementName = curNav.Name;
        }

        public virtual IList<LocalizableContentProperties> GetLocalizableProperties()
        {
            return LocalizableContent;
        }

        /// <summary>
        /// A tag named like the element, with the object's unique id, which finds the object again when the tags come
        /// back from the bilingual document.
        /// </summary>
        public virtual string GetStartTagContent()
        {
            return string.Format(CultureInfo.InvariantCulture, "<{0} uniqueid=\"{1}\">", GetDisplayText(), UniqueId);
        }

        public virtual string GetEndTagContent()
        {
            return string.Format(CultureInfo.InvariantCulture, "</{0}>", GetDisplayText());
        }

        /// <summary>
        /// The element's name in lower case, else the kind of object.
        /// </summary>
        public virtual string GetDisplayText()
        {
            if (!string.IsNullOrEmpty(ElementName))
            {
                return ElementName.ToLowerInvariant();
            }
            var typeName = GetType().Name;
            return (typeName.StartsWith("C", StringComparison.Ordinal) && typeName.Length > 1 ? typeName.Substring(1) : typeName).ToLowerInvariant();
        }

        /// <summary>
        /// The context type of the content the object holds, or null where it gives none.
        /// </summary>
        public virtual string GetContextInfo()
        {
            return null;
        }

        /// <summary>
        /// The text the object shows in place of content of its own, or null.
        /// </summary>
        public virtual string GetTextContent()
        {
            return null;
        }

        public virtual IDictionary<string, string> GetPropertiesAttributes()
        {
            return new Dictionary<string, string> { { "uniqueid", UniqueId } };
        }

        /// <summary>
        /// Records the text of the tag content between the marker that opens it and the one that closes it as localizable
        /// content of the context.
        /// </summary>
        protected void AddLocalizableProperty(string tagContent, string startMarker, string endMarker, string contextCode)
        {
            var start = tagContent.IndexOf(startMarker, StringComparison.Ordinal);
            if (start == -1)
            {
                return;
            }
            start += startMarker.Length;
            var end = tagContent.IndexOf(endMarker, start, StringComparison.Ordinal);
            if (end == -1)
            {
                return;
            }
            if (LocalizableContent == null)
            {
                LocalizableContent = new List<LocalizableContentProperties>();
            }
            LocalizableContent.Add(new LocalizableContentProperties(start, end - start, contextCode));
        }

        /// <summary>
        /// The tag content with the XML entities of its attribute values turned back into their characters.
        /// </summary>
        protected static string UnEscapeTagContent(string tagContent)
        {
            return FilterUtil.ConvertXMLEntityToCharacter(tagContent);
        }
    }
}
