using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The contexts a rule opens; the item at StructureContextIndex also becomes the structure
    /// context. The parser keeps the context properties it built from them while the element is
    /// open.
    /// </summary>
    public class XmlContextProperties
    {
        public XmlContextInfo[] Items { get; set; } = new XmlContextInfo[0];

        public int StructureContextIndex { get; set; } = -1;

        public bool MustUseDisplayName { get; set; }

        /// <summary>Whether the contexts of enclosing elements still apply.</summary>
        public bool InheritFromParent { get; set; } = true;

        public IContextProperties ContextProperties { get; set; }

        /// <summary>
        /// Appends a context after the existing ones.
        /// </summary>
        public void Add(XmlContextInfo contextInfo)
        {
            XmlContextInfo[] items = Items;
            Array.Resize(ref items, items.Length + 1);
            items[items.Length - 1] = contextInfo;
            Items = items;
        }
    }
}
