/*
 * Describes one view part contributed by a plugin extension. It reads its id, name, description,
 * icon and shortcut from a ViewPartAttribute, caches its available condition, and creates view
 * part instances. Subclasses can use the protected constructor and setters to fill the properties
 * without an extension.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Garletor.Core.PluginFramework;
    using Garletor.Core.PluginFramework.Integration;
    using Extensions;

    class ViewPartDescriptor
    {
        private ICondition _lazyAvailableCondition;

        protected internal ViewPartDescriptor()
        {
        }

        internal ViewPartDescriptor(IExtension extension)
        {
            this.Extension = extension;
            // Only ViewPartAttribute is accepted; any other attribute type makes construction
            // throw. Unlike views, a view part without an icon gets null, not a default image.
            ViewPartAttribute attribute = extension.ExtensionAttribute as ViewPartAttribute;
            if (attribute != null)
            {
                this.Id = attribute.Id;
                this.Name = attribute.Name;
                this.Description = attribute.Description;
                this.Icon = attribute.Icon != null ? extension.Plugin.GetPluginResource<Icon>(attribute.Icon) : null;
                this.Shortcut = attribute.ShortCut;
            }
            else
            {
                throw new Exception(string.Format("The extension attribute of type {0} is not recongnized as a supported type to initialize a view part descriptor.", extension.ExtensionAttribute));
            }
        }

        public string Id { get; protected set; }
        public string Name { get; protected set; }
        public string Description { get; protected set; }
        public Icon Icon { get; protected set; }
        public Keys Shortcut { get; protected set; }

        /// <summary>
        /// The initializer from the first call is used to build the condition, and that condition
        /// is returned to every later caller.
        /// </summary>
        public ICondition GetAvailableCondition(IConditionInitializer initializer)
        {
            if (this._lazyAvailableCondition == null)
            {
                this._lazyAvailableCondition = ConditionHelper.GetCondition(this.Extension, ConditionResult.Available, initializer);
            }

            return this._lazyAvailableCondition;
        }

        /// <summary>
        /// An extension type that already implements IViewPart is created directly. Any other type
        /// is built through ExtensionsFactory.
        /// </summary>
        public IViewPart CreateInstance()
        {
            if(typeof(IViewPart).IsAssignableFrom(Extension.ExtensionType))
            {
                return Extension.CreateInstance() as IViewPart;
            }
            return ExtensionsFactory.Create<IViewPart>(Extension);            
        }

        protected IExtension Extension { get; set; }
    }
}
