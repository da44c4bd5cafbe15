/*
 * Supplies the product online help link from string resources as the URL for the inherited
 * browse-URL base action.
 */
using Garletor.TranslationStudio.Common.Ribbons;

namespace Garletor.TranslationStudio.Common.SupportAndMaintenance
{
	internal class ProductOnlineHelpAction : BrowseUrlAbstractAction
	{
		#region BrowseUrlAbstractAction

		/// <summary>
		/// Returns the help url
		/// </summary>
		protected override string Url => StringResources.ProductOnlineHelpAction_Link;

		#endregion
	}
}
