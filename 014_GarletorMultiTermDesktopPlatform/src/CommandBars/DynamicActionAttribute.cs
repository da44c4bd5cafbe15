using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// An extension attribute for defining a dynamic action. The decorate class
	/// must implement <see cref="IDynamicAction"/>
	/// </summary>
	[ExtensionPointInfo("Dynamic Actions", ExtensionPointBehavior.Static)]
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DynamicActionAttribute : ExtensionAttribute
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="DynamicActionAttribute"/> class.
		/// </summary>
		public DynamicActionAttribute()
		{
		}

		/// <summary>
		/// Creates an instance of the <see cref="DynamicActionAttribute"/> class
		/// using the specified id, name, and description.
		/// </summary>
		/// <param name="id">A unique identifier for this action instance</param>
		/// <param name="name">A name for this action instance</param>
		/// <param name="description">A description of this action instance</param>
		/// <param name="targetCommandBarSiteType">targetCommandBarSiteType</param>
		public DynamicActionAttribute(string id, string name, string description,
			PluginTargetCommandBarSiteType targetCommandBarSiteType)
			: base(id, name, description)
		{
			// Only this constructor sets the site type. The parameterless one leaves it at the
			// enum's default value.
			TargetCommandBarSiteType = targetCommandBarSiteType;
		}

		#region Public Properties

		/// <summary>
		/// Gets/sets the default site id to target by default. This property
		/// becomes required if the <see cref="TargetCommandBarSiteType"/> property
		/// is set to <see cref="Garletor.Platform.Interfaces.CommandBars.PluginTargetCommandBarSiteType.Custom"/>.
		/// </summary>
		public string TargetCommandBarSiteId { get; set; } = string.Empty;

		/// <summary>
		/// Gets/sets the category for the action.
		/// </summary>
		[PluginResource]
		public string Category { get; set; }

		/// <summary>
		/// Gets/sets wether the user can change the action shortcut.
		/// </summary>
		public bool CanChangeShortcut { get; set; } = true;

		/// <summary>
		/// Gets/sets the <see cref="PluginTargetCommandBarSiteType"/> that this
		/// action should target. The default value is <see cref="Garletor.Platform.Interfaces.CommandBars.PluginTargetCommandBarSiteType.RibbonQuickAccessToolbar"/>.
		/// </summary>
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType { get; set; }

		/// <summary>
		/// Gets/sets the <see cref="ActionSize"/> that this action should
		/// have by default.
		/// </summary>
		public ActionSize Size { get; set; }

		/// <summary>
		/// Gets/sets wether this action is visible to end users or not.
		/// </summary>
		public bool VisibleToUsers { get; set; } = true;
        #endregion

        #region Extension Overrides

        /// <summary>
        /// Validates the action instance.
        /// </summary>
        /// <param name="info"><see cref="IExtensionAttributeInfo"/></param>
        /// <param name="context">context</param>
        public override void Validate(IExtensionAttributeInfo info, IExtensionValidationContext context)
		{
			// Validation adds to the base checks: a missing category or an empty string is
			// reported as error "001".
			base.Validate(info, context);
			if (string.IsNullOrEmpty(Category))
				context.ReportError("001", "Actions must define a category attribute!");
			// The decorated class must implement IDynamicAction, or validation reports it.
			context.ValidateRequiredInterface(typeof(IDynamicAction));
		}
        #endregion
    }
}
