/*
 * Exposes a view as a read-only IViewContext snapshot, built either from an existing view or from
 * a plugin's view extension attribute. The constructor copies the values once and the setters are
 * private, so later changes to the source's properties are not reflected here. The insert-before
 * and insert-after keys come from the view itself or from the first location the factory resolves
 * for the attribute.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Util;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
    internal class PublicViewContextAdapter : IViewContext
    {
        public PublicViewContextAdapter(IView view)
        {
            Id = view.Id;
            Name = view.Name;
            Description = view.Description;
            Icon = view.Icon;
            Shortcut = view.Shortcut;
            Enabled = view.Enabled;
            Available = view.Available;
            InsertBefore = view.InsertBefore;
            InsertAfter = view.InsertAfter;
        }

        public PublicViewContextAdapter(IExtension extension) 
        {  
            var attribute = (ViewAttribute) extension.ExtensionAttribute;
            Id = attribute.Id;
            Name = attribute.Name;
            Description = attribute.Description;
            // Without an icon name, the generic plugin image is used; otherwise the icon is loaded
            // by that name from the plugin's own resources.
            Icon = attribute.Icon!=null ? extension.Plugin.GetPluginResource<System.Drawing.Icon>(attribute.Icon) : ImageResources.Plugin;
            Shortcut = attribute.Shortcut;                 
            // Contexts built from an extension always start enabled and available.
            Enabled = true;
            Available = true;
            
            // Only the first resolved location supplies the insert order, and First throws
            // InvalidOperationException if the factory returns no locations.
            var location = LocationsFactory.CreateLocations(attribute).First();
            InsertBefore = location.InsertBefore;
            InsertAfter = location.InsertAfter;

        }
        /// <summary>
        /// Enabled and Available are set only in the constructors, so this class never raises these
        /// events.
        /// </summary>
        public event EventHandler EnabledChanged;
        public event EventHandler AvailableChanged;
        public string Id { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public Icon Icon { get; private set; }
        public Keys Shortcut { get; private set; }
        public bool Enabled { get; private set; }
        public bool Available { get; private set; }

        public string InsertBefore { get; private set; }
        public string InsertAfter{ get; private set; }
    }
}
