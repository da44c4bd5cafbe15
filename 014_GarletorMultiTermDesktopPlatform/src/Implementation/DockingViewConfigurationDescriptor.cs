/*
 * Wraps a docking view configuration extension. The descriptor exposes the attribute's metadata
 * and the ordering hints ITopologicalSortable asks for, and creates instances. The reference hands
 * out the same metadata and creates the configuration only on first use.
 */
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Util;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    internal class DockingViewConfigurationDescriptor : ITopologicalSortable
    {
        IExtension _extension;
        DockingViewConfigurationAttribute _attribute;

        public DockingViewConfigurationDescriptor(IExtension extension)
        {
            _extension = extension;
            // The extension's attribute must be a DockingViewConfigurationAttribute; any other
            // type makes this cast throw.
            _attribute = (DockingViewConfigurationAttribute)_extension.ExtensionAttribute;
        }

        public string Name
        {
            get { return _attribute.Name; }
        }

        public string Description
        {
            get { return _attribute.Description; }
        }

        public string Id
        {
            get { return _attribute.Id; }
        }

        public string InsertAfter
        {
            get { return _attribute.InsertAfter; }
        }

        public string InsertBefore
        {
            get { return _attribute.InsertBefore; }
        }

        public int Priority
        {
            get { return 0; }
        }

        public IDockingViewConfiguration CreateInstance()
        {
            // Each call goes to the extension; DockingViewConfigurationReference calls it once and
            // keeps the result.
            return (IDockingViewConfiguration)_extension.CreateInstance();
        }
    }

    internal class DockingViewConfigurationReference : IDockingViewConfigurationReference
    {
        /// <summary>
        /// Supplies the id, name and description without creating the configuration.
        /// </summary>
        DockingViewConfigurationDescriptor _descriptor;
        IDockingViewConfiguration _lazyConfiguration;

        public DockingViewConfigurationReference(DockingViewConfigurationDescriptor descriptor)
        {
            _descriptor = descriptor;
        }

        public string Id
        {
            get { return _descriptor.Id; }
        }

        public string Name
        {
            get { return _descriptor.Name; }
        }

        public string Description
        {
            get { return _descriptor.Description; }
        }

        public IDockingViewConfiguration Configuration
        {
            get
            {
                // Created on first access and reused afterwards; the metadata properties never
                // trigger creation.
                if (_lazyConfiguration == null)
                    _lazyConfiguration = _descriptor.CreateInstance();
                return _lazyConfiguration;
            }
        }
    }
}
