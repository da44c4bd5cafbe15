/*
 * Opens the settings page of one project in a browser whenever an OpenCloudLinkEvent is published.
 * SubscribeToLinkOpen stores the project ID and starts listening, and UnsubscribeFromLinkOpen
 * disposes that subscription.
 */
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.BestMatchServiceStudioIntegration.Common;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
	public class LinkOpen : ILinkOpen
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly ILanguageCloudUriHelper _uriHelper;
		private readonly IProcessStarter _processStarter;
		private IDisposable _linkEvent;
		private string _projectId;

		public LinkOpen (IEventAggregator eventAggregator, ILanguageCloudUriHelper languageCloudUriHelper, IProcessStarter processStarter)
		{
			_eventAggregator = eventAggregator;
			_uriHelper = languageCloudUriHelper;
			_processStarter = processStarter;
		}

		public void SubscribeToLinkOpen (string projectId)
		{
			_projectId = projectId;
			_linkEvent = _eventAggregator.GetEvent<OpenCloudLinkEvent> ().Subscribe (AccessLink);
		}

		public void UnsubscribeFromLinkOpen ()
		{
			_linkEvent?.Dispose ();
		}

		private void AccessLink (OpenCloudLinkEvent e)
		{
			// Dashes are removed and the first 24 characters kept, so a 36-character GUID becomes
			// 32 hex digits and then a 24-digit path segment. An ID shorter than 24 characters
			// after removal makes Substring throw.
			var url = _uriHelper.GetLocalizedWebpage ($"projects/{_projectId.Replace ("-", "").Substring (0, 24)}/settings");
			_processStarter.StartBrowser (url);
		}
	}
}
