/*
 * Holds a text portion's character formatting in nullable fields, where null means the attribute
 * is not set, and combines two such styles like sets. Apply fills the fields from an Aspose
 * ITextStyle and StylesAreEqual compares them. Diff keeps this style's values that differ from
 * another, Intersect keeps the values both share, and Union fills this style's gaps from another.
 * Each of these builds a fresh style, except Union with a null argument, which changes and returns
 * this instance. Default supplies a fully set baseline that Union also uses for a missing font
 * index.
 */
using Aspose.PSD;
using Aspose.PSD.FileFormats.Psd;
using Aspose.PSD.FileFormats.Psd.Layers.Text;
namespace Garletor.FileTypeSupport.Filters.Photoshop.Parser.Formatting
{
    internal class TextPortionStyle
    {
        /// <summary>
        /// A new instance is built on every access, so callers can change the result without
        /// affecting later uses; Union reads only its FontIndex of 0, as a fallback.
        /// </summary>
        public static TextPortionStyle Default =>
          new TextPortionStyle
          {
              FontSize = 50.0,
              FontIndex = 0,
              AutoLeading = true,
              Leading = 0.0,
              Tracking = 0,
              Kerning = 0,
              FillColor = null,
              StrokeColor = null,
              HindiNumbers = false,
              FauxBold = false,
              FauxItalic = false,
              Underline = false,
              Strikethrough = false,
              FontBaseline = Aspose.PSD.FileFormats.Psd.FontBaseline.None,
              BaselineShift = 0.0,
              FontCaps = Aspose.PSD.FileFormats.Psd.FontCaps.None,
              TextPortionFontInfo = new TextPortionFontInfo()
          };

        /// <summary>
        /// Here and below, a null value means the attribute is unset, and the equality checks treat
        /// null and a value, such as null and 0, as different.
        /// </summary>
        public double? FontSize { get; set; }

        public int? FontIndex { get; set; }

        public bool? AutoLeading { get; set; }

        public double? Leading { get; set; }

        public int? Tracking { get; set; }

        public int? Kerning { get; set; }

        public Color? FillColor { get; set; }

        public Color? StrokeColor { get; set; }

        public bool? HindiNumbers { get; set; }

        public bool? FauxBold { get; set; }

        public bool? FauxItalic { get; set; }

        public bool? Underline { get; set; }

        public bool? Strikethrough { get; set; }

        public FontBaseline? FontBaseline { get; set; }

        public double? BaselineShift { get; set; }

        public FontCaps? FontCaps { get; set; }

        /// <summary>
        /// Diff and Intersect read this on both styles without null checks, and IsEmpty reads it
        /// here, so all three need it to be non-null.
        /// </summary>
        public TextPortionFontInfo TextPortionFontInfo { get; set; }

        /// <summary>
        /// Only the listed attributes are checked. AutoLeading, Leading, Tracking, Kerning,
        /// StrokeColor, HindiNumbers and BaselineShift are ignored, so a style with only Kerning
        /// set still counts as empty.
        /// </summary>
        public bool IsEmpty =>
          !FontSize.HasValue &&
          !FontIndex.HasValue &&
          !FillColor.HasValue &&
          !FauxBold.HasValue &&
          !FauxItalic.HasValue &&
          !Underline.HasValue &&
          !Strikethrough.HasValue &&
          !FontBaseline.HasValue &&
          !FontCaps.HasValue &&
          TextPortionFontInfo.IsEmpty;

        /// <summary>
        /// Copies sixteen attributes from the style, replacing whatever was set before.
        /// TextPortionFontInfo is left untouched and must be filled separately.
        /// </summary>
        public void Apply(ITextStyle style)
        {
            FontSize = style.FontSize;
            FontIndex = style.FontIndex;
            AutoLeading = style.AutoLeading;
            Leading = style.Leading;
            Tracking = style.Tracking;
            Kerning = style.Kerning;
            HindiNumbers = style.HindiNumbers;
            FauxBold = style.FauxBold;
            FauxItalic = style.FauxItalic;
            Underline = style.Underline;
            Strikethrough = style.Strikethrough;
            FontBaseline = style.FontBaseline;
            BaselineShift = style.BaselineShift;
            FontCaps = style.FontCaps;
            FillColor = style.FillColor;
            StrokeColor = style.StrokeColor;
        }

        /// <summary>
        /// Compares every attribute with lifted equality, so two unset values match but an unset
        /// and a set value do not. For font info, null and empty are treated alike. When either
        /// side holds real data, both must be non-null and PortionFontsAreEqual decides, so null
        /// against a non-empty info gives false.
        /// </summary>
        public bool StylesAreEqual(TextPortionStyle style) =>
          FontSize == style.FontSize &&
          FontIndex == style.FontIndex &&
          AutoLeading == style.AutoLeading &&
          Leading.Equals(style.Leading) &&
          Tracking == style.Tracking &&
          Kerning == style.Kerning &&
          FillColor == style.FillColor &&
          StrokeColor == style.StrokeColor &&
          HindiNumbers == style.HindiNumbers &&
          FauxBold == style.FauxBold &&
          FauxItalic == style.FauxItalic &&
          Underline == style.Underline &&
          Strikethrough == style.Strikethrough &&
          FontBaseline == style.FontBaseline &&
          BaselineShift == style.BaselineShift &&
          FontCaps == style.FontCaps &&
          (TextPortionFontInfo == null && style.TextPortionFontInfo == null ||
           TextPortionFontInfo == null && style.TextPortionFontInfo.IsEmpty ||
           TextPortionFontInfo != null && (TextPortionFontInfo.IsEmpty && style.TextPortionFontInfo == null ||
           TextPortionFontInfo.IsEmpty && style.TextPortionFontInfo.IsEmpty ||
           style.TextPortionFontInfo != null && TextPortionFontInfo.PortionFontsAreEqual(style.TextPortionFontInfo)));

        /// <summary>
        /// Returns a new style holding this style's values where they differ from other, leaving
        /// matched attributes unset. Only font size, font index, fill colour, the four toggles,
        /// baseline, caps, and the font info's family, PostScript name, Bold and Italic are
        /// compared; the rest stay null in the result. For example, FontSize 12 against 12 gives
        /// null, while FauxBold true against unset gives true.
        /// </summary>
        public TextPortionStyle Diff(TextPortionStyle other)
        {
            TextPortionStyle textPortionStyle = new TextPortionStyle
            {
                TextPortionFontInfo = new TextPortionFontInfo()
            };
            double? fontSize1 = FontSize;
            double? fontSize2 = other.FontSize;
            // This is the expanded form of lifted ==: the values are equal and both are set or
            // both unset. When this side is unset and other's is set, the value copied is null, so
            // the result still shows the attribute as unset.
            if (!(fontSize1.GetValueOrDefault() == fontSize2.GetValueOrDefault() & fontSize1.HasValue == fontSize2.HasValue))
                textPortionStyle.FontSize = FontSize;
            int? fontIndex1 = FontIndex;
            int? fontIndex2 = other.FontIndex;
            if (!(fontIndex1.GetValueOrDefault() == fontIndex2.GetValueOrDefault() & fontIndex1.HasValue == fontIndex2.HasValue))
                textPortionStyle.FontIndex = FontIndex;
            Color? fillColor1 = FillColor;
            Color? fillColor2 = other.FillColor;
            // Colours are compared with Color's == only when both are set, and a set colour
            // against an unset one always counts as different.
            if (fillColor1.HasValue != fillColor2.HasValue || fillColor1.HasValue && fillColor1.GetValueOrDefault() != fillColor2.GetValueOrDefault())
                textPortionStyle.FillColor = FillColor;
            bool? nullable;
            // A toggle enters the diff only when it is true here. False or unset is never
            // recorded, so false here against true in other yields null.
            if (AttributeValueIsPositive(FauxBold))
            {
                nullable = FauxBold;
                bool? fauxBold = other.FauxBold;
                if (!(nullable.GetValueOrDefault() == fauxBold.GetValueOrDefault() & nullable.HasValue == fauxBold.HasValue))
                    textPortionStyle.FauxBold = FauxBold;
            }
            if (AttributeValueIsPositive(FauxItalic))
            {
                nullable = FauxItalic;
                bool? fauxItalic = other.FauxItalic;
                if (!(nullable.GetValueOrDefault() == fauxItalic.GetValueOrDefault() & nullable.HasValue == fauxItalic.HasValue))
                    textPortionStyle.FauxItalic = FauxItalic;
            }
            if (AttributeValueIsPositive(Underline))
            {
                nullable = Underline;
                bool? underline = other.Underline;
                if (!(nullable.GetValueOrDefault() == underline.GetValueOrDefault() & nullable.HasValue == underline.HasValue))
                    textPortionStyle.Underline = Underline;
            }
            if (AttributeValueIsPositive(Strikethrough))
            {
                nullable = Strikethrough;
                bool? strikethrough = other.Strikethrough;
                if (!(nullable.GetValueOrDefault() == strikethrough.GetValueOrDefault() & nullable.HasValue == strikethrough.HasValue))
                    textPortionStyle.Strikethrough = Strikethrough;
            }
            // A None baseline is never recorded, and an unset one can only copy null. Any other
            // value is recorded when it differs from other's.
            FontBaseline? fontBaseline1 = FontBaseline;
            FontBaseline? fontBaseline2 = new FontBaseline?(Aspose.PSD.FileFormats.Psd.FontBaseline.None);
            if (!(fontBaseline1.GetValueOrDefault() == fontBaseline2.GetValueOrDefault() & fontBaseline1.HasValue == fontBaseline2.HasValue))
            {
                fontBaseline1 = FontBaseline;
                FontBaseline? fontBaseline3 = other.FontBaseline;
                if (!(fontBaseline1.GetValueOrDefault() == fontBaseline3.GetValueOrDefault() & fontBaseline1.HasValue == fontBaseline3.HasValue))
                    textPortionStyle.FontBaseline = FontBaseline;
            }
            // Caps follow the same rule as the baseline, and None is never recorded.
            FontCaps? fontCaps1 = FontCaps;
            FontCaps? fontCaps2 = new FontCaps?(Aspose.PSD.FileFormats.Psd.FontCaps.None);
            if (!(fontCaps1.GetValueOrDefault() == fontCaps2.GetValueOrDefault() & fontCaps1.HasValue == fontCaps2.HasValue))
            {
                fontCaps1 = FontCaps;
                FontCaps? fontCaps3 = other.FontCaps;
                if (!(fontCaps1.GetValueOrDefault() == fontCaps3.GetValueOrDefault() & fontCaps1.HasValue == fontCaps3.HasValue))
                    textPortionStyle.FontCaps = FontCaps;
            }
            // String inequality here is ordinal. A family or PostScript name is kept only when it
            // differs, including when other's is null.
            if (TextPortionFontInfo.FamilyName != other.TextPortionFontInfo.FamilyName)
                textPortionStyle.TextPortionFontInfo.FamilyName = TextPortionFontInfo.FamilyName;
            if (TextPortionFontInfo.PostScriptName != other.TextPortionFontInfo.PostScriptName)
                textPortionStyle.TextPortionFontInfo.PostScriptName = TextPortionFontInfo.PostScriptName;
            // Font-info Bold and Italic use a plain nullable comparison, so unlike FauxBold, a
            // false value that differs is recorded.
            nullable = TextPortionFontInfo.Bold;
            bool? bold = other.TextPortionFontInfo.Bold;
            if (!(nullable.GetValueOrDefault() == bold.GetValueOrDefault() & nullable.HasValue == bold.HasValue))
                textPortionStyle.TextPortionFontInfo.Bold = TextPortionFontInfo.Bold;
            bold = TextPortionFontInfo.Italic;
            nullable = other.TextPortionFontInfo.Italic;
            if (!(bold.GetValueOrDefault() == nullable.GetValueOrDefault() & bold.HasValue == nullable.HasValue))
                textPortionStyle.TextPortionFontInfo.Italic = TextPortionFontInfo.Italic;
            return textPortionStyle;
        }

        /// <summary>
        /// True only for a set value of true; null and false both give false.
        /// </summary>
        public bool AttributeValueIsPositive(bool? attribute) => attribute.HasValue && attribute.Value;

        /// <summary>
        /// Returns a new style keeping only what this style and other share. Size, index and colour
        /// are kept when equal, and toggles only when both are true. Baseline and caps are kept
        /// only when equal and not None, and font-info fields when equal. Matching unset values
        /// copy null, so they stay unset; for example, FauxBold false on both sides gives null,
        /// while true on both gives true.
        /// </summary>
        public TextPortionStyle Intersect(TextPortionStyle other)
        {
            TextPortionStyle textPortionStyle = new TextPortionStyle
            {
                TextPortionFontInfo = new TextPortionFontInfo()
            };
            double? fontSize1 = FontSize;
            double? fontSize2 = other.FontSize;
            if (fontSize1.GetValueOrDefault() == fontSize2.GetValueOrDefault() & fontSize1.HasValue == fontSize2.HasValue)
                textPortionStyle.FontSize = FontSize;
            int? fontIndex1 = FontIndex;
            int? fontIndex2 = other.FontIndex;
            if (fontIndex1.GetValueOrDefault() == fontIndex2.GetValueOrDefault() & fontIndex1.HasValue == fontIndex2.HasValue)
                textPortionStyle.FontIndex = FontIndex;
            Color? fillColor1 = FillColor;
            Color? fillColor2 = other.FillColor;
            // Two unset colours count as a match and copy null, while two set colours must be
            // equal.
            if (fillColor1.HasValue == fillColor2.HasValue && (!fillColor1.HasValue || fillColor1.GetValueOrDefault() == fillColor2.GetValueOrDefault()))
                textPortionStyle.FillColor = FillColor;
            bool? fauxBold1 = FauxBold;
            bool? fauxBold2 = other.FauxBold;
            // The HasValue and Value checks reduce to requiring true, since the two values already
            // match.
            if (fauxBold1.GetValueOrDefault() == fauxBold2.GetValueOrDefault() & fauxBold1.HasValue == fauxBold2.HasValue)
            {
                fauxBold2 = FauxBold;
                if (fauxBold2.HasValue)
                {
                    fauxBold2 = FauxBold;
                    if (fauxBold2.Value)
                        textPortionStyle.FauxBold = FauxBold;
                }
            }
            fauxBold2 = FauxItalic;
            fauxBold1 = other.FauxItalic;
            if (fauxBold2.GetValueOrDefault() == fauxBold1.GetValueOrDefault() & fauxBold2.HasValue == fauxBold1.HasValue)
            {
                fauxBold1 = FauxItalic;
                if (fauxBold1.HasValue)
                {
                    fauxBold1 = FauxItalic;
                    if (fauxBold1.Value)
                        textPortionStyle.FauxItalic = FauxItalic;
                }
            }
            fauxBold1 = Underline;
            fauxBold2 = other.Underline;
            if (fauxBold1.GetValueOrDefault() == fauxBold2.GetValueOrDefault() & fauxBold1.HasValue == fauxBold2.HasValue)
            {
                fauxBold2 = Underline;
                if (fauxBold2.HasValue)
                {
                    fauxBold2 = Underline;
                    if (fauxBold2.Value)
                        textPortionStyle.Underline = Underline;
                }
            }
            fauxBold2 = Strikethrough;
            fauxBold1 = other.Strikethrough;
            if (fauxBold2.GetValueOrDefault() == fauxBold1.GetValueOrDefault() & fauxBold2.HasValue == fauxBold1.HasValue)
            {
                fauxBold1 = Strikethrough;
                if (fauxBold1.HasValue)
                {
                    fauxBold1 = Strikethrough;
                    if (fauxBold1.Value)
                        textPortionStyle.Strikethrough = Strikethrough;
                }
            }
            FontBaseline? fontBaseline1 = FontBaseline;
            FontBaseline? fontBaseline2 = other.FontBaseline;
            // A shared None baseline is dropped, leaving the result unset.
            if (fontBaseline1.GetValueOrDefault() == fontBaseline2.GetValueOrDefault() & fontBaseline1.HasValue == fontBaseline2.HasValue)
            {
                fontBaseline2 = FontBaseline;
                if (fontBaseline2.HasValue)
                {
                    fontBaseline2 = FontBaseline;
                    FontBaseline? nullable = new FontBaseline?(Aspose.PSD.FileFormats.Psd.FontBaseline.None);
                    if (!(fontBaseline2.GetValueOrDefault() == nullable.GetValueOrDefault() & fontBaseline2.HasValue == nullable.HasValue))
                        textPortionStyle.FontBaseline = FontBaseline;
                }
            }
            FontCaps? fontCaps1 = FontCaps;
            FontCaps? fontCaps2 = other.FontCaps;
            if (fontCaps1.GetValueOrDefault() == fontCaps2.GetValueOrDefault() & fontCaps1.HasValue == fontCaps2.HasValue)
            {
                fontCaps2 = FontCaps;
                if (fontCaps2.HasValue)
                {
                    fontCaps2 = FontCaps;
                    FontCaps? nullable = new FontCaps?(Aspose.PSD.FileFormats.Psd.FontCaps.None);
                    if (!(fontCaps2.GetValueOrDefault() == nullable.GetValueOrDefault() & fontCaps2.HasValue == nullable.HasValue))
                        textPortionStyle.FontCaps = FontCaps;
                }
            }
            // Strings match ordinally, and two null names also match and copy null.
            if (TextPortionFontInfo.FamilyName == other.TextPortionFontInfo.FamilyName)
                textPortionStyle.TextPortionFontInfo.FamilyName = TextPortionFontInfo.FamilyName;
            if (TextPortionFontInfo.PostScriptName == other.TextPortionFontInfo.PostScriptName)
                textPortionStyle.TextPortionFontInfo.PostScriptName = TextPortionFontInfo.PostScriptName;
            fauxBold2 = TextPortionFontInfo.Bold;
            fauxBold1 = other.TextPortionFontInfo.Bold;
            if (fauxBold2.GetValueOrDefault() == fauxBold1.GetValueOrDefault() & fauxBold2.HasValue == fauxBold1.HasValue)
                textPortionStyle.TextPortionFontInfo.Bold = TextPortionFontInfo.Bold;
            fauxBold1 = TextPortionFontInfo.Italic;
            fauxBold2 = other.TextPortionFontInfo.Italic;
            if (fauxBold1.GetValueOrDefault() == fauxBold2.GetValueOrDefault() & fauxBold1.HasValue == fauxBold2.HasValue)
                textPortionStyle.TextPortionFontInfo.Italic = TextPortionFontInfo.Italic;
            return textPortionStyle;
        }

        /// <summary>
        /// Fills this style's unset attributes from other, and this side wins wherever both are
        /// set. Only size, colour, the four toggles, baseline, caps and font index are merged.
        /// AutoLeading, Leading, Tracking, Kerning, StrokeColor, HindiNumbers and BaselineShift
        /// come out null. For example, FontSize unset here and 24 in other gives 24.
        /// </summary>
        public TextPortionStyle Union(TextPortionStyle other, bool updateTextPortionInfo)
        {
            // With no other style, this instance itself is changed and returned, not a copy. Only
            // a missing FontIndex is filled, with Default's 0.
            if (other == null)
            {
                int? fontIndex = FontIndex;
                FontIndex = !fontIndex.HasValue ? Default.FontIndex : fontIndex;
                return this;
            }
            TextPortionStyle textPortionStyle = new TextPortionStyle();
            double? fontSize = FontSize;
            textPortionStyle.FontSize = !fontSize.HasValue ? other.FontSize : fontSize;
            Color? fillColor = FillColor;
            textPortionStyle.FillColor = !fillColor.HasValue ? other.FillColor : fillColor;
            bool? fauxBold = FauxBold;
            textPortionStyle.FauxBold = !fauxBold.HasValue ? other.FauxBold : fauxBold;
            fauxBold = FauxItalic;
            textPortionStyle.FauxItalic = !fauxBold.HasValue ? other.FauxItalic : fauxBold;
            fauxBold = Underline;
            textPortionStyle.Underline = !fauxBold.HasValue ? other.Underline : fauxBold;
            fauxBold = Strikethrough;
            textPortionStyle.Strikethrough = !fauxBold.HasValue ? other.Strikethrough : fauxBold;
            FontBaseline? fontBaseline = FontBaseline;
            textPortionStyle.FontBaseline = !fontBaseline.HasValue ? other.FontBaseline : fontBaseline;
            FontCaps? fontCaps = FontCaps;
            textPortionStyle.FontCaps = !fontCaps.HasValue ? other.FontCaps : fontCaps;
            int? currentFontIndex = FontIndex;
            // The font index falls back twice, from this side to other and then to Default's 0, so
            // the result always has a font index.
            textPortionStyle.FontIndex = currentFontIndex.HasValue ? currentFontIndex : other.FontIndex ?? Default.FontIndex;
            // The chosen font info object is shared by reference, not copied, so later changes to
            // it show in both styles. The flag picks other's font info when true.
            textPortionStyle.TextPortionFontInfo = updateTextPortionInfo ? other.TextPortionFontInfo : TextPortionFontInfo;
            return textPortionStyle;
        }
    }
}
