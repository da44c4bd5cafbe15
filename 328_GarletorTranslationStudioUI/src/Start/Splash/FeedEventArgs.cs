using System;
using Garletor.TranslationStudio.UI.Start.RSS;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
	/// <summary>
	/// Event args for RSS feed events where a feed is provided.
	/// </summary>
	public class FeedEventArgs:EventArgs
	{
		/// <summary>
		/// Carries the feed that was just loaded, the same instance stored in RssFeedWrapper.Feed.
		/// </summary>
		public FeedEventArgs(RssFeed rssFeed)
		{
			Feed = rssFeed;
		}
		
		/// <summary>
		/// The RSS feed.
		/// </summary>
		public RssFeed Feed { get; private set; }
	}
}
