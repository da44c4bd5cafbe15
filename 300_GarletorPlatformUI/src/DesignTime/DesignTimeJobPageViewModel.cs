/*
 * Design-time job page that builds its base with all three dependencies null and reports an empty
 * HelpId.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.Platform.UI.DesignTime
{
	[ExcludeFromCodeCoverage]
	public class DesignTimeJobPageViewModel : AbstractWizardPageJobViewModel<object>
	{
		public DesignTimeJobPageViewModel() : base(null, null, null) { }

		public override string HelpId => string.Empty;
	}
}
