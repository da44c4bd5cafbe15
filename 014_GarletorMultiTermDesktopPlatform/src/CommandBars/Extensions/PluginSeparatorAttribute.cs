using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
	/// <summary>
	/// Specifies a plugin command separator.
	/// </summary>
	[ExtensionPointInfo("Separators", ExtensionPointBehavior.Static)]
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class PluginSeparatorAttribute : AbstractCommandBarItemAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PluginSeparatorAttribute"/> class.
        /// </summary>
        public PluginSeparatorAttribute()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginSeparatorAttribute"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="targetCommandBarSiteType">Type of the target command bar site.</param>
		public PluginSeparatorAttribute(string id, PluginTargetCommandBarSiteType targetCommandBarSiteType)
            : base(id, "", "", targetCommandBarSiteType)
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
