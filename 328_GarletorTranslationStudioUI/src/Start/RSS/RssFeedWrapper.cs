/*
 * Loads an RssFeed on a BackgroundWorker and reports the result through the FeedLoaded event. The
 * constructor reads both addresses from IRssFeedInfo once. BeginLoad starts the worker. DoWork
 * picks the online or the local static source and stores either a feed or an exception as its
 * result. The completion handler then either stores the feed and raises the event, or logs the
 * error. HasFeedLoaded decides whether the Feed getter returns anything.
 */
using System;
using System.ComponentModel;
using System.Management;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.UI.Start.RSS
{
	public sealed class RssFeedWrapper : IDisposable, IRssFeedWrapper
	{
		private readonly BackgroundWorker _backgroundWorker;
		private readonly ILogger<RssFeedWrapper> _log;
		private readonly string _url;
		private readonly string _disconnectedFallbackUrl;
		private readonly IRssFeedInfo _feedInfo;
		private RssFeed _feed;

		public RssFeedWrapper(ILogger<RssFeedWrapper> log, IRssFeedInfo feedInfo)
		{
			_log = log;
			_feedInfo = feedInfo;
			// Both addresses are taken here, so later changes to the UI language do not affect
			// this instance.
			_url = _feedInfo.RssFeedUrl;
			_disconnectedFallbackUrl = _feedInfo.DisconnectedRssFeedFallbackUrl;

			_backgroundWorker = new BackgroundWorker();
			_backgroundWorker.DoWork += OnBackgroundWorkerDoWork;
			_backgroundWorker.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
		}

		public event EventHandler<FeedEventArgs> FeedLoaded;
		public bool HasFeedLoaded { get; private set; }

		public RssFeed Feed
		{
			// Returns null until a load completes, even though _feed may still hold the feed from
			// an earlier load.
			get => HasFeedLoaded ? _feed : null;
			private set
			{
				_feed = value;
				HasFeedLoaded = true;
			}
		}

		public void BeginLoad()
		{
			// The flag is cleared before the busy check, so a call ignored because a load is
			// running still hides the old feed until that load finishes.
			HasFeedLoaded = false;
			if (string.IsNullOrEmpty(_url))
			{
				throw new InvalidOperationException(StringResources.RssFeedWrapperError_NotFoundUrl);
			}

			if (_backgroundWorker.IsBusy)
			{
				return;
			}

			// The online address reaches DoWork as e.Argument.
			_backgroundWorker.RunWorkerAsync(_url);
		}

		public void Dispose()
		{
			_backgroundWorker?.Dispose();
			GC.SuppressFinalize(this);
		}

		private bool IsNetworkConnected()
		{
			try
			{
				return NetworkConnectionUtil.NetworkConnected;
			}
			catch (ManagementException ex)
			{
				_log.LogWarning(ex, "Failed to determine connection state. Assuming connection is on.");
			}
			// If the connection state cannot be read, the online fetch is still tried.
			return true;
		}

		private RssFeed GetRssFeed(string url)
		{
			var feed = new RssFeed();
			feed.Load(url);
			return feed;
		}

		private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			// When offline, the local file is loaded instead. If no fallback path is set, the code
			// falls through and tries the online address anyway.
			if (!IsNetworkConnected())
			{
				if (!string.IsNullOrEmpty(_disconnectedFallbackUrl))
				{
					try
					{
						e.Result = GetRssFeed(_disconnectedFallbackUrl);
						return;
					}
					catch (Exception ex)
					{
						e.Result = ex;
						return;
					}
				}
			}

			try
			{
				var url = (string)e.Argument;
				e.Result = GetRssFeed(url);
			}
			catch (Exception ex)
			{
				//E.g. failed to connect to the RSS server
				if (!string.IsNullOrEmpty(_disconnectedFallbackUrl))
				{
					try
					{
						e.Result = GetRssFeed(_disconnectedFallbackUrl);
						return;
					}
					catch
					{
					}
				}
				e.Result = ex;
			}
		}

		private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// DoWork stores either an RssFeed or an Exception as the result, so anything that is
			// not a feed is treated as an exception.
			if (e.Result is RssFeed feed)
			{
				Feed = feed;
				FeedLoaded?.Invoke(this, new FeedEventArgs(feed));
			}
			else
			{
				var ex = (Exception)e.Result;
				_log.LogError(ex, ex.Message);
			}
		}
	}

	public class FeedEventArgs : EventArgs
	{
		public FeedEventArgs(RssFeed rssFeed)
		{
			Feed = rssFeed;
		}

		public RssFeed Feed { get; private set; }
	}
}
