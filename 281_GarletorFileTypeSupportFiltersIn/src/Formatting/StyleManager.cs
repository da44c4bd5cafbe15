/*
 * Collects character and paragraph styles parsed from tag text, along with colors, tints and
 * stroke styles, and looks up their formatting by ID or name. The Add methods build StyleContainer
 * entries from the "Self", "pnam" and "basd" attributes, and a repeated ID keeps its first entry.
 * ProcessStyleHierarchy must run after all styles are added so that each style's formatting takes
 * in its parent chain before lookups use it. The Inx language codes are derived lazily from the
 * CultureInfo properties, which must be set before they are read. Color and stroke work is passed
 * on to ColorManager and StrokeStyleManager.
 */
namespace Garletor.FileTypeSupport.Filters.Inx.Formatting
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Garletor.FileTypeSupport.Filters.Inx.Common;
    using Garletor.FileTypeSupport.Filters.Inx.Entities;
    using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
    using Garletor.FileTypeSupport.Framework.Formatting;

    public class StyleManager
    {
        /// <summary>
        /// Lookups use FirstOrDefault, so insertion order decides which entry matches. This list
        /// alone feeds GetStyleIDs, GetStyleNames, GetStyleName and the default character style.
        /// </summary>
        private readonly List<StyleContainer> characterStyleList;
        private readonly List<StyleContainer> paragraphStyleList;
        private readonly ColorManager colorManager;
        private readonly StrokeStyleManager strokeStyleManager;
        /// <summary>
        /// Caches SourceLanguageInx, where null means not yet computed; targetLangInx plays the
        /// same role for TargetLanguageInx.
        /// </summary>
        private string sourceLangInx;
        private string targetLangInx;

        public StyleManager()
        {
            characterStyleList = new List<StyleContainer>();
            paragraphStyleList = new List<StyleContainer>();
            colorManager = new ColorManager();
            strokeStyleManager = new StrokeStyleManager();
            // Stays null until a character style named "[No character style]" is added.
            DefaultCharStyle = null;
            DocumentVersion = InxVersion.Unknown;
        }

        public string DefaultCharStyle { get; private set; }

        public InxVersion DocumentVersion { get; private set; }

        public System.Globalization.CultureInfo SourceLanguage { get; set; }

        public System.Globalization.CultureInfo TargetLanguage { get; set; }
        
        /// <summary>
        /// Converts SourceLanguage.Name with LanguageManager.NetToInx on first read and caches the
        /// result, so changing SourceLanguage later does not change this value. A first read while
        /// SourceLanguage is null throws InvalidOperationException.
        /// </summary>
        public string SourceLanguageInx
        {
            get
            {
                if (sourceLangInx == null)
                {
                    if (SourceLanguage == null)
                    {
                        throw new InvalidOperationException("StyleManager is not initialized properly. SourceLanguage should not be null.");
                    }

                    sourceLangInx = LanguageManager.NetToInx(SourceLanguage.Name);
                }

                return sourceLangInx; 
            }
        }

        /// <summary>
        /// Works like SourceLanguageInx but reads TargetLanguage, with its own cache and its own
        /// exception when TargetLanguage is null.
        /// </summary>
        public string TargetLanguageInx
        {
            get
            {
                if (targetLangInx == null)
                {
                    if (TargetLanguage == null)
                    {
                        throw new InvalidOperationException("StyleManager is not initialized properly. TargetLanguage should not be null.");
                    }

                    targetLangInx = LanguageManager.NetToInx(TargetLanguage.Name);
                }

                return targetLangInx;
            }
        }

        /// <summary>
        /// A tag whose "Self" ID is already listed is ignored, so the first definition wins. The
        /// formatting is built by FormattingRoutines.CreateFormatting with this manager passed in,
        /// and the new style is checked as a default candidate before it is stored.
        /// </summary>
        public void AddCharacterFormatting(string tagText)
        {
            var styleId = ExtractStyleID(tagText);
            var basedOn = StringHelper.AttributeValue(tagText, "basd", false);
            if (!characterStyleList.Any(s => s.ID == styleId))
            {
                var style = new StyleContainer(styleId, ExtractStyleName(tagText), FormattingRoutines.CreateFormatting(tagText, this), basedOn);
                SetDefaultCharacterStyle(style);
                characterStyleList.Add(style);
            }
        }

        public void AddDocumentVersion(string tagText)
        {
            var value = StringHelper.AttributeValue(tagText, "DOMVersion", false);
            if (value != null)
            {
                // A DOMVersion beginning with "6." maps to CS4 and any other value to Unknown.
                // When the attribute is absent, the version already recorded is left unchanged.
                DocumentVersion = value.StartsWith("6.", StringComparison.Ordinal) ? InxVersion.CS4 : InxVersion.Unknown;
            }
        }

        /// <summary>
        /// Uses the same first-definition-wins rule as AddCharacterFormatting but has no
        /// default-style check, and its list is separate, so the same ID can exist once per list.
        /// </summary>
        public void AddParagraphFormatting(string tagText)
        {
            var styleId = ExtractStyleID(tagText);
            var basedOn = StringHelper.AttributeValue(tagText, "basd", false);
            if (!paragraphStyleList.Any(s => s.ID == styleId))
            {
                var style = new StyleContainer(styleId, ExtractStyleName(tagText), FormattingRoutines.CreateFormatting(tagText, this), basedOn);
                paragraphStyleList.Add(style);
            }
        }

        /// <summary>
        /// Searches character styles first, so when a character style and a paragraph style match
        /// the same key, the character style is used. The stored formatting object is returned
        /// itself, not a clone, and null comes back for a null name or when nothing matches.
        /// </summary>
        public IFormattingGroup GetFormatting(string styleName)
        {
            if (styleName != null)
            {
                var styleComparer = GetFormattingComparerForStyle(styleName);
                var result = characterStyleList.FirstOrDefault(styleComparer) ?? paragraphStyleList.FirstOrDefault(styleComparer);
                if (result != null)
                {
                    return result.Formatting;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the stored paragraph formatting instance directly, or null when the name is null
        /// or does not match.
        /// </summary>
        public IFormattingGroup GetParagraphFormatting(string styleName)
        {
            IFormattingGroup formatting = null;
            if (styleName != null)
            {
                var styleComparer = GetFormattingComparerForStyle(styleName);
                var result = paragraphStyleList.FirstOrDefault(styleComparer);
                if (result != null)
                {
                    formatting = result.Formatting;
                }
            }

            return formatting;
        }

        public IFormattingGroup GetCharacterFormatting(string styleName)
        {
            IFormattingGroup formatting = null;
            if (styleName != null)
            {
                var styleComparer = GetFormattingComparerForStyle(styleName);
                var result = characterStyleList.FirstOrDefault(styleComparer);
                if (result != null)
                {
                    formatting = result.Formatting;
                }
            }

            // Character formatting is returned through Clone, unlike the other lookups, so the
            // caller gets the cloned object rather than the instance held in the list.
            if (formatting != null)
            {
                return (IFormattingGroup)formatting.Clone();
            }

            return formatting;
        }

        /// <summary>
        /// The style ID is the value of the tag's "Self" attribute.
        /// </summary>
        public string ExtractStyleID(string tagText)
        {
            return StringHelper.AttributeValue(tagText, "Self", true);
        }

        /// <summary>
        /// Lists IDs of character styles only, in insertion order; paragraph styles are not
        /// included.
        /// </summary>
        public List<string> GetStyleIDs()
        {
            var result = new List<string>();
            foreach (var container in characterStyleList)
            {
                result.Add(container.ID);
            }

            return result;
        }

        public List<string> GetStyleNames()
        {
            var result = new List<string>();
            foreach (var container in characterStyleList)
            {
                result.Add(container.Name);
            }

            return result;
        }

        /// <summary>
        /// Returns the name of the first character style with this ID, or an empty string when none
        /// matches, which includes IDs that exist only as paragraph styles.
        /// </summary>
        public string GetStyleName(string styleID)
        {
            foreach (var container in characterStyleList)
            {
                if (container.ID == styleID)
                {
                    return container.Name;
                }
            }

            return string.Empty;
        }

        internal void AddColor(string content)
        {
            colorManager.AddColor(content, false);
        }

        internal TextColor GetColorById(string colorID)
        {
            return colorManager.GetColorById(colorID);
        }

        internal string GetNameByColorID(string colorID)
        {
            return colorManager.GetColorDisplayName(colorID);
        }

        internal void AddStrokeStyle(string tagContent)
        {
            // The style is keyed by its "Self" value, and every "~sep~" in its "pnam" value is
            // turned into a space before the name is stored.
            strokeStyleManager.AddStrokeStyle(StringHelper.AttributeValue(tagContent, "Self", true), StringHelper.AttributeValue(tagContent, "pnam", true).Replace("~sep~", " "));
        }

        internal string GetStrokeStyleById(string strokeID)
        {
            // The ID goes through StringHelper.RemovePrefix before the lookup, so callers pass the
            // ID as it appears in references.
            return strokeStyleManager.GetStrokeStlyeById(StringHelper.RemovePrefix(strokeID));
        }

        internal bool IsTint(string colorID)
        {
            return colorManager.IsTint(StringHelper.RemovePrefix(colorID));
        }

        internal void AddTint(string tintTag)
        {            
            colorManager.AddTint(StringHelper.AttributeValue(tintTag, "Self", true));
        }

        /// <summary>
        /// Each list is resolved with its own merged set, so a parent is looked up only among
        /// styles of the same kind. Lookups made before this call see only each style's own
        /// formatting.
        /// </summary>
        internal void ProcessStyleHierarchy()
        {
            var mergedCharacterStyles = new HashSet<StyleContainer>();
            foreach (var style in characterStyleList)
            {
                MergeWithParentFormatting(style, characterStyleList, mergedCharacterStyles);
            }

            var mergedParagraphStyles = new HashSet<StyleContainer>();
            foreach (var style in paragraphStyleList)
            {
                MergeWithParentFormatting(style, paragraphStyleList, mergedParagraphStyles);
            }
        }

        /// <summary>
        /// Resolves a style by first resolving its parent chain through recursion, so inherited
        /// values come from fully merged ancestors.
        /// </summary>
        private static void MergeWithParentFormatting(StyleContainer style, List<StyleContainer> styleList, HashSet<StyleContainer> merged)
        {
            // Each style is merged only once, so chains are not merged repeatedly and cycles end.
            if (!merged.Add(style))
            {
                return;
            }

            // Bold and italic are read before UnderrideWith so that ConsiderBoldItalic sees the
            // style's own values rather than ones filled in from the parent.
            var nativeBold = style.Formatting.BoldValue();
            var nativeItalic = style.Formatting.ItalicValue();
            // In a cycle where A is based on B and B is based on A, A is marked first, B is then
            // merged, and B's lookup of A returns at once, so B takes in A's unmerged formatting
            // and the recursion stops.
            var formattingOfParentStyle = GetFormattingOfParentStyle(styleList, style.BaseStyle, merged);
            style.Formatting.UnderrideWith(formattingOfParentStyle);
            ConsiderBoldItalic(nativeBold, nativeItalic, style.Formatting, formattingOfParentStyle);
        }

        /// <summary>
        /// A missing or unmatched parent yields an empty FormattingGroup, so UnderrideWith adds
        /// nothing to the style.
        /// </summary>
        private static IFormattingGroup GetFormattingOfParentStyle(List<StyleContainer> styleList, string parentStyleName, HashSet<StyleContainer> merged)
        {
            var comparerForStyle = GetFormattingComparerForStyle(parentStyleName);
            var style = styleList.FirstOrDefault(comparerForStyle);
            if ((parentStyleName != null) && (style != null))
            {
                MergeWithParentFormatting(style, styleList, merged);
                return style.Formatting;
            }

            return new FormattingGroup();
        }

        /// <summary>
        /// Chooses which FormattingRoutines calls to make from the style's own values. Bold true
        /// with italic not true considers the parent's italic, and italic true with bold not true
        /// considers the parent's bold. Both explicitly false considers both, while both true or
        /// both unset makes no call.
        /// </summary>
        private static void ConsiderBoldItalic(Bold nativeBold, Italic nativeItalic, IFormattingGroup styleFormatting, IFormattingGroup formattingOfParentStyle)
        {
            if (nativeBold != null && nativeBold.Value)
            {
                if (nativeItalic == null || !nativeItalic.Value)
                {
                    FormattingRoutines.ConsiderItalicInBaseFormatting(styleFormatting, formattingOfParentStyle);
                }
            }

            if (nativeItalic != null && nativeItalic.Value)
            {
                if (nativeBold == null || !nativeBold.Value)
                {
                    FormattingRoutines.ConsiderBoldInBaseFormatting(styleFormatting, formattingOfParentStyle);
                }
            }

            if ((nativeBold != null && !nativeBold.Value) && (nativeItalic != null && !nativeItalic.Value))
            {
                FormattingRoutines.ConsiderItalicInBaseFormatting(styleFormatting, formattingOfParentStyle);
                FormattingRoutines.ConsiderBoldInBaseFormatting(styleFormatting, formattingOfParentStyle);
            }
        }

        /// <summary>
        /// Builds the predicate used for every lookup, where a null or empty name matches nothing.
        /// The prefix test is made on the original name but comparisons use the stripped one, so a
        /// name starting with "k_" or "c_" is matched against Name after RemovePrefix and any other
        /// name is matched against ID.
        /// </summary>
        private static Func<StyleContainer, bool> GetFormattingComparerForStyle(string styleName)
        {
            if (string.IsNullOrEmpty(styleName))
            {
                return e => false;
            }

            var styleWithoutPrefix = StringHelper.RemovePrefix(styleName);
            if (!styleName.StartsWith("k_", StringComparison.Ordinal) && !styleName.StartsWith("c_", StringComparison.Ordinal))
            {
                return e => e.ID == styleWithoutPrefix;
            }

            return e => e.Name == styleWithoutPrefix;
        }

        /// <summary>
        /// Performs a check that the current character style is the default no character style style
        /// If yes, it stores it so we can refer to it later
        /// </summary>
        /// <param name="style">Style objects created from a tagstring</param>
        private void SetDefaultCharacterStyle(StyleContainer style)
        {
            // Once the first matching style is stored, later styles with the same name do not
            // replace it; only the style's ID is kept.
            if (DefaultCharStyle == null && style.Name == "[No character style]")
            {
                DefaultCharStyle = style.ID;
            }
        }

        /// <summary>
        /// The display name comes from the tag's "pnam" attribute and is stored as read, without
        /// the "~sep~" replacement used for stroke styles.
        /// </summary>
        private string ExtractStyleName(string tagText)
        {
            return StringHelper.AttributeValue(tagText, "pnam", true);
        }
    }
}
