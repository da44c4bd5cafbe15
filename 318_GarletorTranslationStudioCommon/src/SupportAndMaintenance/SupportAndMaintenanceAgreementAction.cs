using Garletor.TranslationStudio.Common.Ribbons;

namespace Garletor.TranslationStudio.Common.SupportAndMaintenance
{
	/// <summary>
	/// Opens the support and maintenance agreement page; the link is read from string resources so
	/// each language can give its own address.
	/// </summary>
	internal class SupportAndMaintenanceAgreementAction : BrowseUrlAbstractAction
	{
		#region BrowseUrlAbstractAction

		/// <summary>
		/// Returns the support and maintenance agreement url
		/// </summary>
		protected override string Url => StringResources.SupportAndMaintenanceAgreementAction_Link;
		#endregion
	}
}
