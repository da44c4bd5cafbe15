/*
 * Resolves the image a plugin card shows and keeps downloaded images in a local cache folder. An
 * empty URL gives the bundled icon, a string that is not an absolute URI is used as is, and an
 * absolute URL is looked up in the cache by file name and downloaded there when missing. A failed
 * download falls back to the icon. Assigning ImageSource ends the loading state, so each path
 * through CacheImageAsync finishes by setting it.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Helpers.Interface;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Interfaces.SystemIO;

namespace Garletor.AppStoreIntegration.ViewModel
{
	public class CachedImageControlViewModel : BaseModel
	{
		#region Private Fields
		private const string BackupImagePath = "../Resources/plugin.ico";
		private readonly IFile _file;
		private readonly IPluginPaths _pluginPaths;
		private readonly IHttpClient _httpClient;
		private string _imageSource;
		private bool _isLoading;
		#endregion

		#region Constructor
		/// <summary>
		/// Builds concrete dependencies itself for use without injection; the other constructor
		/// accepts them for substitution.
		/// </summary>
		public CachedImageControlViewModel()
		{
			_isLoading = true;
			_pluginPaths = new PluginPaths();
			_httpClient = new Helpers.HttpClient(null);
			_file = new FileWrapper();
		}
		public CachedImageControlViewModel(IPluginPaths pluginPaths, IHttpClient httpClient, IFile file)
		{
			_isLoading = true;
			_pluginPaths = pluginPaths;
			_httpClient = httpClient;
			_file = file;
		}
		#endregion

		#region Public Fields

		public bool IsLoading
		{
			get => _isLoading;
			set
			{
				if (_isLoading == value)
				{
					return;
				}
				_isLoading = value;
				OnPropertyChanged(nameof(IsLoading));
			}
		}

		public string ImageSource
		{
			get => _imageSource;
			set
			{
				if (_imageSource == value)
				{
					return;
				}
				_imageSource = value;
				// Loading ends only when the source actually changes; assigning the same value
				// again leaves IsLoading as it was.
				IsLoading = false;
				OnPropertyChanged(nameof(ImageSource));
			}
		}

		#endregion

		#region Public Methods

		public async Task CacheImageAsync(string url)
		{
			if (string.IsNullOrEmpty(url))
			{
				ImageSource = BackupImagePath;
				return;
			}

			// Relative paths such as the backup icon path are not absolute URIs, so they are shown
			// directly without caching.
			var isValidUrl = Uri.TryCreate(url, UriKind.Absolute, out _);
			if (!isValidUrl)
			{
				ImageSource = url;
				return;
			}

			var cacheFolder = _pluginPaths.ImageCacheFolder;
			var filename = GetFileName(url);
			// The cache key is the bare file name, so URLs on different hosts with the same file
			// name share one cached file.
			var location = Path.Combine(cacheFolder, filename);

			if (_file.Exists(location))
			{
				ImageSource = location;
				return;
			}

			var downloadSucceeded = await TryDownloadAndCacheAsync(url, location);
			if (downloadSucceeded)
			{
				ImageSource = location;
				return;
			}

			ImageSource = BackupImagePath;
		}

		#endregion

		#region Private Methods
		private async Task<bool> TryDownloadAndCacheAsync(string url, string location)
		{
			var request = new HttpRequestMessage
			{
				Method = HttpMethod.Get,
				RequestUri = new Uri(url)
			};

			try
			{
				var response = await _httpClient.SendAsync(request);

				// Any non-success status, and any exception below, makes the caller fall back to
				// the backup icon.
				if (!response.IsSuccessStatusCode)
				{
					return false;
				}

				var stream = await response.Content.ReadAsStreamAsync();
				await _file.CopyToAsync(stream, location);
				return true;
			}
			catch
			{
				return false;
			}
		}

		private static string GetFileName(string url)
		{
			var index = url.IndexOf('?');
			if (index < 0)
			{
				return Path.GetFileName(url);
			}
			return Path.GetFileName(url.Substring(0, index));
		}
		#endregion
	}
}
