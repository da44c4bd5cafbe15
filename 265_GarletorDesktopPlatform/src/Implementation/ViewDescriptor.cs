using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.IntegrationApi.Extensions;

namespace Garletor.Desktop.Platform.Implementation
{
    /// <summary>
    /// A view a plug-in declares with a view attribute: what the attribute says of it, and the
    /// view itself, built through the extension's builders.
    /// </summary>
    public class ViewDescriptor
    {
        private readonly IExtension _extension;

        public ViewDescriptor(IExtension extension)
        {
            _extension = extension;
        }

        private ViewAttribute Attribute => (ViewAttribute)_extension.ExtensionAttribute;

        public string Id => Attribute.Id;

        public string Name => Attribute.Name;

        public string Description => Attribute.Description;

        public string HelpTopic => Attribute.HelpTopic;

        public Keys Shortcut => Attribute.Shortcut;

        public bool AllowViewParts => Attribute.AllowViewParts;

        public Icon Icon => Attribute.Icon != null ? _extension.Plugin.GetPluginResource<Icon>(Attribute.Icon) : ImageResources.Plugin;

        public IView CreateInstance()
        {
            return ExtensionsFactory.Create<IView>(_extension);
        }
    }
}
