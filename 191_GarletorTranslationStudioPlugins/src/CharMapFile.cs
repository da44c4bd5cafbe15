/*
 * Holds the saved selected subset and the list of shortcut button settings, shaped for XML
 * serialization under a CharMap root element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Plugins.Symbols
{
    [XmlRoot("CharMap", Namespace = "http://www.vendor.example/")]
    public class CharMapFile
    {
        public CharMapFile()
        {
        }

		public string SelectedSubset { get; set; }
        public List<CharMapShortcutButtonConfig> ButtonConfigs { get; set; }
	}
}
