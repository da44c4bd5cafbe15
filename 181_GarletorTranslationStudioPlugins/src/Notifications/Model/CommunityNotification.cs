using System;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Model
{
	/// <summary>
	/// A notification of the community, as the community sends it: its body is HTML.
	/// </summary>
	public class CommunityNotification
	{
		public string Id { get; set; }

		public string Subject { get; set; }

		public string Body { get; set; }

		public string Url { get; set; }

		public DateTime Date { get; set; }
	}
}
