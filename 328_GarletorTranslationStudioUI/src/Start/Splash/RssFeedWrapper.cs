using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Management;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.UI.Start.RSS;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    /// <summary>
    /// Wrapper class for RSS feed.
    /// </summary>
    public class RssFeedWrapper : IDisposable
    {
        /// <summary>
        /// Runs the feed download off the UI thread; the completed handler runs on the thread that
        /// started it when one has a synchronization context.
        /// </summary>
        private readonly BackgroundWorker _backgroundWorker;
        private readonly ILogger<RssFeedWrapper> _log;

        private RssFeed _feed;

        public RssFeedWrapper(ILogger<RssFeedWrapper> log)
        {
            _log = log;
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.DoWork += OnBackgroundWorkerDoWork;
            _backgroundWorker.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
        }

        /// <summary>
        /// Event that occurs when the RSS feed has been loaded.
        /// </summary>
        public event EventHandler<FeedEventArgs> FeedLoaded;

        /// <summary>
        /// Gets or sets the url to the RSS feed.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Gets or sets the urls of the RSS feeds that are tried when loading the feed
        /// specified by the Url property fails.
        /// </summary>
        public IList<string> ConnectedFallbackUrls { get; set; }

        /// <summary>
        /// Gets or sets the url to the RSS feed that shown when not connected to the data source
        /// specified by the Url property.
        /// </summary>
        public string DisconnectedFallbackUrl { get; set; }

        /// <summary>
        /// Gets a flag indicating if the RSS feed has been loaded.
        /// </summary>
        public bool HasFeedLoaded { get; private set; }

        /// <summary>
        /// Gets the RSS feed, or null if it has not been loaded yet.
        /// </summary>
        public RssFeed Feed
        {
            get
            {
                // Feed stays null after BeginLoad resets the flag, even if an earlier load set
                // _feed.
                if (!HasFeedLoaded)
                {
                    return null;
                }

                return _feed;
            }

            private set
            {
                _feed = value;
                // Setting Feed, even to null, marks the feed as loaded.
                HasFeedLoaded = true;
            }
        }

        /// <summary>
        /// Starts asynchronous loading of the RSS feed data.
        /// </summary>
        public void BeginLoad()
        {
            // Reset before the busy check, so a call during a running load still clears the flag
            // until that load completes.
            HasFeedLoaded = false;

            if (string.IsNullOrEmpty(Url))
            {
                throw new InvalidOperationException(StringResources.RssFeedWrapperError_NotFoundUrl);
            }

            // A second call while loading is ignored; the running load keeps the Url it started
            // with.
            if (_backgroundWorker.IsBusy)
            {
                return;
            }

            _backgroundWorker.RunWorkerAsync(Url);
        }

        /// <summary>
        /// Disposes the background worker object.
        /// </summary>
        public void Dispose()
        {
            _backgroundWorker?.Dispose();
            GC.SuppressFinalize(this);
        }

        private bool IsNetworkConnected()
        {
            // Defaults to connected so a failed check still tries the main Url and fallbacks.
            var isConnected = true;
            try
            {
                isConnected = NetworkConnectionUtil.NetworkConnected;
            }
            catch (ManagementException e)
            {
                _log.LogWarning(e, "Failed to determine connection state. Assuming connection is on.");
            }

            return isConnected;
        }

        private RssFeed GetRssFeed(string url)
        {
            var result = new RssFeed();
            result.Load(url);
            return result;
        }

        /// <summary>
        /// Return a list of all configured fallback urls.
        /// </summary>
        /// <returns>Return a list of all configured fallback urls.</returns>
        private IList<string> GetAllFallbackUrls()
        {
            // Copies the list so adding the disconnected fallback never changes the caller's
            // ConnectedFallbackUrls.
            IList<string> allFallbackUrls = ConnectedFallbackUrls != null ? new List<string>(ConnectedFallbackUrls) : new List<string>();

            // all disconnected fallback must be last.
            if (!string.IsNullOrEmpty(DisconnectedFallbackUrl))
            {
                allFallbackUrls.Add(DisconnectedFallbackUrl);
            }

            return allFallbackUrls;
        }

        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // When offline, only the disconnected fallback is tried; without one, the normal Url
            // and fallback chain runs anyway.
            if (!IsNetworkConnected() && !string.IsNullOrEmpty(DisconnectedFallbackUrl))
            {
                try
                {
                    e.Result = GetRssFeed(DisconnectedFallbackUrl);
                }
                catch (Exception exception)
                {
                    // Exceptions are passed as the result so the completed handler can log them;
                    // both outcomes go through e.Result.
                    e.Result = exception;
                }

                return;
            }

            try
            {
                var currentUrl = (string)e.Argument;
                e.Result = GetRssFeed(currentUrl);
            }
            catch (Exception originException)
            {
                // try all fallback uris.
                foreach (string fallbackUrl in GetAllFallbackUrls())
                {
                    try
                    {
                        e.Result = GetRssFeed(fallbackUrl);
                        
                        return;
                    }
                    catch
                    {
                        // probably not connected to the internet, ignore this one
                    }
                }

                // if all fallback fail, result with the first exception
                e.Result = originException;
            }
        }

        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result is RssFeed result)
            {
                Feed = result;

                FeedLoaded?.Invoke(this, new FeedEventArgs(result));
            }
            else
            {
                // Any non-feed result is an exception from DoWork, so this cast assumes DoWork
                // always sets e.Result.
                var exception = (Exception)e.Result;
                // No event is raised on failure, so listeners see nothing and HasFeedLoaded stays
                // false.
                _log.LogError(exception, exception.Message);
            }
        }
    }
}
