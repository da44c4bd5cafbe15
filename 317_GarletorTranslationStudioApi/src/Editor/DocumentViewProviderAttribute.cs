using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Util;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Specification attribute for document view provider extension points.
    /// </summary>
    [ExtensionPointInfo("Document view providers", ExtensionPointBehavior.Static)]
    public class DocumentViewProviderAttribute : SortableExtensionAttribute
    {
        /// <summary>
        /// Holds Keys.None until a shortcut is set, so a provider declared without one gets no key
        /// binding from this attribute.
        /// </summary>
        private Keys _shortcut;

        /// <summary>
        /// Constructs a default document view provider attribute.
        /// </summary>
        public DocumentViewProviderAttribute()
        {
        }

        /// <summary>
        /// Constructs a document view provider attribute for the given name and description.
        /// </summary>
        /// <param name="id">A unique identifier for the document view provider.</param>
        /// <param name="name">The name of the document view provider.</param>
        /// <param name="description">The description of the document view provider.</param>
        public DocumentViewProviderAttribute(string id, string name, string description)
            : base(id, name, description)
        {
        }

        /// <summary>
        /// Gets or sets the keyboard shortcut for the view provider.
        /// </summary>
        public Keys Shortcut
        {
            // Keys is a flags enum, so a shortcut combines modifiers with a key, for example
            // Keys.Control | Keys.D.
            get {return _shortcut;}
            set {_shortcut = value;}
        }
    }
}
