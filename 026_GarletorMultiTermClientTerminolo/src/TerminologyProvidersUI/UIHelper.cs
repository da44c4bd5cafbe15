/*
 * Passes show and hide calls for the activity bar to the static ActivityBar.
 */
namespace Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProvidersUI
{
	internal class UIHelper : IUIHelper
	{
		public void HideActivityBar()
		{
			ActivityBar.HideActivityBar();
		}

		public void ShowActivityBar()
		{
			ActivityBar.ShowActivityBar();
		}
	}
}
