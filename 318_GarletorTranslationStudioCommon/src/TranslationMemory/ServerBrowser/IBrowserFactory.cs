namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
	/// <summary>
	/// Interface defining single-point to fetch browser instances
	/// </summary>
	public interface IBrowserFactory
	{
		/// <summary>
		/// Each getter returns dialog support for browsing one kind of server object.
		/// </summary>
		IBrowserDialogSupport GetFieldGroupTemplateServerBrowser();

		IBrowserDialogSupport GetLanguageResourceTemplateServerBrowser();

		IBrowserDialogSupport GetLocationServerBrowser();

		IBrowserDialogSupport GetTmContainerServerBrowser();
	}
}
