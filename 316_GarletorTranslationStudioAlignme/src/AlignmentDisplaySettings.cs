/*
 * Holds the colour pairs used to show alignment match scores (high, medium, low, none, confirmed),
 * one highlighted pair and a highlight flag. The constructor fills them from readonly default
 * fields. WriteXml stores every value as an attribute of a single AlignmentDisplaySettings
 * element, with colours as invariant-culture ARGB integers. ReadXml reads the values back by the
 * same attribute names, so the name constants form the stored format shared by both directions.
 */
using System.Drawing;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.AlignmentEditor
{
    public class AlignmentDisplaySettings:IXmlSerializable
    {
        /// <summary>
        /// This field is never assigned, so it keeps false, and ResetToDefaults therefore sets
        /// HighlightAlignment to false.
        /// </summary>
        private readonly bool _highlightAlignment;

        /// <summary>
        /// Both ReadXml and WriteXml use these names. Renaming one means settings stored under the
        /// old name read back as Color.Empty or false.
        /// </summary>
        private const string AlignmentDisplaySettingName = "AlignmentDisplaySettings";
        private const string ScoreHigh1SettingName = "ScoreHigh1Setting";
        private const string ScoreHigh2SettingName = "ScoreHigh2Setting";
        private const string ScoreMedium1SettingName = "ScoreMedium1Setting";
        private const string ScoreMedium2SettingName = "ScoreMedium2Setting";
        private const string ScoreLow1SettingName = "ScoreLow1Setting";
        private const string ScoreLow2SettingName = "ScoreLow2Setting";
        private const string ScoreNone1SettingName = "ScoreNone1Setting";
        private const string ScoreNone2SettingName = "ScoreNone2Setting";
        private const string ScoreConfirmed1SettingName = "ScoreConfirmed1Setting";
        private const string ScoreConfirmed2SettingName = "ScoreConfirmed2Setting";
        private const string Highlighted1SettingName = "Highlighted1Setting";
        private const string Highlighted2SettingName = "Highlighted2Setting";
        private const string HighlightAlignmentsSettingName = "HighlightAlignmentsSetting";
        

        /// <summary>
        /// High match score color
        /// </summary>
        public Color ScoreHigh1 { get; set; }

        /// <summary>
        /// High match score color
        /// </summary>
        public Color ScoreHigh2 { get; set; }

        /// <summary>
        /// Medium match score color
        /// </summary>
        public Color ScoreMedium1 { get; set; }

        /// <summary>
        /// Medium match score color
        /// </summary>
        public Color ScoreMedium2 { get; set; }
        
        /// <summary>
        /// Low match score color
        /// </summary>
        public Color ScoreLow1 { get; set; }

        /// <summary>
        /// Low match score color
        /// </summary>
        public Color ScoreLow2 { get; set; }
        
        /// <summary>
        /// None match score color
        /// </summary>
        public Color ScoreNone1 { get; set; }

        /// <summary>
        /// None match score color
        /// </summary>
        public Color ScoreNone2 { get; set; }
       
        /// <summary>
        /// Confirmed match score color
        /// </summary>
        public Color ScoreConfirmed1 { get; set; }

        /// <summary>
        /// Confirmed match score color
        /// </summary>
        public Color ScoreConfirmed2 { get; set; }
        
        /// <summary>
        /// Highlighted color
        /// </summary>
        public Color Highlighted1 { get; set; }

        /// <summary>
        /// Highlighted color
        /// </summary>
        public Color Highlighted2 { get; set; }

        /// <summary>
        /// Stored under HighlightAlignmentsSettingName, and set to false by ResetToDefaults.
        /// </summary>
        public bool HighlightAlignment { get; set; }

        /// <summary>
        /// Field initializers run before the constructor body, so these defaults are already set
        /// when the constructor calls ResetToDefaults.
        /// </summary>
        private readonly Color _defaultScoreHigh1 = Color.DarkSeaGreen;
        private readonly Color _defaultScoreHigh2 = Color.DarkGreen;
        private readonly Color _defaultScoreMedium1 = Color.Gold;
        private readonly Color _defaultScoreMedium2 = Color.DarkGoldenrod;
        private readonly Color _defaultScoreLow1 = Color.DarkRed;
        private readonly Color _defaultScoreLow2 = Color.Red;
        private readonly Color _defaultScoreNone1 = Color.Gray;
        private readonly Color _defaultScoreNone2 = Color.LightGray;
        private readonly Color _defaultScoreConfirmed1 = Color.Black;
        private readonly Color _defaultScoreConfirmed2 = Color.DarkGray;
        /// <summary>
        /// FromArgb with three components gives full alpha (255), so both highlighted defaults are
        /// opaque.
        /// </summary>
        private readonly Color _defaultHighlighted1 = Color.FromArgb(63, 67, 239);
        private readonly Color _defaultHighlighted2 = Color.FromArgb(65, 211, 237);
        public AlignmentDisplaySettings()
        {
            ResetToDefaults();
        }

        /// <summary>
        /// Resets all settings to default.
        /// </summary>
        public void ResetToDefaults()
        {
            ScoreHigh1 = _defaultScoreHigh1;
            ScoreHigh2 = _defaultScoreHigh2;
            ScoreMedium1 = _defaultScoreMedium1;
            ScoreMedium2 = _defaultScoreMedium2;
            ScoreLow1 = _defaultScoreLow1;
            ScoreLow2 = _defaultScoreLow2;
            ScoreNone1 = _defaultScoreNone1;
            ScoreNone2 = _defaultScoreNone2;
            ScoreConfirmed1 = _defaultScoreConfirmed1;
            ScoreConfirmed2 = _defaultScoreConfirmed2;
            Highlighted1 = _defaultHighlighted1;
            Highlighted2 = _defaultHighlighted2;
            // This copies _highlightAlignment, which is always false.
            HighlightAlignment = _highlightAlignment;
        }
        /// <summary>
        /// No schema is supplied for this format.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// MoveToContent skips whitespace and declarations to the first content node. Attributes
        /// are read only when that node is the AlignmentDisplaySettings element; otherwise every
        /// property keeps its current value. Each attribute is looked up by name on the current
        /// element, so attribute order does not matter.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (reader.MoveToContent() == XmlNodeType.Element 
                && reader.LocalName == AlignmentDisplaySettingName)
            {
                ScoreHigh1 = GetColorSetting(ScoreHigh1SettingName, reader);
                ScoreHigh2 = GetColorSetting(ScoreHigh2SettingName, reader);
                ScoreMedium1 = GetColorSetting(ScoreMedium1SettingName, reader);
                ScoreMedium2 = GetColorSetting(ScoreMedium2SettingName, reader);
                ScoreLow1 = GetColorSetting(ScoreLow1SettingName, reader);
                ScoreLow2 = GetColorSetting(ScoreLow2SettingName, reader);
                ScoreNone1 = GetColorSetting(ScoreNone1SettingName, reader);
                ScoreNone2 = GetColorSetting(ScoreNone2SettingName, reader);
                ScoreConfirmed1 = GetColorSetting(ScoreConfirmed1SettingName, reader);
                ScoreConfirmed2 = GetColorSetting(ScoreConfirmed2SettingName, reader);
                Highlighted1 = GetColorSetting(Highlighted1SettingName, reader);
                Highlighted2 = GetColorSetting(Highlighted2SettingName, reader);
                HighlightAlignment = GetBoolSetting(HighlightAlignmentsSettingName, reader);
            }

            // This runs in both branches and moves the reader past the current node. The element
            // holds only attributes, so this leaves it.
            reader.Read();
        }

        /// <summary>
        /// Writes a self-contained element holding all thirteen values as attributes and no child
        /// content.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(AlignmentDisplaySettingName);
            SetColorSetting(ScoreHigh1SettingName, ScoreHigh1, writer);
            SetColorSetting(ScoreHigh2SettingName, ScoreHigh2, writer);
            SetColorSetting(ScoreMedium1SettingName, ScoreMedium1, writer);
            SetColorSetting(ScoreMedium2SettingName, ScoreMedium2, writer);
            SetColorSetting(ScoreLow1SettingName, ScoreLow1, writer);
            SetColorSetting(ScoreLow2SettingName, ScoreLow2, writer);
            SetColorSetting(ScoreNone1SettingName, ScoreNone1, writer);
            SetColorSetting(ScoreNone2SettingName, ScoreNone2, writer);
            SetColorSetting(ScoreConfirmed1SettingName, ScoreConfirmed1, writer);
            SetColorSetting(ScoreConfirmed2SettingName, ScoreConfirmed2, writer);
            SetColorSetting(Highlighted1SettingName, Highlighted1, writer);
            SetColorSetting(Highlighted2SettingName, Highlighted2, writer);
            SetBoolSetting(HighlightAlignmentsSettingName, HighlightAlignment, writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// ToArgb packs alpha, red, green and blue into one int. For example, Color.Red (255, 255,
        /// 0, 0) becomes 0xFFFF0000, which is written as "-65536". The invariant culture keeps the
        /// digits and the minus sign independent of the user's locale.
        /// </summary>
        private void SetColorSetting(string colorSetting, Color color, XmlWriter writer)
        {
            writer.WriteAttributeString(colorSetting, color.ToArgb().ToString(CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Writes "True" or "False", which bool.TryParse accepts when reading.
        /// </summary>
        private void SetBoolSetting(string setting, bool value, XmlWriter writer)
        {
            writer.WriteAttributeString(setting, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The indexer returns null for a missing attribute, and TryParse then fails. A missing or
        /// non-numeric value gives Color.Empty, not the default colour. Reading "-65536" gives an
        /// opaque red again.
        /// </summary>
        private Color GetColorSetting(string colorSetting, XmlReader reader)
        {
            int parseResult;
            if (int.TryParse(reader[colorSetting], out parseResult))
            {
                return Color.FromArgb(parseResult);
            }
            return Color.Empty;
        }

        /// <summary>
        /// A missing or unparsable value gives false.
        /// </summary>
        private bool GetBoolSetting(string setting, XmlReader reader)
        {
            bool parseResult;
            if (bool.TryParse(reader[setting], out parseResult))
            {
                return parseResult;
            }
            return false;
        }
    }
}
