using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
    /// <summary>
    /// Specifies a dynamic action meta-data provider extension.
    /// </summary>
    [ExtensionPointInfo("Dynamic action meta-data providers", ExtensionPointBehavior.Static)]
    public sealed class DynamicActionMetaDataProviderAttribute : ExtensionAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicActionMetaDataProviderAttribute"/> class.
        /// </summary>
        public DynamicActionMetaDataProviderAttribute()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicActionMetaDataProviderAttribute"/> class.
        /// </summary>
        /// <param name="id">The extension identifier.</param>
        /// <param name="name">The extension name.</param>
        /// <param name="description">The extension description.</param>
        public DynamicActionMetaDataProviderAttribute(string id, string name, string description)
            : base(id, name, description)
        {
        }

        /// <summary>
        /// Validates the <see cref="ExtensionAttribute"/> name.
        /// </summary>
        /// <param name="info">The extension attribute info.</param>
        /// <param name="context">The extension validation context.</param>
        protected override void ValidateName(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
        }
    }
}
