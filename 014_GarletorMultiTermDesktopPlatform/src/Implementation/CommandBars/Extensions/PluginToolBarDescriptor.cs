/*
 * Describes a plugin toolbar extension; it adds nothing to the base descriptor except a typed view
 * of the attribute.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
    /// <summary>
    /// Describes a toolbar extension to the application.
    /// </summary>
    internal class PluginToolBarDescriptor : AbstractPluginCommandBarItemDescriptor
    {
        #region Constructors

        public PluginToolBarDescriptor(IExtension extension) :
            base(extension)
        {
        }

        #endregion

        #region Public properties

        public new PluginToolBarAttribute CommandBarItemAttribute
        {
            get
            {
                // The direct cast throws InvalidCastException, rather than returning null, when
                // the attribute is not a PluginToolBarAttribute.
                return (PluginToolBarAttribute)base.CommandBarItemAttribute;
            }
        }

        #endregion
    }
}
