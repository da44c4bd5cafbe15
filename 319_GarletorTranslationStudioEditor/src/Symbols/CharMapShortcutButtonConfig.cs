using System.Windows.Media;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Editor.Symbols
{
	/// <summary>
	/// One shortcut button of the character map: the character it inserts and the font it was picked in. The font is
	/// kept (and saved) by its name, so that the button is made where WPF's fonts are not (Mono).
	/// </summary>
	public class CharMapShortcutButtonConfig
	{
		public string Character { get; set; }

		[XmlIgnore]
		public FontFamily FontFamily
		{
			get => string.IsNullOrEmpty(FontFamilyName) ? null : new FontFamily(FontFamilyName);
			set => FontFamilyName = value?.Source;
		}

		/// <summary>
		/// The font's name, as the character map file keeps it; null for no font.
		/// </summary>
		[XmlElement("FontFamily")]
		public string FontFamilyName { get; set; }
	}
}
