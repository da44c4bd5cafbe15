using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Implementations of docking ViewParts are decorated with this attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class DockingViewPartOptionsAttribute : AuxiliaryExtensionAttribute
    {
        /// <summary>
        /// Used when the parameterless constructor is chosen, so an attribute without arguments
        /// keeps the toolbar in the view part's own toolbar area.
        /// </summary>
        private DockingViewPartToolBarLocation _toolBarLocation = DockingViewPartToolBarLocation.ViewPartToolBarArea;

        /// <summary>
        /// Ctor
        /// </summary>
        public DockingViewPartOptionsAttribute()
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="toolBarLocation">The location in the UI for the view part toolbar.</param>
        public DockingViewPartOptionsAttribute(DockingViewPartToolBarLocation toolBarLocation)
        {
            ToolBarLocation = toolBarLocation;
        }

        /// <summary>
        /// The location in the UI for the view part toolbar.
        /// </summary>
        public DockingViewPartToolBarLocation ToolBarLocation
        {
            get { return _toolBarLocation; }
            set { _toolBarLocation = value; }
        }

        /// <summary>
        /// Validates that this <see cref="DockingViewPartOptionsAttribute"/> is decorating a class that also has
        /// a <see cref="ViewPartAttribute"/>.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void Validate(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
            base.Validate(info, context);
            // A docking options attribute on its own is rejected: the same class must also carry a
            // ViewPartAttribute.
            context.ValidateRequiredExtensionAttributeType(this, typeof(ViewPartAttribute));
        }
    }
}
