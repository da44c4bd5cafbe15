using Garletor.TranslationStudio.Common.Ribbons;

namespace Garletor.TranslationStudio.Common.SupportAndMaintenance
{
	/// <summary>
	/// Opens the support and maintenance page; the link comes from string resources so each
	/// language can point elsewhere.
	/// </summary>
	internal class SupportAndMaintenanceAction : BrowseUrlAbstractAction
	{
		#region BrowseUrlAbstractAction

		/// <summary>
		/// Returns the support and maintenance url
		/// </summary>
		protected override string Url => StringResources.SupportAndMaintenanceAction_Link;
		#endregion
	}
}
