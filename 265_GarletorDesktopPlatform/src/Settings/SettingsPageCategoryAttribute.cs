using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Util;

namespace Garletor.Desktop.Platform.Settings
{
    /// <summary>
    /// A static extension point for declaring settings page categories.
    /// </summary>
    [ExtensionPointInfo("Settings Page Categories", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public class SettingsPageCategoryAttribute : SortableExtensionAttribute
    {
        private String _parentSettingsPageCategoryId;
        /// <summary>
        /// Defaults to true, so categories are created lazily unless a declaration turns this off.
        /// </summary>
        private bool _lazyInit = true;

        #region Constructors

        /// <summary>
        /// Creates an instance of the <see cref="SettingsPageCategoryAttribute"/> class.
        /// </summary>
        public SettingsPageCategoryAttribute()
        {
        }

        /// <summary>
        /// Creates an instance of the <see cref="SettingsPageCategoryAttribute"/> class.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        public SettingsPageCategoryAttribute(String id, String name, String description)
            : base(id, name, description)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The identifier of the category that should contain this settings page.
        /// </summary>
        public String ParentSettingsPageCategoryId
        {
            get { return _parentSettingsPageCategoryId; }
            set { _parentSettingsPageCategoryId = value; }
        }

        /// <summary>
        /// Whether the category is created only when first needed; the flag is only stored here and
        /// acted on elsewhere.
        /// </summary>
        public bool LazyInit
        {
            get { return _lazyInit; }
            set { _lazyInit = value; }
        }

        #endregion
    }
}
