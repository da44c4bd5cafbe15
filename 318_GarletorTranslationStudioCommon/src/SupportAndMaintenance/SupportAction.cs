/*
 * Supplies the support link from string resources as the URL for the inherited browse-URL base
 * action.
 */
using Garletor.TranslationStudio.Common.Ribbons;

namespace Garletor.TranslationStudio.Common.SupportAndMaintenance
{
	internal class SupportAction : BrowseUrlAbstractAction
	{
		#region BrowseUrlAbstractAction

		/// <summary>
		/// Returns the support url
		/// </summary>
		protected override string Url => StringResources.SupportAction_Link;

		#endregion
	}
}
