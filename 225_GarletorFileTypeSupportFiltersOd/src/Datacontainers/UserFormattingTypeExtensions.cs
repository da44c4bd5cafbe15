/*
 * Maps each formatting a user can apply to three matching forms: the cf quick-tag content, the
 * formatting group the editor shows, and the ODF text properties of an automatic style that writes
 * it into the file. The three switches list the same values and have to be kept in step.
 * GetTagContent and GetTextProperties throw ArgumentOutOfRangeException for a value they do not
 * list, while CreateFormatting returns an empty group for it.
 */
using System;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Odf.Datacontainers
{
    /// <summary>
    /// For each formatting a user can apply: the tag content of its quick tag (read back by
    /// UserAppliedFormatting), its formatting items and the automatic style that writes it.
    /// </summary>
    internal static class UserFormattingTypeExtensions
    {
        /// <summary>
        /// Each value gives one cf tag with one attribute, for example Superscript gives &lt;cf
        /// position="Superscript"&gt;. The No… values write "false" and NormalPosition writes
        /// "Normal", so a quick tag can also switch a formatting off.
        /// </summary>
        public static string GetTagContent(this UserFormattingType formattingType)
        {
            switch (formattingType)
            {
                case UserFormattingType.Bold: return "<cf bold=\"true\">";
                case UserFormattingType.Italic: return "<cf italic=\"true\">";
                case UserFormattingType.Underline: return "<cf underline=\"true\">";
                case UserFormattingType.Subscript: return "<cf position=\"Subscript\">";
                case UserFormattingType.Superscript: return "<cf position=\"Superscript\">";
                case UserFormattingType.NoBold: return "<cf bold=\"false\">";
                case UserFormattingType.NoItalic: return "<cf italic=\"false\">";
                case UserFormattingType.NoUnderline: return "<cf underline=\"false\">";
                case UserFormattingType.NormalPosition: return "<cf position=\"Normal\">";
                case UserFormattingType.NormalCase: return "<cf case=\"normal\">";
                case UserFormattingType.UpperCase: return "<cf case=\"uppercase\">";
                case UserFormattingType.LowerCase: return "<cf case=\"lowercase\">";
                case UserFormattingType.SmallCaps: return "<cf case=\"smallcaps\">";
                case UserFormattingType.Capitalization: return "<cf case=\"capitalize\">";
                case UserFormattingType.YellowBackgroundColor: return "<cf bgcolor=\"yellow\">";
                default: throw new ArgumentOutOfRangeException(nameof(formattingType));
            }
        }

        public static IFormattingGroup CreateFormatting(this UserFormattingType formattingType, IFormattingItemFactory factory)
        {
            var formatting = factory.CreateFormatting();
            // Each listed value adds exactly one item: Bold, Italic or Underline set to True or
            // False, TextPosition, Capitalization, or BackgroundColor. For example, SmallCaps
            // gives Capitalization=SmallCaps.
            switch (formattingType)
            {
                case UserFormattingType.Bold: formatting.Add(factory.CreateFormattingItem("Bold", "True")); break;
                case UserFormattingType.Italic: formatting.Add(factory.CreateFormattingItem("Italic", "True")); break;
                case UserFormattingType.Underline: formatting.Add(factory.CreateFormattingItem("Underline", "True")); break;
                case UserFormattingType.Subscript: formatting.Add(factory.CreateFormattingItem("TextPosition", "Subscript")); break;
                case UserFormattingType.Superscript: formatting.Add(factory.CreateFormattingItem("TextPosition", "Superscript")); break;
                case UserFormattingType.NoBold: formatting.Add(factory.CreateFormattingItem("Bold", "False")); break;
                case UserFormattingType.NoItalic: formatting.Add(factory.CreateFormattingItem("Italic", "False")); break;
                case UserFormattingType.NoUnderline: formatting.Add(factory.CreateFormattingItem("Underline", "False")); break;
                case UserFormattingType.NormalPosition: formatting.Add(factory.CreateFormattingItem("TextPosition", "Normal")); break;
                case UserFormattingType.NormalCase: formatting.Add(factory.CreateFormattingItem("Capitalization", "Normal")); break;
                case UserFormattingType.UpperCase: formatting.Add(factory.CreateFormattingItem("Capitalization", "Uppercase")); break;
                case UserFormattingType.LowerCase: formatting.Add(factory.CreateFormattingItem("Capitalization", "Lowercase")); break;
                case UserFormattingType.SmallCaps: formatting.Add(factory.CreateFormattingItem("Capitalization", "SmallCaps")); break;
                case UserFormattingType.Capitalization: formatting.Add(factory.CreateFormattingItem("Capitalization", "Capitalize")); break;
                case UserFormattingType.YellowBackgroundColor: formatting.Add(factory.CreateFormattingItem("BackgroundColor", "Yellow")); break;
            }
            // A value no case lists falls through to here and returns the group still empty.
            return formatting;
        }

        /// <summary>
        /// An automatic text style; {0} takes the style's name.
        /// </summary>
        public static string GetStyleDefinition(this UserFormattingType formattingType)
        {
            // The result is a format string whose only placeholder is the name. For example,
            // string.Format(definition, "T5") gives <style:style style:name="T5"
            // style:family="text">…, because none of the text properties contain braces.
            return "<style:style style:name=\"{0}\" style:family=\"text\"><style:text-properties " + GetTextProperties(formattingType) + "/></style:style>";
        }

        private static string GetTextProperties(UserFormattingType formattingType)
        {
            switch (formattingType)
            {
                // Weight and slant set the western (fo:), Asian and complex-script attributes
                // alike, so the style takes effect whatever script the run uses.
                case UserFormattingType.Bold: return "fo:font-weight=\"bold\" style:font-weight-asian=\"bold\" style:font-weight-complex=\"bold\"";
                case UserFormattingType.NoBold: return "fo:font-weight=\"normal\" style:font-weight-asian=\"normal\" style:font-weight-complex=\"normal\"";
                case UserFormattingType.Italic: return "fo:font-style=\"italic\" style:font-style-asian=\"italic\" style:font-style-complex=\"italic\"";
                case UserFormattingType.NoItalic: return "fo:font-style=\"normal\" style:font-style-asian=\"normal\" style:font-style-complex=\"normal\"";
                case UserFormattingType.Underline: return "style:text-underline-style=\"solid\" style:text-underline-width=\"auto\" style:text-underline-color=\"font-color\"";
                // Only the line style is written here, while Underline also sets width and colour.
                case UserFormattingType.NoUnderline: return "style:text-underline-style=\"none\"";
                // In ODF text-position, the first value is the vertical shift and the second is
                // the font height relative to the surrounding text: sub or super at 58%.
                // NormalPosition writes a 0% shift at 100%.
                case UserFormattingType.Subscript: return "style:text-position=\"sub 58%\"";
                case UserFormattingType.Superscript: return "style:text-position=\"super 58%\"";
                case UserFormattingType.NormalPosition: return "style:text-position=\"0% 100%\"";
                // Small caps is a font-variant, not a text-transform, so returning to normal case
                // resets both. UpperCase, LowerCase and Capitalization set only the transform.
                case UserFormattingType.NormalCase: return "fo:text-transform=\"none\" fo:font-variant=\"normal\"";
                case UserFormattingType.UpperCase: return "fo:text-transform=\"uppercase\"";
                case UserFormattingType.LowerCase: return "fo:text-transform=\"lowercase\"";
                case UserFormattingType.SmallCaps: return "fo:font-variant=\"small-caps\"";
                case UserFormattingType.Capitalization: return "fo:text-transform=\"capitalize\"";
                // #ffff00 is yellow in hex RGB, matching bgcolor="yellow" in the tag and
                // BackgroundColor=Yellow in the formatting.
                case UserFormattingType.YellowBackgroundColor: return "fo:background-color=\"#ffff00\"";
                default: throw new ArgumentOutOfRangeException(nameof(formattingType));
            }
        }
    }
}
