/*
 * Describes a view part that a plugin extension declares; its id, name, description, icon and
 * shortcut come from the extension's ViewPartAttribute. The descriptor builds the part's
 * availability condition once and caches it. It also creates view part instances on request,
 * either directly or through ExtensionsFactory.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Desktop.Platform.Implementation
{
    /// <internalonly/>
    internal class ViewPartDescriptor
    {
        private ICondition _lazyAvailableCondition;

        /// <summary>
        /// Leaves every property unset; derived types fill them through the protected setters.
        /// </summary>
        protected internal ViewPartDescriptor()
        {
        }

        [DebuggerStepThrough]
        internal ViewPartDescriptor(IExtension extension)
        {
            Extension = extension;
            var viewPartAttribute = Extension.ExtensionAttribute as ViewPartAttribute;
            // Any other attribute type, and a null attribute, throws, so a descriptor built by
            // this constructor always takes its properties from a ViewPartAttribute.
            if (viewPartAttribute != null)
            {
                Id = viewPartAttribute.Id;
                Name = viewPartAttribute.Name;
                Description = viewPartAttribute.Description;
                // The icon is looked up as a plugin resource only when the attribute names one;
                // otherwise Icon stays null.
                Icon = viewPartAttribute.Icon != null ? extension.Plugin.GetPluginResource<Icon>(viewPartAttribute.Icon) : null;
                Shortcut = viewPartAttribute.ShortCut;
            }
            else
            {
                throw new Exception(string.Format("The extension attribute of type {0} is not recongnized as a supported type to initialize a view part descriptor.", 
                    Extension.ExtensionAttribute));
            }
        }

        [DebuggerStepThrough]
        public ICondition GetAvailableCondition(IConditionInitializer initializer)
        {
            // Built on the first call only; later calls return the cached condition and ignore
            // their initializer argument.
            if (_lazyAvailableCondition == null)
            {
                _lazyAvailableCondition = ConditionHelper.GetCondition(Extension, ConditionResult.Available, initializer); 
            }
            return _lazyAvailableCondition;
        }

        public IViewPart CreateInstance()
        {
            // Extension types that implement IViewPart are instantiated directly; any other type
            // goes through ExtensionsFactory to get an IViewPart.
            if (typeof(IViewPart).IsAssignableFrom(Extension.ExtensionType))
            {
                return Extension.CreateInstance() as IViewPart;
            }

            return ExtensionsFactory.Create<IViewPart>(Extension); 
        }

        protected IExtension Extension { get; set; }

        public string Id { get; protected set; }

        public string Name { get; protected set; }

        public string Description { get; protected set; }

        public Icon Icon { get; protected set; }

        public Keys Shortcut { get; protected set; }
    }
}
