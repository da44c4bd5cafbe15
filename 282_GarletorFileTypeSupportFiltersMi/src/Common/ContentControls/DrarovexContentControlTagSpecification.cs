/*
 * Decides how a content control is treated for translation, using its type name, its locked flag
 * and whether it shows placeholder text. It answers three questions: is the control a tag pair
 * with translatable content, is it a placeholder tag, and must its default or regular text be
 * extracted. Three static type lists drive every answer, and the public predicates combine the
 * private ones. So a locked control never has text extracted and always counts as a placeholder.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.ContentControls
{
    internal class DrarovexContentControlTagSpecification
    {
        private readonly string _contentControlType;
        private readonly bool _isLockedContentControl;

        private readonly bool _isShowingPlaceholderText;

        /// <summary>
        /// Type matching uses exact, case-sensitive string equality, so a null or unknown type name
        /// is in none of the three lists and every list check returns false for it.
        /// </summary>
        private static readonly List<string> ContentControlTypesWithTranslatableDefaultText = new List<string>
        {
            "Text", "DatePicker", "ComboBox", "DropDownList"
        };
        private static readonly List<string> ContentControlTypesWithTranslatableRegularText = new List<string>
        {
            "Text", "Picture", "ComboBox", "DropDownList"
        };
        /// <summary>
        /// CheckBox appears here but in neither text list, so an unlocked CheckBox becomes a
        /// placeholder with nothing to extract.
        /// </summary>
        private static readonly List<string> ContentControlTypesAlwaysHandledAsPlaceholderTags = new List<string>
        {
            "CheckBox", "DatePicker", "ComboBox", "DropDownList"
        };

        public DrarovexContentControlTagSpecification(string contentControlType, bool isLockedContentControl,
                                                    bool isShowingPlaceholderText)
        {
            _contentControlType = contentControlType;
            _isLockedContentControl = isLockedContentControl;
            _isShowingPlaceholderText = isShowingPlaceholderText;
        }

        /// <summary>
        /// Example: an unlocked ComboBox showing placeholder text checks the default-text list and
        /// returns true. An unlocked Picture with the placeholder flag set is treated as not
        /// showing placeholder text, so it checks the regular-text list, which also returns true.
        /// </summary>
        public virtual bool IsHandledAsTagWithTranslatableContent()
        {
            if (_isLockedContentControl)
            {
                return false;
            }
            if (!IsShowingPlaceholderForText())
            {
                return IsContentControlWithTranslatableRegularText();
            }
            return IsContentControlWithTranslatableDefaultText();
        }

        public virtual bool IsHandledAsPlaceholderTag()
        {
            if (_isLockedContentControl)
            {
                return true;
            }
            return ContentControlTypesAlwaysHandledAsPlaceholderTags.Contains(_contentControlType);
        }

        /// <summary>
        /// True for placeholder types that still carry text, such as an unlocked DropDownList or
        /// DatePicker with placeholder text. False for CheckBox, which is in neither text list.
        /// </summary>
        public virtual bool IsHandledAsPlaceholderTagWithTranslatableText()
        {
            return IsHandledAsPlaceholderTag() && MustExtractTextForTranslation();
        }

        public virtual bool MustExtractDefaultTextForTranslation()
        {
            return IsShowingPlaceholderForText() && CanExtractTextContentForTranslation() && IsContentControlWithTranslatableDefaultText();
        }

        public virtual bool MustExtractTextForTranslation()
        {
            return MustExtractDefaultTextForTranslation() || MustExtractRegularTextForTranslation();
        }

        /// <summary>
        /// Types found in neither text list are rejected here, so both MustExtract paths return
        /// false for them.
        /// </summary>
        private bool CanExtractTextContentForTranslation()
        {
            return !_isLockedContentControl && !IsContentControlWithNonTranslatableText();
        }

        private bool MustExtractRegularTextForTranslation()
        {
            return CanExtractTextContentForTranslation() && !IsShowingPlaceholderForText() && IsContentControlWithTranslatableRegularText();
        }

        private bool IsContentControlWithNonTranslatableText()
        {
            return !IsContentControlWithTranslatableDefaultText() && !IsContentControlWithTranslatableRegularText();
        }

        private bool IsContentControlWithTranslatableDefaultText()
        {
            return ContentControlTypesWithTranslatableDefaultText.Contains(_contentControlType);
        }

        private bool IsContentControlWithTranslatableRegularText()
        {
            return ContentControlTypesWithTranslatableRegularText.Contains(_contentControlType);
        }

        /// <summary>
        /// A Picture never counts as showing placeholder text, whatever the flag says, so it always
        /// follows the regular-text path.
        /// </summary>
        private bool IsShowingPlaceholderForText()
        {
            return _isShowingPlaceholderText && _contentControlType != "Picture";
        }
    }
}
