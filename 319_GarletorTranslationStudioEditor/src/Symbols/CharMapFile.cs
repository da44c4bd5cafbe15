/*
 * XML-serialized character map settings: the selected subset name plus the list of shortcut button
 * configurations.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Editor.Symbols
{
	[XmlRoot("CharMap", Namespace = "http://www.garletor.com/")]
	public class CharMapFile
	{
		public string SelectedSubset { get; set; }

		public List<CharMapShortcutButtonConfig> ButtonConfigs { get; set; }
	}
}
