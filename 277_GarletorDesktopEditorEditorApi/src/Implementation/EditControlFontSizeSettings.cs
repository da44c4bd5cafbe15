using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
	/// <summary>
	/// Font size settings for editor control.
	/// </summary>
	public class EditControlFontSizeSettings : IXmlSerializable
	{
		/// <summary>
		/// Settings start with adaptation off and a font range of 8 to 12 unless the caller
		/// supplies other values.
		/// </summary>
		private const bool DefaultAdaptFontSizes = false;		
		private const int DefaultMinFontSize = 8;		
		private const int DefaultMaxFontSize = 12;

		private const string _fontSizeSettingsGroup = "FontSizeSettingsGroup";
		private const string _adaptFontSizesLabel = "AdaptFontSizes";
		private const string _minFontSizeLabel = "MinFontSize";
		private const string _maxFontSizeLabel = "MaxFontSize";

		/// <summary>
		/// Default constructor
		/// </summary>
		public EditControlFontSizeSettings()
			: this(DefaultAdaptFontSizes, DefaultMinFontSize, DefaultMaxFontSize)
		{			
		}

		/// <summary>
		/// Sets the font size settings for the editor control
		/// </summary>
		/// <param name="adaptFontSizes">If true, the font size in the editor control is adapted to the size of the window (i.e. if the window height decreases, the font size decreases too and vice versa)</param>
		/// <param name="minFontSize">The minimum font size allowed in the editor control</param>
		/// <param name="maxFontSize">The maximum font size allowed in the editor control.</param>
		public EditControlFontSizeSettings(bool adaptFontSizes, int minFontSize, int maxFontSize)
		{
			// Delegates to Update so both construction paths store values the same way; no check
			// is made that the minimum is at most the maximum.
			Update(adaptFontSizes, minFontSize, maxFontSize);
		}

		/// <summary>
		/// Updates the font size settings object with new values
		/// </summary>
		/// <param name="adaptFontSizes">If true, the font size in the editor control is adapted to the size of the window (i.e. if the window height decreases, the font size decreases too and vice versa)</param>
		/// <param name="minFontSize">The minimum font size allowed in the editor control</param>
		/// <param name="maxFontSize">The maximum font size allowed in the editor control.</param>
		public void Update(bool adaptFontSizes, int minFontSize, int maxFontSize)
		{
			AdaptFontSizes = adaptFontSizes;
			MinFontSize = minFontSize;
			MaxFontSize = maxFontSize;
		}

		/// <summary>
		/// Adapt font size of editor control when updating the size of the control window
		/// </summary>
		/// <value>True if font size in the editor control should be adapted to the size of the window, false otherwise</value>
		public bool AdaptFontSizes { get; private set; }

		/// <summary>
		/// Minimum font size when adapting font size of editor controls
		/// </summary>
		/// <value>Minimum font size allowed in the editor control</value>
		public int MinFontSize { get; private set; }

		/// <summary>
		/// Maximum font size when adapting font size of editor controls
		/// </summary>
		/// <value>Maximum font size allowed in the editor control</value>
		public int MaxFontSize { get; private set; }
		
		/// <summary>
		/// Compares to another object.
		/// This method is used by the settings framework to determine differences in settings.
		/// </summary>
		/// <param name="obj">Reference to the object that is compared</param>
		/// <returns>True if objects are equal, false otherwise</returns>
		public override bool Equals(object obj)
		{
			// Any object that is not this settings type, including null, compares unequal.
			EditControlFontSizeSettings bitmapSettings = obj as EditControlFontSizeSettings;
			return bitmapSettings != null && (AdaptFontSizes == bitmapSettings.AdaptFontSizes &&
												MinFontSize == bitmapSettings.MinFontSize &&
													MaxFontSize == bitmapSettings.MaxFontSize);
		}

		/// <summary>
		/// Override GetHashCode method
		/// </summary>
		/// <returns>A hash code generated from the main data fields.</returns>
		public override int GetHashCode()
		{
			unchecked
			{
				// Booleans contribute distinct offsets so the flag changes the hash; unchecked
				// lets large sizes wrap instead of throwing. Example: true, 8, 12 gives 371 + 24 +
				// 204 = 599.
				return (AdaptFontSizes ? 371 : 413) + 3 * MinFontSize + 17 * MaxFontSize;
			}
		}
		
		#region IXmlSerializable
		/// <summary>
		/// Not used.
		/// </summary>
		public XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Reads data from an XML reader. Optional.
		/// </summary>
		/// <param name="reader">Reference to the XML reader</param>
		public void ReadXml(XmlReader reader)
		{
			// Attributes are read only when the reader sits on the group element; otherwise the
			// current values are kept.
			if (reader.MoveToContent() == XmlNodeType.Element &&
				 reader.LocalName == _fontSizeSettingsGroup)
			{
				// Parse throws when an attribute is missing or malformed, so a partially written
				// group aborts reading.
				AdaptFontSizes = bool.Parse(reader[_adaptFontSizesLabel]);
				MinFontSize = int.Parse(reader[_minFontSizeLabel]);
				MaxFontSize = int.Parse(reader[_maxFontSizeLabel]);
			}
			// Advances past the element so the caller's reader continues after this object's
			// content.
			reader.Read();
		}
		
		/// <summary>
		/// Writes data to xml using the supplied xml writer.
		/// </summary>
		/// <param name="writer">Writer for writing xml content</param>
		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement(_fontSizeSettingsGroup);
			// bool.ToString writes "True" or "False", which bool.Parse reads back in ReadXml.
			writer.WriteAttributeString(_adaptFontSizesLabel, AdaptFontSizes.ToString());
			// Integers are written with the current culture, matching int.Parse on the same
			// machine.
			writer.WriteAttributeString(_minFontSizeLabel, MinFontSize.ToString());
			writer.WriteAttributeString(_maxFontSizeLabel, MaxFontSize.ToString());
			writer.WriteEndElement();
		}
		#endregion
	}
}
