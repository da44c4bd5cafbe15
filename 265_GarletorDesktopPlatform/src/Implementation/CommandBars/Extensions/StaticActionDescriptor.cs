using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
    /// <summary>
    /// Implements a ICommandBarItemDescriptor for the IStaticAction plugin.
    /// </summary>
    internal class StaticActionDescriptor : AbstractPluginCommandBarItemDescriptor
    {
        private ICondition _lazyEnabledCondition;

        private ICondition _lazyAvailableCondition;

        private bool _licenseInitialized;
        private string _licensedFeature;
        private int _licensedVersion;

        private Icon _lazyIcon;

        internal StaticActionDescriptor(IExtension extension)
            : base(extension)
        {
        }

        /// <summary>
        /// Gets the command bar item attribute.
        /// </summary>
        public StaticActionAttribute CommandBarItemAttribute
        {
            get
            {
                return (StaticActionAttribute)base.CommandBarItemAttribute;
            }
        }

        /// <summary>
        /// Gets the unique identifier of the attributed command. This id is used to 
        /// identify the command.
        /// </summary>
        public string Id
        {
            get { return CommandBarItemAttribute.Id; }
        }

        /// <summary>
        /// Gets the name of the attributed Command
        /// </summary>
        public string Name
        {
            get { return CommandBarItemAttribute.Name; }
        }

        /// <summary>
        /// Gets the description of the attributed Command
        /// </summary>
        public string Description
        {
            get { return CommandBarItemAttribute.Description; }
        }

        /// <summary>
        /// Gets the icon of the attributed Command
        /// </summary>
        public Icon Icon
        {
            get
            {
                // The icon resource is loaded on first access and cached; with no icon declared
                // the result stays null, so the lookup repeats on every call.
                if (_lazyIcon == null)
                {
                    _lazyIcon = CommandBarItemAttribute.Icon != null ?
                        Extension.Plugin.GetPluginResource<Icon>(CommandBarItemAttribute.Icon) : null;
                }

                return _lazyIcon;
            }
        }

        /// <summary>
        /// Gets the requested rendering style of the menu
        /// </summary>
        public ActionStyle Style
        {
            get { return CommandBarItemAttribute.Style; }
        }

        /// <summary>
        /// Gets the requested rendering size of the menu item
        /// </summary>
        public ActionSize Size
        {
            get { return CommandBarItemAttribute.Size; }
        }

        /// <summary>
        /// Gets the requested font color of the menu
        /// </summary>
        public Color FontColor
        {
            get
            {
                // An empty string means no colour and gives Color.Empty; any other value must be
                // an HTML colour such as "#FF0000", or FromHtml throws.
                return CommandBarItemAttribute.FontColor != string.Empty ? ColorTranslator.FromHtml(this.CommandBarItemAttribute.FontColor) : Color.Empty;
            }
        }

        /// <summary>
        /// Gets the requested Background color of the menu item
        /// </summary>
        public Color BackgroundColor
        {
            get
            {
                // Same rule as FontColor: empty gives Color.Empty, otherwise an HTML colour string
                // is parsed.
                return CommandBarItemAttribute.BackgroundColor != string.Empty ? ColorTranslator.FromHtml(this.CommandBarItemAttribute.BackgroundColor) : Color.Empty;
            }
        }

        /// <summary>
        /// Gets the requested Hover Background color of the menu item
        /// </summary>
        public Color HoverBackgroundColor
        {
            get
            {
                // Same rule as FontColor: empty gives Color.Empty, otherwise an HTML colour string
                // is parsed.
                return CommandBarItemAttribute.HoverBackgroundColor != string.Empty ? ColorTranslator.FromHtml(this.CommandBarItemAttribute.HoverBackgroundColor) : Color.Empty;
            }
        }

        /// <summary>
        /// Gets whether the Text is to be bold
        /// </summary>
        public bool Bold
        {
            get
            {
                return CommandBarItemAttribute.Bold;
            }
        }

        /// <summary>
        /// Gets the requested Checked state of the item
        /// </summary>
        public bool Checked
        {
            get 
            { 
                return CommandBarItemAttribute.Checked; 
            }
        }

        /// <summary>
        /// Gets the action group that the action belongs to
        /// </summary>
        public string ActionGroup
        {
            get { return CommandBarItemAttribute.ActionGroup; }
        }

        /// <summary>
        /// Gets the licensed feature the command requires.
        /// </summary>
        public string LicensedFeature
        {
            get
            {
                // Both licence values are read together in one reflection pass, done on first
                // access of either property.
                if (!_licenseInitialized)
                {
                    InitializeLicense();
                }

                return _licensedFeature;
            }
        }

        /// <summary>
        /// Gets the licensed version the command requires.
        /// </summary>
        public int LicensedVersion
        {
            get
            {
                if (!_licenseInitialized)
                {
                    InitializeLicense();
                }

                return _licensedVersion;
            }
        }

        /// <summary>
        /// Without the attributes the fields keep their default of 0; with several, only the first
        /// returned is used.
        /// </summary>
        private void InitializeLicense()
        {
            // for access to license protected features 
            LicensedFeatureAttribute[] objs1 = Attribute.GetCustomAttributes(this.Extension.ExtensionType, typeof(LicensedFeatureAttribute)) as LicensedFeatureAttribute[];
            if (objs1.Length > 0)
            {
                LicensedFeatureAttribute feature = objs1[0];
                _licensedFeature = feature.Feature;
            }

            // for access to license protected versions 
            LicensedVersionAttribute[] objs2 = Attribute.GetCustomAttributes(this.Extension.ExtensionType, typeof(LicensedVersionAttribute)) as LicensedVersionAttribute[];
            if (objs2.Length > 0)
            {
                LicensedVersionAttribute version = objs2[0];
                _licensedVersion = version.Version;
            }

            // Set last, so an exception above leaves the flag false and the lookup runs again on
            // the next access.
            _licenseInitialized = true;
        }

        /// <summary>
        /// Creates condition resolver for given plugin. 
        /// </summary>
        public ICondition GetEnabledCondition(IConditionInitializer initializer)
        {
            // The condition is created once; later calls return the cached one and ignore the
            // initializer passed in.
            if (_lazyEnabledCondition == null)
            {
                _lazyEnabledCondition = ConditionHelper.GetCondition(Extension, ConditionResult.Enabled, initializer);
            }

            return _lazyEnabledCondition;
        }

        /// <summary>
        /// Creates condition resolver for given plugin. 
        /// </summary>
        public ICondition GetAvailableCondition(IConditionInitializer initializer)
        {
            // The condition is created once; later calls return the cached one and ignore the
            // initializer passed in.
            if (_lazyAvailableCondition == null)
            {
                _lazyAvailableCondition = ConditionHelper.GetCondition(Extension, ConditionResult.Available, initializer);
            }

            return _lazyAvailableCondition;
        }

		/// <summary>
		/// Creates an instance of the plugin.
		/// </summary>
		public new IStaticAction CreateInstance()
        {
            // The cast throws if the plug-in instance does not implement IStaticAction.
            return (IStaticAction)base.CreateInstance();
        }

        #region Locations

        /// <summary>
        /// Declared quick access toolbar locations come first, then the user's saved location for
        /// this id, if any.
        /// </summary>
        public override RibbonQuickAccessToolbarLocationAttribute[] RibbonQuickAccessToolbarLocationAttributes
        {
            get
            {
                // extending get
                List<RibbonQuickAccessToolbarLocationAttribute> temp = base.RibbonQuickAccessToolbarLocationAttributes.ToList();

                // Ribbon.QAT.Locations user setting
                RibbonQuickAccessToolbarLocationAttribute setting = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationQATSettingsGroup>("Ribbon.QAT.Locations").GetSetting(this.Id);

                if (setting != null)
                {
                    temp.Add(setting);
                }

                return temp.ToArray();
            }
        }

        /// <summary>
        /// Declared group locations come first, then all user-saved locations for this id; a null
        /// setting adds nothing.
        /// </summary>
        public override IEnumerable<RibbonGroupLocationAttribute> RibbonGroupsLocationAttributes
        {
            get
            {
                List<RibbonGroupLocationAttribute> temp = base.RibbonGroupsLocationAttributes.ToList();

                List<RibbonGroupLocationAttribute> setting = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.Locations").GetSetting(this.Id);

                if (setting != null)
                {
                    temp.AddRange(setting);
                }

                return temp.ToArray();
            }
        }

        #endregion
    }
}
