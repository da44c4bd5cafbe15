/*
 * Read-only data for an account menu: user identity, region, version, avatar icon, license and
 * subscription texts, update texts and links, and a login flag. It also exposes commands for
 * activation, the store, the license agreement, tips, the knowledge base and opening links.
 */
using System.Drawing;
using System.Windows.Input;

namespace Garletor.Platform.UI.UserAccount
{
	public interface IAccountMenuViewModel
	{
		string UserName { get; }

		string UserEmail { get; }

		string SelectedAccount { get; }

		string Region { get; }

		string StudioVersion { get; }

		Icon Avatar { get; }

		string ProductLicenseText { get; }

		string SubscriptionText { get; }

		ICommand ProductActivationCommand { get; }

		ICommand AppStoreCommand { get; }

		ICommand LicenseAgreementCommand { get; }

		ICommand UsefulTipsCommand { get; }

		ICommand KnowledgeBaseCommand { get; }

		ICommand OpenLinkCommand { get; }

		bool IsLoggedIn { get; }

		string ProductLicenseTypeText { get; }

		string ReleaseNotesUri { get; }

		string NewVersionText { get; }

		string LatestVersionLink { get; }

		string DownloadText { get; }
	}
}
