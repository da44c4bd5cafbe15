/*
 * Models one MIF font change: a tag plus optional properties, where null means the property was
 * not given. ApplyPropertiesFrom overlays another font's given values, ApplyMissingPropertiesOnly
 * fills gaps from the last font seen unless the tagged catalog font defines them, and Diff splits
 * two fonts into shared and differing properties. Property tags with no dedicated property live in
 * OtherEntities as name and value strings and take part in each of these operations. Equals
 * compares all properties, with strings compared ordinally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font
{
    /// <summary>
    /// Every property is nullable or a reference, so that "absent" can be told apart from a value
    /// such as FWeight.Regular or FStrike false.
    /// </summary>
    internal class Font : ITextLineContent, IMessage, IParaLineContent
    {
        public string FTag { get; set; }

        public FWeight? FWeight { get; set; }

        public FAngle? FAngle { get; set; }

        public string FSize { get; set; }

        public FUnderlining? FUnderlining { get; set; }

        public bool? FStrike { get; set; }

        public FPosition? FPosition { get; set; }

        public string FCase { get; set; }

        public string FColor { get; set; }

        public string FBackgroundColor { get; set; }

        public string FFamily { get; set; }

        public string FLanguage { get; set; }

        /// <summary>
        /// Starts empty; keys are entity names and values are their text.
        /// </summary>
        public Dictionary<string, string> OtherEntities { get; set; }

        public Font()
        {
            OtherEntities = new Dictionary<string, string>();
        }

        /// <summary>
        /// Copies every property; OtherEntities gets a new dictionary with the same pairs, so
        /// adding to the clone's entities leaves this font's entities unchanged.
        /// </summary>
        public Font Clone()
        {
            return new Font
            {
                FTag = this.FTag,
                FWeight = this.FWeight,
                FAngle = this.FAngle,
                FSize = this.FSize,
                FUnderlining = this.FUnderlining,
                FStrike = this.FStrike,
                FPosition = this.FPosition,
                FCase = this.FCase,
                FColor = this.FColor,
                FBackgroundColor = this.FBackgroundColor,
                FFamily = this.FFamily,
                FLanguage = this.FLanguage,
                OtherEntities = new Dictionary<string, string>(OtherEntities),
            };
        }

        /// <summary>
        /// Overwrites a property only where source gives a value, so a source carrying just FWeight
        /// Bold changes the weight and leaves everything else; a null source changes nothing.
        /// </summary>
        public void ApplyPropertiesFrom(Font source)
        {
            if (source == null)
            {
                return;
            }

            if (source.FTag != null)
            {
                FTag = source.FTag;
            }

            if (source.FWeight.HasValue)
            {
                FWeight = source.FWeight;
            }

            if (source.FAngle.HasValue)
            {
                FAngle = source.FAngle;
            }

            if (source.FSize != null)
            {
                FSize = source.FSize;
            }

            if (source.FUnderlining.HasValue)
            {
                FUnderlining = source.FUnderlining;
            }

            if (source.FStrike.HasValue)
            {
                FStrike = source.FStrike;
            }

            if (source.FPosition.HasValue)
            {
                FPosition = source.FPosition;
            }

            if (source.FCase != null)
            {
                FCase = source.FCase;
            }

            if (source.FColor != null)
            {
                FColor = source.FColor;
            }

            if (source.FBackgroundColor != null)
            {
                FBackgroundColor = source.FBackgroundColor;
            }

            if (source.FFamily != null)
            {
                FFamily = source.FFamily;
            }

            if (source.FLanguage != null)
            {
                FLanguage = source.FLanguage;
            }

            // Entities are merged by key: source values replace same-named entries and new keys
            // are added, and none are removed.
            foreach (var entity in source.OtherEntities)
            {
                OtherEntities[entity.Key] = entity.Value;
            }
        }

        /// <summary>
        /// Fills each property that is still null here from lastSeen, the reverse of
        /// ApplyPropertiesFrom: values already set on this font always win.
        /// </summary>
        public void ApplyMissingPropertiesOnly(Font lastSeen, List<Font> fontCatalog)
        {
            if (lastSeen == null)
            {
                return;
            }

            // An empty tag differs from a null tag: a null tag inherits the tag as well, while an
            // empty tag inherits nothing.
            if (FTag == string.Empty)
            {
                // MIF's reset tag <Font <FTag `'>> - do not inherit from last seen font
                return;
            }

            // Stays null when the tag is inherited, or when the catalog is null or lacks the tag,
            // and in that case every missing property is inherited.
            Font catalogFont = null;
            if (FTag == null)
            {
                FTag = lastSeen.FTag;
            }
            else
            {
                // If there's a tag, check if the tag font has any of the missing attributes and if so, do not inherit them. 
                // FrameMaker doesn't seem to see tag's attributes as missing - only empty or absent enum values.
                catalogFont = fontCatalog?.FirstOrDefault(f => f.FTag == this.FTag);
            }

            // Example: this font has FTag "Emphasis" and no FWeight or FAngle, the catalog's
            // Emphasis font sets FWeight but not FAngle, and lastSeen is Bold and Italic. FWeight
            // stays null so the tag's weight applies, while FAngle becomes Italic.
            if (FWeight == null 
                && (catalogFont == null || catalogFont.FWeight == null))
            {
                FWeight = lastSeen.FWeight;
            }

            if (FAngle == null
                && (catalogFont == null || catalogFont.FAngle == null))
            {
                FAngle = lastSeen.FAngle;
            }

            if (FSize == null
                && (catalogFont == null || catalogFont.FSize == null))
            {
                FSize = lastSeen.FSize;
            }

            if (FUnderlining == null
                && (catalogFont == null || catalogFont.FUnderlining == null))
            {
                FUnderlining = lastSeen.FUnderlining;
            }

            if (FStrike == null
                && (catalogFont == null || catalogFont.FStrike == null))
            {
                FStrike = lastSeen.FStrike;
            }

            if (FPosition == null
                && (catalogFont == null || catalogFont.FPosition == null))
            {
                FPosition = lastSeen.FPosition;
            }

            if (FCase == null
                && (catalogFont == null || catalogFont.FCase == null))
            {
                FCase = lastSeen.FCase;
            }

            if (FColor == null
                && (catalogFont == null || catalogFont.FColor == null))
            {
                FColor = lastSeen.FColor;
            }

            if (FBackgroundColor == null
                && (catalogFont == null || catalogFont.FBackgroundColor == null))
            {
                FBackgroundColor = lastSeen.FBackgroundColor;
            }

            if (FFamily == null
                && (catalogFont == null || catalogFont.FFamily == null))
            {
                FFamily = lastSeen.FFamily;
            }

            if (FLanguage == null
                && (catalogFont == null || catalogFont.FLanguage == null))
            {
                FLanguage = lastSeen.FLanguage;
            }

            // Entities follow the same rule for each key: a key is inherited only when neither
            // this font nor the catalog font has it.
            foreach (var otherEntityValue in lastSeen.OtherEntities)
            {
                if (!OtherEntities.ContainsKey(otherEntityValue.Key)
                    && (catalogFont == null || !catalogFont.OtherEntities.ContainsKey(otherEntityValue.Key)))
                {
                    OtherEntities.Add(otherEntityValue.Key, otherEntityValue.Value);
                }
            }
        }

        /// <summary>
        /// A font without any of the recognized attributes can make sense in presence of registered &lt;Decimal NN&gt;.
        /// So, this method takes into account the <see cref="OtherEntities"/> as well
        /// </summary>
        public bool HasAnyAttributes()
        {
            // An empty FTag counts as an attribute here, since only null is tested.
            if (FTag != null
                || FWeight != null
                || FAngle != null
                || FSize != null
                || FUnderlining != null
                || FStrike != null
                || FPosition != null
                || FCase != null
                || FColor != null
                || FBackgroundColor != null
                || FFamily != null
                || FLanguage != null
                || OtherEntities.Any())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each property lands in CommonAttributes when it is equal in both fonts, in both InThis
        /// and InOther when both set it differently, and on one side only when the other font lacks
        /// it; other must not be null, because its properties are read directly.
        /// </summary>
        public FontDiffResult Diff(Font other)
        {
            FontDiffResult fontDiffResult = new FontDiffResult();

            AddAttributeToDiffResult(fontDiffResult, other, f => f.FTag, (f, val) => f.FTag = val);
            AddAttributeToDiffResult(fontDiffResult, other, f => f.FWeight, (f, val) => f.FWeight = val);
            AddAttributeToDiffResult(fontDiffResult, other, f => f.FAngle, (f, val) => f.FAngle = val);
            AddAttributeToDiffResult(fontDiffResult, other, f => f.FSize, (f, val) => f.FSize = val);
            AddAttributeToDiffResult(fontDiffResult, other, f => f.FUnderlining, (f, val) => f.FUnderlining = val);
            AddAttributeToDiffResult(fontDiffResult, other, f => f.FStrike, (f, val) => f.FStrike = val);
            AddAttributeToDiffResult(fontDiffResult, other, f => f.FPosition, (f, val) => f.FPosition = val);
            AddAttributeToDiffResult(fontDiffResult, other, f => f.FCase, (f, val) => f.FCase = val);
            AddAttributeToDiffResult(fontDiffResult, other, f => f.FColor, (f, val) => f.FColor = val);
            AddAttributeToDiffResult(fontDiffResult, other, f => f.FBackgroundColor, (f, val) => f.FBackgroundColor = val);
            AddAttributeToDiffResult(fontDiffResult, other, f => f.FFamily, (f, val) => f.FFamily = val);
            AddAttributeToDiffResult(fontDiffResult, other, f => f.FLanguage, (f, val) => f.FLanguage = val);

            AddDiffForOtherEntities(fontDiffResult, other);

            return fontDiffResult;
        }

        /// <summary>
        /// Example: this {A:1, B:2} and other {A:1, B:3, C:4} give common {A:1}, InThis {B:2} and
        /// InOther {B:3, C:4}; values are compared with ordinal string equality.
        /// </summary>
        private void AddDiffForOtherEntities(FontDiffResult result, Font other)
        {
            // Entities in this & other
            foreach (var thisEntityKVP in OtherEntities)
            {
                if (other.OtherEntities.TryGetValue(thisEntityKVP.Key, out var otherValue))
                {
                    if (thisEntityKVP.Value == otherValue)
                    {
                        result.CommonAttributes.OtherEntities.Add(thisEntityKVP.Key, thisEntityKVP.Value);
                    }
                    else
                    {
                        result.InThis.OtherEntities.Add(thisEntityKVP.Key, thisEntityKVP.Value);
                        result.InOther.OtherEntities.Add(thisEntityKVP.Key, otherValue);
                    }
                }
                else // Entity only in this
                {
                    result.InThis.OtherEntities.Add(thisEntityKVP.Key, thisEntityKVP.Value);
                }
            }

            // Entities only in other
            foreach (var otherEntityKVP in other.OtherEntities)
            {
                // The first loop already handled keys present in both fonts, so only keys missing
                // here are added, which keeps Add from meeting a duplicate key.
                if (!OtherEntities.ContainsKey(otherEntityKVP.Key))
                {
                    result.InOther.OtherEntities.Add(otherEntityKVP.Key, otherEntityKVP.Value);
                }
            }
        }

        /// <summary>
        /// Serves both the string and the nullable enum or bool properties through a getter and
        /// setter pair, so one routine handles all twelve properties.
        /// </summary>
        private void AddAttributeToDiffResult<T>(FontDiffResult result, Font other, Func<Font, T> getter, Action<Font, T> setter)
        {
            T thisValue = getter(this);
            T otherValue = getter(other);

            // When both values are null, InOther is given null, which leaves it unset, so a
            // property absent on both sides appears nowhere in the result.
            if (thisValue == null)
            {
                setter(result.InOther, otherValue);
            }
            else if (otherValue == null)
            {
                setter(result.InThis, thisValue);
            }
            else if (thisValue.Equals(otherValue))
            {
                setter(result.CommonAttributes, thisValue);
            }
            else
            {
                setter(result.InThis, thisValue);
                setter(result.InOther, otherValue);
            }
        }

        /// <summary>
        /// Three fresh fonts whose properties start null; only the properties that Diff writes
        /// carry values.
        /// </summary>
        public class FontDiffResult
        {
            public Font CommonAttributes { get; } = new Font();

            public Font InThis { get; } = new Font();

            public Font InOther { get; } = new Font();
        }

        /// <summary>
        /// Returns FFamily only when MifConstants.Symbols contains it, and otherwise null.
        /// </summary>
        public string GetFontFamilyIfSymbolFont()
        {
            if (MifConstants.Symbols.Contains(this.FFamily))
            {
                return this.FFamily;
            }

            return null;
        }

        public override bool Equals(object obj)
        {
            // Null and objects of other types are unequal.
            if (!(obj is Font otherFont))
            {
                return false;
            }

            // OtherEntities are compared pair by pair in enumeration order, so the same entries in
            // a different order make the fonts unequal.
            return string.Equals(this.FTag, otherFont.FTag, StringComparison.Ordinal)
                && this.FWeight == otherFont.FWeight
                && this.FAngle == otherFont.FAngle
                && string.Equals(this.FSize, otherFont.FSize, StringComparison.Ordinal)
                && this.FUnderlining == otherFont.FUnderlining
                && this.FStrike == otherFont.FStrike
                && this.FPosition == otherFont.FPosition
                && string.Equals(this.FCase, otherFont.FCase, StringComparison.Ordinal)
                && string.Equals(this.FColor, otherFont.FColor, StringComparison.Ordinal)
                && string.Equals(this.FBackgroundColor, otherFont.FBackgroundColor, StringComparison.Ordinal)
                && string.Equals(this.FFamily, otherFont.FFamily, StringComparison.Ordinal)
                && string.Equals(this.FLanguage, otherFont.FLanguage, StringComparison.Ordinal)
                && this.OtherEntities.SequenceEqual(otherFont.OtherEntities);
        }
    }
}
