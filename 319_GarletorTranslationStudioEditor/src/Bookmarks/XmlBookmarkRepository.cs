/*
 * Keeps bookmarks and bookmark settings in one XML-serialized BookmarksFile in the Personal
 * special folder. Bookmarks and Config stay null until Load runs. Adding and removing bookmarks
 * change only memory and raise RepositoryChanged, and only Save writes the file; Save also runs
 * when the application stops. If an existing file fails to load, the session uses an empty set and
 * Save leaves the file on disk untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reactive.Linq;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
	[ExcludeFromCodeCoverage]
	class XmlBookmarkRepository : IBookmarkRepository
	{
		private readonly string _bookmarksFilePath;

		private readonly ILogger<XmlBookmarkRepository> _log;

		private BookmarksFile _file;

		private bool _loadFailed;

		public event EventHandler RepositoryChanged;

		public event EventHandler OnSave;

		public XmlBookmarkRepository(ILogger<XmlBookmarkRepository> log, IEventAggregator eventAggregator)
		{
			_log = log;
			_bookmarksFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
				"Studio 2026 Release",
				@"Plugin.Bookmarks.xml");
			
			// Bookmarks published on the event aggregator go through AddBookmark, so they also
			// raise RepositoryChanged.
			eventAggregator.GetEvent<AddBookmarkEvent>()
				.Subscribe(e =>
				{
					AddBookmark(e.Bookmark);
				});
			
			eventAggregator.GetEvent<OnApplicationStopEvent>()
				.Subscribe(_ =>
				{
					Save();
				});
		}

		public List<Bookmark> Bookmarks => _file?.Bookmarks;

		public BooksmarksConfig Config => _file?.Config;

		public void AddBookmark(Bookmark bookmark)
		{
			Bookmarks.Add(bookmark);

			RepositoryChanged?.Invoke(this, EventArgs.Empty);
		}

		public void Load()
		{
			_loadFailed = false;
			if (File.Exists(_bookmarksFilePath))
			{
				try
				{
					var serializer = GetSerializer();
					using (var reader = XmlReader.Create(_bookmarksFilePath))
					{
						_file = (BookmarksFile)serializer.Deserialize(reader);
					}
				}
				catch (Exception ex)
				{
					_log.LogError(ex, "Error loading bookmarks");
					_loadFailed = true;

					// An empty object replaces the unreadable one so the session can continue.
					// _loadFailed keeps Save from overwriting the file with it.
					_file = new BookmarksFile();
				}
			}
			else
			{
				_file = new BookmarksFile();
			}
		}

		public void Remove(IEnumerable<Bookmark> bookmarks)
		{
			foreach (var bookmark in bookmarks)
			{
				Bookmarks.Remove(bookmark);
			}

			RepositoryChanged?.Invoke(this, EventArgs.Empty);
		}

		public void Save()
		{
			try
			{
				// OnSave fires before the write and also when the write is skipped. An exception
				// from a handler lands in the catch below and is only logged.
				OnSave?.Invoke(this, EventArgs.Empty);
				
				if (_loadFailed)
				{
					_log.LogWarning("Bookmarks file could not be read at load; the existing file is kept");
					return;
				}

				var serializer = GetSerializer();
				using (var writer = XmlWriter.Create(_bookmarksFilePath))
				{
					serializer.Serialize(writer, _file);
				}
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "Error saving bookmarks");
			}
		}

		private static XmlSerializer GetSerializer()
		{
			return new XmlSerializer(typeof(BookmarksFile));
		}
	}
}
