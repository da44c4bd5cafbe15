using System;
using Garletor.Core.PluginFramework;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// Marks a class as a settings page of file types; file types name their pages by the id.
    /// </summary>
    [ExtensionPointInfo("File type settings pages", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class FileTypeSettingsPageAttribute : ExtensionAttribute
    {
        public FileTypeSettingsPageAttribute()
        {
        }

        public FileTypeSettingsPageAttribute(string id, string name, string description) : base(id, name, description)
        {
        }

        /// <summary>
        /// The help topic of the page.
        /// </summary>
        public string HelpTopic { get; set; }
    }
}
