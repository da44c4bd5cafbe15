using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Util;

namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
	/// <summary>
	/// Extension attribute for wizard pages.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class )]
	[ExtensionPointInfo( "Wizard Pages", ExtensionPointBehavior.Dynamic )]
	public sealed class WizardPageAttribute : SortableExtensionAttribute
	{
		/// <summary>
		/// This is null when the parameterless constructor is used and TargetWizardId is never set.
		/// </summary>
		private string _targetWizardId;

		/// <summary>
		/// Initializes an instance of the <see cref="WizardPageAttribute"/> class.
		/// </summary>
		public WizardPageAttribute()
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="WizardPageAttribute"/> class.
		/// </summary>
		/// <param name="targetWizardId">The ID of the wizard.</param>
		public WizardPageAttribute( string targetWizardId )
		{
			_targetWizardId = targetWizardId;
		}

		/// <summary>
		/// The ID of the wizard for which the page is registered.
		/// </summary>
		public string TargetWizardId
		{
			get { return _targetWizardId; }
			set { _targetWizardId = value; }
		}
	}
}
