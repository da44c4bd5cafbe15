/*
 * Keeps the character map's state in one XML file: the constructor reads it into ButtonConfigs and
 * SelectedSubset, and Save writes both back whole through XmlSerializer and the CharMapFile type.
 * Failures on either side are logged and not thrown, so a file that can't be read leaves the
 * defaults in place.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.Editor.Symbols
{
	/// <summary>
	/// The character map's shortcut buttons and chosen subset, read from the user's character map file when the
	/// repository is made and written back by Save. A missing or unreadable file gives no buttons.
	/// </summary>
	internal class CharMapRepository : ICharMapRepository
	{
		private readonly ILogger<CharMapRepository> _log;
		private readonly string _charMapFilePath;

		public CharMapRepository(ILogger<CharMapRepository> log)
			: this(log, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Studio 2026 Release", "Plugin.Symbols.xml"))
		{
		}

		/// <summary>
		/// Load runs last, after ButtonConfigs exists, because it adds the file's buttons to that
		/// collection.
		/// </summary>
		internal CharMapRepository(ILogger<CharMapRepository> log, string charMapFilePath)
		{
			_log = log;
			_charMapFilePath = charMapFilePath;
			ButtonConfigs = new ObservableCollection<CharMapShortcutButtonConfig>();
			Load();
		}

		public ObservableCollection<CharMapShortcutButtonConfig> ButtonConfigs { get; }

		public string SelectedSubset { get; set; }

		public void Save()
		{
			try
			{
				// Creates the folder on the first save; nothing happens when the folder already
				// exists.
				Directory.CreateDirectory(Path.GetDirectoryName(_charMapFilePath));
				// ToList copies the buttons, in their current order, into the list the serializer
				// writes.
				var file = new CharMapFile { SelectedSubset = SelectedSubset, ButtonConfigs = ButtonConfigs.ToList() };
				using (var writer = XmlWriter.Create(_charMapFilePath, new XmlWriterSettings { Indent = true }))
				{
					new XmlSerializer(typeof(CharMapFile)).Serialize(writer, file);
				}
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "Error saving the character map");
			}
		}

		private void Load()
		{
			// Without a file, SelectedSubset stays null and ButtonConfigs stays empty.
			if (!File.Exists(_charMapFilePath))
			{
				return;
			}
			try
			{
				CharMapFile file;
				using (var reader = XmlReader.Create(_charMapFilePath))
				{
					file = (CharMapFile)new XmlSerializer(typeof(CharMapFile)).Deserialize(reader);
				}
				SelectedSubset = file.SelectedSubset;
				// A null button list from the file is taken as no buttons.
				foreach (var config in file.ButtonConfigs ?? Enumerable.Empty<CharMapShortcutButtonConfig>())
				{
					ButtonConfigs.Add(config);
				}
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "Error loading the character map");
			}
		}
	}
}
