/*
 * Keeps paragraph properties per list level, keyed by level number, and merges them level by
 * level. Override and OverrideWithFontReference return new instances rather than changing this
 * one, and both look only at levels 0 through 8, so entries stored under higher levels are dropped
 * from their results.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations
{
    internal class TextListStyles
    {
        private ListLevelParagraphProperties _defaultParagraphProperties;

        private readonly IDictionary<byte, ListLevelParagraphProperties> _listLevelParagraphProperties;

        public TextListStyles() : this(new Dictionary<byte, ListLevelParagraphProperties>())
        {
        }

        /// <summary>
        /// Copies the level map into a new dictionary, so adding or replacing levels on the copy
        /// leaves the source's map unchanged.
        /// </summary>
        public TextListStyles(TextListStyles other)
            : this(new Dictionary<byte, ListLevelParagraphProperties>(other._listLevelParagraphProperties))
        {
        }

        private TextListStyles(IDictionary<byte, ListLevelParagraphProperties> listLevelParagraphProperties)
        {
            _defaultParagraphProperties = new ListLevelParagraphProperties();
            _listLevelParagraphProperties = listLevelParagraphProperties;
        }

        /// <summary>
        /// A repeated level is merged by calling Override on the incoming properties with the
        /// stored ones as argument.
        /// </summary>
        public void AddOrOverrideParagraphProperties(byte listLevel, ListLevelParagraphProperties paragraphProperties)
        {
            if (_listLevelParagraphProperties.TryGetValue(listLevel, out var previousParagraphProperties))
            {
                _listLevelParagraphProperties[listLevel] = paragraphProperties.Override(previousParagraphProperties);
            }
            else
            {
                _listLevelParagraphProperties[listLevel] = paragraphProperties;
            }
        }

        public bool TryGetParagraphProperties(byte listLevel, out ListLevelParagraphProperties paragraphProperties)
        {
            return _listLevelParagraphProperties.TryGetValue(listLevel, out paragraphProperties);
        }

        public void SetDefaultParagraphProperties(ListLevelParagraphProperties paragraphProperties)
        {
            _defaultParagraphProperties = paragraphProperties;
        }

        /// <summary>
        /// Levels present on both sides are merged with this instance's properties as the receiver,
        /// and a level on one side only is taken as is. For example, levels {0, 2} here and {2, 5}
        /// in other give 0 from this, 2 merged and 5 from other.
        /// </summary>
        public TextListStyles Override(TextListStyles other)
        {
            var listLevelParagraphProperties = new Dictionary<byte, ListLevelParagraphProperties>();
            for (byte i = 0; i < 9; i++)
            {
                if (TryGetParagraphProperties(i, out var currentParagraphProperties))
                {
                    if (other.TryGetParagraphProperties(i, out var otherParagraphProperties))
                        listLevelParagraphProperties[i] = currentParagraphProperties.Override(otherParagraphProperties);
                    else
                        listLevelParagraphProperties[i] = currentParagraphProperties;
                }
                else
                {
                    if (other.TryGetParagraphProperties(i, out var otherParagraphProperties))
                        listLevelParagraphProperties[i] = otherParagraphProperties;
                }
            }

            return new TextListStyles(listLevelParagraphProperties);
        }

        /// <summary>
        /// Only levels this instance already has appear in the result, each with the font reference
        /// applied.
        /// </summary>
        public TextListStyles OverrideWithFontReference(FontReference fontReference)
        {
            var listLevelParagraphProperties = new Dictionary<byte, ListLevelParagraphProperties>();
            for (byte i = 0; i < 9; i++)
            {
                if (TryGetParagraphProperties(i, out var currentParagraphProperties))
                {
                    listLevelParagraphProperties[i] = currentParagraphProperties.OverrideWithFontReference(fontReference);
                }
            }

            return new TextListStyles(listLevelParagraphProperties);
        }
    }
}
