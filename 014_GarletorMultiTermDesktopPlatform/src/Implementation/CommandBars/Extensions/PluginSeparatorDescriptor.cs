/*
 * Describes a plugin separator extension: it hides the base attribute behind a typed
 * PluginSeparatorAttribute property and copies the id once at construction.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
    /// <summary>
    /// Describes a separator extension to the application.
    /// </summary>
    internal class PluginSeparatorDescriptor : AbstractPluginCommandBarItemDescriptor
    {
        #region Private members

        private string _id;

        #endregion

        #region Constructors

        public PluginSeparatorDescriptor(IExtension extension) :
            base(extension)
        {
            // This read goes through the typed property, which casts the base attribute and throws
            // InvalidCastException if the extension carries another attribute type.
            _id = CommandBarItemAttribute.Id;
        }

        #endregion

        #region Public properties

        public new PluginSeparatorAttribute CommandBarItemAttribute
        {
            get
            {
                return (PluginSeparatorAttribute)base.CommandBarItemAttribute;
            }
        }

        public string Id
        {
            get { return _id; }
        }

        #endregion
    }
}
