/*
 * Event data that hands one RSS feed to handlers; the feed is set at construction and cannot be
 * changed afterwards.
 */
using System;
using Garletor.Desktop.Common.RSS;

namespace Garletor.TranslationStudio.Start.Splash
{
    public class FeedEventArgs : EventArgs
    {
        public FeedEventArgs(RssFeed rssFeed)
        {
            Feed = rssFeed;
        }

        public RssFeed Feed { get; private set; }
    }
}
