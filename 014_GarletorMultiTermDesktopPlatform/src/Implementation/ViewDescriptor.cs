/*
 * Describes one view contributed by a plugin extension. Its id, name, description, icon, help
 * topic, shortcut and placement are read from either of two view attribute types. Licensing data
 * comes from optional attributes on the extension type. The enabled and available conditions are
 * built on first request and then cached. Views themselves are created through the view registry,
 * and InsertBefore and InsertAfter take part in topological ordering through ITopologicalSortable.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Garletor.Core.PluginFramework;
    using Garletor.MultiTerm.Desktop.Platform.Extensions;
    using ConditionHelper = Extensions.ConditionHelper;

    internal class ViewDescriptor : Core.PluginFramework.Util.ITopologicalSortable
    {
        private IExtension _extension;
        private ICondition _lazyAvailableCondition;
        private ICondition _lazyEnabledCondition;        

        internal ViewDescriptor(IExtension extension)
        {
            _extension = extension;
            // The platform's own ViewAttribute is tried first. Anything else is cast directly to
            // the integration API ViewAttribute, so an extension with a different attribute type
            // throws InvalidCastException here.
            var viewAttribute = extension.ExtensionAttribute as ViewAttribute;
            if (viewAttribute != null)
            {
                Init(viewAttribute);
            }
            else
            {
                Init((Garletor.Desktop.IntegrationApi.Extensions.ViewAttribute)extension.ExtensionAttribute);
            }

            // Only the first LicensedFeatureAttribute is used. Without one, LicensedFeature stays
            // 0, and LicensedVersion below behaves the same way.
            var featureAttributes = Attribute.GetCustomAttributes(extension.ExtensionType, typeof (LicensedFeatureAttribute));
            if (featureAttributes.Length > 0)
            {
                    var feature = (LicensedFeatureAttribute)featureAttributes[0];
                    LicensedFeature = feature.Feature;
            }

            var versionAttributes = Attribute.GetCustomAttributes(extension.ExtensionType, typeof(LicensedVersionAttribute));
            if (versionAttributes.Length > 0)
            {
                var version = (LicensedVersionAttribute)versionAttributes[0];
                LicensedVersion = version.Version;
            }
        }

        private void Init(ViewAttribute attribute)
        {
            Id = attribute.Id;
            Name = attribute.Name;
            Description = attribute.Description;
            // A view without its own icon falls back to the shared plugin image.
            Icon = attribute.Icon != null ? _extension.Plugin.GetPluginResource<Icon>(attribute.Icon) : ImageResources.Plugin;
            HelpTopic = attribute.HelpTopic;
            Shortcut = attribute.ShortCut;
            InsertBefore = attribute.InsertBefore;
            InsertAfter = attribute.InsertAfter;
        }

        private void Init(Garletor.Desktop.IntegrationApi.Extensions.ViewAttribute attribute)
        {
            Id = attribute.Id;
            Name = attribute.Name;
            Description = attribute.Description;
            Icon = attribute.Icon != null ? _extension.Plugin.GetPluginResource<Icon>(attribute.Icon) : ImageResources.Plugin;
            HelpTopic = attribute.HelpTopic;
            Shortcut = attribute.Shortcut;
            // The integration attribute can describe several locations; only the first one sets
            // the insert-before and insert-after anchors, and First throws if the factory returns
            // none.
            var location =
               CommandBars.Extensions.LocationsFactory.CreateLocations(attribute).First();
            InsertBefore = location.InsertBefore;
            InsertAfter = location.InsertAfter;
        }

        public string Id { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public Icon Icon { get; private set; }
        public string HelpTopic { get; private set; }
        public int LicensedFeature { get;  private set; }
        public int LicensedVersion { get; private set; }
        public Keys Shortcut { get;  private set; }
        public string InsertBefore { get; private set; }
        public string InsertAfter { get; private set; }

        /// <summary>
        /// Every view reports the same priority of 0.
        /// </summary>
        public int Priority
        {
            get { return 0; }
        }

        /// <summary>
        /// The condition is built with the initializer from the first call and then cached. Later
        /// calls return that same object even when they pass a different initializer, and the
        /// available condition below works the same way.
        /// </summary>
        public ICondition GetEnabledCondition(IConditionInitializer initializer)
        {
            if (_lazyEnabledCondition == null)
            {
                _lazyEnabledCondition = ConditionHelper.GetCondition(_extension, ConditionResult.Enabled, initializer);
            }

            return _lazyEnabledCondition;
        }

        public ICondition GetAvailableCondition(IConditionInitializer initializer)
        {
            if (_lazyAvailableCondition == null)
            {
                _lazyAvailableCondition = ConditionHelper.GetCondition(_extension, ConditionResult.Available, initializer);
            }

            return _lazyAvailableCondition;
        }

        /// <summary>
        /// Creates a new view on each call; caching one instance is left to the caller.
        /// </summary>
        public IView CreateInstance()
        {
            return ViewRegistry.CreateViewInstance(_extension);
        }
    }
}
