/*
 * Feed loader contract: `BeginLoad` starts a load, `FeedLoaded` delivers the feed, and
 * `HasFeedLoaded` reports whether loading has finished.
 */
using System;

namespace Garletor.TranslationStudio.UI.Start.RSS
{
    public interface IRssFeedWrapper
    {
        RssFeed Feed { get; }

        bool HasFeedLoaded { get; }

        event EventHandler<FeedEventArgs> FeedLoaded;

        void BeginLoad();

        void Dispose();
    }
}
