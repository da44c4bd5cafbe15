/*
 * Keeps one CharMapFile in memory, loaded from an XML file in the user's documents folder when the
 * store is built and written back only when Save is called. Load falls back to a new, empty
 * CharMapFile when the file is missing or cannot be read, so _file is never null after
 * construction, though its ButtonConfigs and SelectedSubset can be. Save catches every exception,
 * so a failed write leaves no trace for the caller. The two properties pass straight through to
 * the loaded file, so changes stay in memory until Save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Plugins.Symbols
{
    class CharMapStore
    {
        /// <summary>
        /// Shared instance, but the constructor is public, so any other instance loads and holds
        /// its own separate copy of the file.
        /// </summary>
        public static readonly CharMapStore Instance = new CharMapStore();

		CharMapFile _file;

        public CharMapStore()
        {
            Load();
        }

        void Load()
        {
            if (File.Exists(CharMapFilePath))
            {
                try
                {
                    XmlSerializer serializer = GetSerializer();

                    using (XmlReader reader = XmlReader.Create(CharMapFilePath))
                    {
                        _file = (CharMapFile)serializer.Deserialize(reader);
                    }
                }
                catch (Exception)
                {
                    _file = new CharMapFile();
                }
            }
            else
            {
                _file = new CharMapFile();
            }
		}

        string CharMapFilePath
		{
			get
			{
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				// The result is Documents\Studio 2022\Plugin.Symbols.xml; the folder is not
				// created here, and XmlWriter.Create throws if it is absent, which Save's catch
				// then absorbs.
				folder = Path.Combine(folder, "Studio 2022");
				return Path.Combine(folder, "Plugin.Symbols.xml");
			}
		}

		static XmlSerializer GetSerializer()
		{
			return new XmlSerializer(typeof(CharMapFile));
		}

        public void Save()
		{
			try
			{
				XmlSerializer serializer = GetSerializer();

                string charMapFilePath = CharMapFilePath;
				XmlWriterSettings settings = new XmlWriterSettings();
				// Indented output keeps the saved XML readable and editable by hand.
				settings.Indent = true;
                
                using (XmlWriter writer = XmlWriter.Create(charMapFilePath, settings))
                {
                    serializer.Serialize(writer, _file);
                }
			}
			catch (Exception)
			{
			}
		}

        public List<CharMapShortcutButtonConfig> ButtonConfigs
        {
            get { return _file.ButtonConfigs; }
            set { _file.ButtonConfigs = value; }
        }

        public string SelectedSubset
        {
			get { return _file.SelectedSubset; }
			set { _file.SelectedSubset = value; }
		}
    }
}
