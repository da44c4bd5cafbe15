/*
 * Holds a drawing font as up to four markup entities (Latin, East Asian, complex script and
 * symbol), each of whose typeface comes from its "typeface" attribute. Setting one of the first
 * three entities also stores its typeface string at that moment, while the symbol typeface is read
 * from its entity on each access. GetApplicableTypeFace picks one stored typeface from the
 * language's script class. AreEqual compares two fonts slot by slot, and Set and Override build
 * new instances in which this font's entities take precedence over the other's.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting
{
    internal class DrawingFont
    {
        private Entity _latinFontEntity;
        private Entity _eastAsianFontEntity;
        private Entity _complexScriptEntity;

        public DrawingFont()
        {
        }

        /// <summary>
        /// Stores typeface strings without entities, so HasValue stays false and AreEqual returns
        /// false for an instance built only this way.
        /// </summary>
        public DrawingFont(string latinFontTypeface, string eastAsianFontTypeface, string complexScriptFontTypeface)
        {
            LatinFontTypeface = latinFontTypeface;
            EastAsianFontTypeface = eastAsianFontTypeface;
            ComplexScriptFontTypeface = complexScriptFontTypeface;
        }

        /// <summary>
        /// East Asian is tested before bidi, so a language counted as both gets the East Asian
        /// typeface; the result is null when the chosen slot was never set.
        /// </summary>
        public string GetApplicableTypeFace(Language language)
        {
            if (LanguageCulture.IsEastAsianLanguage(language))
            {
                return EastAsianFontTypeface;
            }

            if (LanguageCulture.IsBidiLanguage(language))
            {
                return ComplexScriptFontTypeface;
            }

            return LatinFontTypeface;
        }

        public string LatinFontTypeface { get; private set; }
        public Entity LatinFontTypeEntity
        {
            get 
            { 
                return _latinFontEntity; 
            }
            set
            {
                _latinFontEntity = value;
                LatinFontTypeface = GetTypefaceAttributeValue(_latinFontEntity);
            }
        }
        public string EastAsianFontTypeface { get; private set; }
        public Entity EastAsianFontTypeEntity
        {
            get
            {
                return _eastAsianFontEntity;
            }
            set
            {
                _eastAsianFontEntity = value;
                EastAsianFontTypeface = GetTypefaceAttributeValue(_eastAsianFontEntity);
            }
        }
        public string ComplexScriptFontTypeface { get; private set; }
        public Entity ComplexScriptFontTypeEntity
        {
            get
            {
                return _complexScriptEntity;
            }
            set
            {
                _complexScriptEntity = value;
                ComplexScriptFontTypeface = GetTypefaceAttributeValue(_complexScriptEntity);
            }
        }

        public Entity SymbolFontEntity { get; set; }

        public string SymbolFontTypeFace
        {
            get
            {
                return GetTypefaceAttributeValue(SymbolFontEntity);
            }
        }

        /// <summary>
        /// A null entity gives a null typeface, which lets the setters clear a slot by assigning
        /// null.
        /// </summary>
        private static string GetTypefaceAttributeValue(Entity fontTypeEntity)
        {
            if (fontTypeEntity == null)
            {
                return null;
            }

            return fontTypeEntity.GetAttributeValue("typeface");
        }

        /// <summary>
        /// Checks entities only, ignoring typefaces given directly to the string constructor.
        /// </summary>
        public bool HasValue()
        {
            return LatinFontTypeEntity != null ||
                EastAsianFontTypeEntity != null ||
                ComplexScriptFontTypeEntity != null ||
                SymbolFontEntity != null;
        }

        /// <summary>
        /// A slot that is null on either side counts as matching, and the symbol slot is not
        /// compared. For example, this font with only a Latin entity and another with only an East
        /// Asian entity are equal, since every compared pair has a null side.
        /// </summary>
        public bool AreEqual(DrawingFont other)
        {
            if (other == null)
            {
                return false;
            }

            var entityEqualityComparer = new FormattingEntityEqualityComparer();
            var hasContent = HasValue() && other.HasValue();

            return hasContent &&
                   CompareFontEntity(LatinFontTypeEntity, other.LatinFontTypeEntity, entityEqualityComparer) &&
                   CompareFontEntity(EastAsianFontTypeEntity, other.EastAsianFontTypeEntity, entityEqualityComparer) &&
                   CompareFontEntity(ComplexScriptFontTypeEntity, other.ComplexScriptFontTypeEntity, entityEqualityComparer);
        }

        private static bool CompareFontEntity(Entity firstFontEntity, Entity otherFontEntity,
            FormattingEntityEqualityComparer equalityComparer)
        {
            return firstFontEntity == null || otherFontEntity == null || equalityComparer.Equals(firstFontEntity, otherFontEntity);
        }

        /// <summary>
        /// When this font has no entity, the result is an empty font and the other font's entities
        /// are discarded.
        /// </summary>
        public DrawingFont Set(DrawingFont other)
        {
            if (!HasValue())
            {
                return new DrawingFont();
            }

            return Override(other);
        }

        /// <summary>
        /// Each slot takes this font's entity and falls back to the other's only when this one is
        /// null; assigning through the entity setters recomputes the typeface strings.
        /// </summary>
        public DrawingFont Override(DrawingFont other)
        {
            return new DrawingFont
            {
                LatinFontTypeEntity = LatinFontTypeEntity ?? other.LatinFontTypeEntity,
                EastAsianFontTypeEntity = EastAsianFontTypeEntity ?? other.EastAsianFontTypeEntity,
                ComplexScriptFontTypeEntity = ComplexScriptFontTypeEntity ?? other.ComplexScriptFontTypeEntity,
                SymbolFontEntity = SymbolFontEntity ?? other.SymbolFontEntity
            };
        }
    }
}
