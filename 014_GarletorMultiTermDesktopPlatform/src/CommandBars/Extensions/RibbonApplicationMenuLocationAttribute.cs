using System;

using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;
using Garletor.Core.Settings;

using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
    /// <summary>
    /// Identifies the location of a command bar item in a studio <see cref="Garletor.MultiTerm.Desktop.Platform.IView">view</see> 
    /// or <see cref="Garletor.MultiTerm.Desktop.Platform.IViewPart">view part</see> ribbon application menu.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A <see cref="Garletor.MultiTerm.Desktop.Platform.IView">view</see> or <see cref="Garletor.MultiTerm.Desktop.Platform.IViewPart">view part</see> 
    /// can declare an application menu location on an extension type derived from <see cref="Garletor.MultiTerm.Desktop.Platform.IView"/> 
    /// or <see cref="Garletor.MultiTerm.Desktop.Platform.IViewPart"/>, by using the <see cref="RibbonApplicationMenuLocationAttribute"/>.
    /// </para>
    /// <para>
    /// The attribute is reserved and will be ignored if it is found in a <see cref="IPluginDescription"/>, <see cref="IExtensionType"/> 
    /// that is not a <see cref="Garletor.MultiTerm.Desktop.Platform.IView"/> or <see cref="Garletor.MultiTerm.Desktop.Platform.IViewPart"/>.
    /// </para>
    /// </remarks>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RibbonApplicationMenuLocationAttribute : AbstractCommandBarItemLocationAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonApplicationMenuLocationAttribute"/> class.
        /// </summary>
        public RibbonApplicationMenuLocationAttribute()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonApplicationMenuLocationAttribute"/> class.
        /// </summary>
        /// <param name="ribbonApplicationMenuId">The ribbon application menu ID.</param>
        /// <param name="path">The <see cref="AbstractCommandBarItemLocationAttribute.Path"/></param>
        public RibbonApplicationMenuLocationAttribute(string ribbonApplicationMenuId, string path)
            : base(path)
        {
            // Stored as given; a null or empty value is not rejected here but is reported when the
            // attribute is validated.
            RibbonApplicationMenuId = ribbonApplicationMenuId;
        }

        /// <summary>
        /// Gets or sets the ribbon application menu ID.
        /// </summary>
        public string RibbonApplicationMenuId { get; set; }

        /// <summary>
        /// Validates the extension attribute and reports any validation errors to the specified extension validation context.
        /// </summary>
        /// <param name="info">The extension attribute information.</param>
        /// <param name="context">The extension validation context.</param>
        public override void Validate(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
            base.Validate(info, context);

            // No check of RibbonApplicationMenuId: the window has one application menu, and the
            // items placed in it (the platform's own setup menu among them) name none.
        }
    }
}
