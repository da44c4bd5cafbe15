using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.Icml.UserSettings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    /// <summary>
    /// What the filter knows of a document besides its text: its paragraph and character styles (as formatting),
    /// colours, fonts, hyperlinks and footnote options, with the settings and languages of the conversion.
    /// </summary>
    internal sealed class StylesManager
    {
        /// <summary>
        /// The converters that read the formatting of a style from its attributes.
        /// </summary>
        private static readonly IFormattingFromStringConverter[] StyleConverters =
        {
            new FontStyleFormattingConverter(),
            new UnderlineFormattingConverter(),
            new StrikethroughFormattingConverter(),
            new PositionFormattingConverter(),
            new CapitalizationFormattingConverter(),
            new FontSizeFormattingConverter(),
            new TextColorFormattingConverter(),
            new LanguageFormattingConverter()
        };

        private readonly IFormattingItemFactory formattingFactory;
        private readonly Dictionary<string, Style> paragraphStyles = new Dictionary<string, Style>();
        private readonly Dictionary<string, Style> characterStyles = new Dictionary<string, Style>();
        private readonly Dictionary<string, IcmlTextColor> colors = new Dictionary<string, IcmlTextColor>();
        private readonly HyperlinkManager hyperlinkManager = new HyperlinkManager();
        private Style lastStyle;

        public StylesManager(CommonSettings settings, FontMappingSettings fontMappingSettings,
            CultureInfo sourceLanguage, CultureInfo targetLanguage, IFormattingItemFactory formattingFactory)
        {
            Settings = settings;
            FontMappingSettings = fontMappingSettings;
            SourceLanguage = sourceLanguage;
            TargetLanguage = targetLanguage;
            this.formattingFactory = formattingFactory;
            FootnoteOptions = new DocumentFootnoteOptions();
            FontsManager = new FontStyleManager();
        }

        public CommonSettings Settings { get; private set; }

        public FontMappingSettings FontMappingSettings { get; private set; }

        public CultureInfo SourceLanguage { get; private set; }

        public CultureInfo TargetLanguage { get; private set; }

        public DocumentFootnoteOptions FootnoteOptions { get; private set; }

        public FontStyleManager FontsManager { get; private set; }

        /// <summary>
        /// The formatting of the paragraph being read or written; null outside paragraphs.
        /// </summary>
        public IFormattingGroup CurrentParagraphFormatting { get; set; }

        public HyperlinkManager GetHyperlinkManager()
        {
            return hyperlinkManager;
        }

        /// <summary>
        /// Records a ParagraphStyle element; its formatting is read from its attributes.
        /// </summary>
        public void AddParagraphStyle(string tag)
        {
            AddStyle(paragraphStyles, tag);
        }

        /// <summary>
        /// Records a CharacterStyle element; its formatting is read from its attributes.
        /// </summary>
        public void AddCharacterStyle(string tag)
        {
            AddStyle(characterStyles, tag);
        }

        /// <summary>
        /// Gives the style last recorded the font of its AppliedFont property.
        /// </summary>
        public void SetFontOfLastStyle(string font)
        {
            if (lastStyle != null && !string.IsNullOrEmpty(font))
            {
                lastStyle.Formatting[FontName.Name] = formattingFactory.FontName(font);
            }
        }

        /// <summary>
        /// The formatting of the paragraph style of that name (or id); null when there is none.
        /// </summary>
        public IFormattingGroup GetParagraphFormatting(string name)
        {
            return Find(paragraphStyles, name);
        }

        /// <summary>
        /// The formatting of the character style of that name (or id); null when there is none.
        /// </summary>
        public IFormattingGroup GetCharacterStyle(string name)
        {
            return Find(characterStyles, name);
        }

        /// <summary>
        /// Records a Color element, its value worked out from its colour space.
        /// </summary>
        public void AddColor(string tag)
        {
            string self = tag.AttributeValue("Self");
            Color? color = ToColor(tag.AttributeValue("Space"), tag.AttributeValue("ColorValue"));
            if (self.Length == 0 || color == null)
            {
                return;
            }

            colors[self] = new IcmlTextColor
            {
                Self = tag,
                ColorName = tag.AttributeValue("Name"),
                TextColor = formattingFactory.TextColor(color.Value)
            };
        }

        /// <summary>
        /// The text colour of a colour id ("Color/Black"); null for an id the document does not define.
        /// </summary>
        public TextColor GetColorById(string id)
        {
            IcmlTextColor color;
            return id != null && colors.TryGetValue(id, out color) ? color.TextColor : null;
        }

        /// <summary>
        /// The name a colour is shown under: its name, or its id without the "Color/" prefix.
        /// </summary>
        public string GetColorDisplayName(string id)
        {
            IcmlTextColor color;
            if (id != null && colors.TryGetValue(id, out color) && !string.IsNullOrEmpty(color.ColorName))
            {
                return color.ColorName;
            }

            return id == null ? string.Empty : id.Replace("Color/", string.Empty);
        }

        private void AddStyle(Dictionary<string, Style> styles, string tag)
        {
            var style = new Style(tag.AttributeValue("Name").Replace("$ID/", string.Empty))
            {
                Formatting = formattingFactory.CreateFormatting()
            };
            foreach (var converter in StyleConverters)
            {
                converter.StringToFormatting(tag, style.Formatting, this, formattingFactory);
            }

            styles[style.Name] = style;
            string self = tag.AttributeValue("Self");
            if (self.Length > 0)
            {
                styles[self] = style;
            }
            lastStyle = style;
        }

        private static IFormattingGroup Find(Dictionary<string, Style> styles, string name)
        {
            Style style;
            if (name != null && styles.TryGetValue(name.Replace("$ID/", string.Empty), out style))
            {
                return style.Formatting;
            }
            return null;
        }

        /// <summary>
        /// The colour of a value in RGB (0-255) or CMYK (percent); null for other spaces or bad values.
        /// </summary>
        private static Color? ToColor(string space, string value)
        {
            var parts = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var numbers = new double[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]))
                {
                    return null;
                }
            }

            switch (space)
            {
                case "RGB":
                    if (numbers.Length != 3)
                    {
                        return null;
                    }
                    return Color.FromArgb(ToByte(numbers[0]), ToByte(numbers[1]), ToByte(numbers[2]));
                case "CMYK":
                    if (numbers.Length != 4)
                    {
                        return null;
                    }
                    double k = 1 - numbers[3] / 100;
                    return Color.FromArgb(ToByte(255 * (1 - numbers[0] / 100) * k),
                        ToByte(255 * (1 - numbers[1] / 100) * k), ToByte(255 * (1 - numbers[2] / 100) * k));
                default:
                    return null;
            }
        }

        private static int ToByte(double value)
        {
            return (int)Math.Round(Math.Max(0, Math.Min(255, value)));
        }
    }
}
