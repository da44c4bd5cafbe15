using System;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Base of every extension attribute. A type carrying one is an extension of the extension
    /// point that the attribute type names with its <see cref="ExtensionPointInfoAttribute"/>.
    /// Name, description and icon are keys into the plug-in resources.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public abstract class ExtensionAttribute : Attribute
    {
        protected ExtensionAttribute()
        {
        }

        protected ExtensionAttribute(string id, string name, string description)
        {
            Id = id;
            Name = name;
            Description = description;
        }

        /// <summary>
        /// Gets or sets the id of the extension, unique within its extension point.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the extension.
        /// </summary>
        [PluginResource]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description of the extension.
        /// </summary>
        [PluginResource]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the name of the icon in the plug-in resources, if any.
        /// </summary>
        public string Icon { get; set; }

        /// <summary>
        /// Checks the attribute and the type it marks; problems go to the context. The registry
        /// leaves out an extension with errors.
        /// </summary>
        public virtual void Validate(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
            ValidateId(info, context);
            ValidateName(info, context);
        }

        /// <summary>
        /// An extension needs an id.
        /// </summary>
        protected virtual void ValidateId(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
            if (string.IsNullOrEmpty(Id))
            {
                context.ReportError("PFV001", "The 'Id' property of the extension attribute is null or empty.");
            }
        }

        /// <summary>
        /// An extension needs a name.
        /// </summary>
        protected virtual void ValidateName(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
            if (string.IsNullOrEmpty(Name))
            {
                context.ReportError("PFV002", "The 'Name' property of the extension attribute is null or empty.");
            }
        }
    }
}
