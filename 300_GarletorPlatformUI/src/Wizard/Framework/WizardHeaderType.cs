namespace Garletor.Platform.UI.Wizard.Framework
{
	/// <summary>
	/// Which header the wizard shows above its pages.
	/// </summary>
	public enum WizardHeaderType
	{
		None,
		Progress,
		Details,
		/// <summary>The page's title and description beside it on the first page, above it on the others.</summary>
		LeftOnFirstPageRightOnRest,
		/// <summary>The page's title and description above every page.</summary>
		Full,
		/// <summary>The page's title and description in a frame above every page (the batch processing wizard).</summary>
		Frame1,
		/// <summary>The page's title, description and icon above every page (the publish project wizard).</summary>
		Advanced,
		/// <summary>The page's title and description above every page, with the pages listed beside them (the project package wizard).</summary>
		HeaderAndMenu
	}
}
