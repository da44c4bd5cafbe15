namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
	using Garletor.LanguagePlatform.TranslationMemoryApi;

	using GARLETOR.ApiClientSDK.GS.Models;

	/// <summary>
	/// Interface for group share TM server presenter.
	/// </summary>
	public interface IGroupShareTmPresenter
	{
		/// <summary>
		/// Method for tracking resource groups to be hidden. For internal use only.
		/// </summary>
		void TrackResourceGroupsToBeHidden(ResourceGroup resourceGroup);

		/// <summary>
		/// Method for detecting is resource group visible in browsers. 
		/// True if resource group or its ancestors were not tracked how hidden.
		/// </summary>
		bool IsVisible(ResourceGroup resourceGroup);

		/// <summary>
		/// Method for detecting is tm visible in browsers.
		/// True if server based tm's group is visible.
		/// </summary>
		bool IsVisible(ServerBasedTranslationMemory tm);
	}
}
