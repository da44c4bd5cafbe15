using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Util;

namespace Garletor.Desktop.Platform.Settings
{
    /// <summary>
    /// A static extension point; settings pages are found through this attribute on their class.
    /// </summary>
    [ExtensionPointInfo("Settings Pages", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public class SettingsPageAttribute : SortableExtensionAttribute
    {
        private String _categoryId;
        private String _helpTopic;

        /// <summary>
        /// The parameterless form leaves CategoryId null until it is set as a named property.
        /// </summary>
        public SettingsPageAttribute()
        {
        }

        /// <summary>
        /// The category id is required here, because a page must be placed in a category.
        /// </summary>
        public SettingsPageAttribute(String id, String name, String description, String categoryId) : base(id, name, description)
        {
            Validation.NotNullOrEmpty(categoryId, "categoryId");
            _categoryId = categoryId;
        }

        public String CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }

        public String HelpTopic
        {
            get { return _helpTopic; }
            set { _helpTopic = value; }
        }
    }
}
