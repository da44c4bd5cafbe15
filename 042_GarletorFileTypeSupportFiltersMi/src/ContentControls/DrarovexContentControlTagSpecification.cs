/*
 * Decides how a content control's tag is treated during extraction and whether its default or
 * regular text is offered for translation. The decision uses the control's type, its locked flag
 * and whether it is showing placeholder text. Three static type lists drive every decision: types
 * with translatable default text, types with translatable regular text, and types always handled
 * as placeholder tags. Locking overrides the type: a locked control is always a placeholder tag
 * and never yields text. Picture is never treated as showing placeholder text.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentControls
{
    internal class DrarovexContentControlTagSpecification
    {
        private static readonly List<string> ContentControlTypesWithTranslatableDefaultText =
            new List<string> {"Text", "DatePicker", "ComboBox", "DropDownList"};

        private static readonly List<string> ContentControlTypesWithTranslatableRegularText =
            new List<string> {"Text", "Picture", "ComboBox", "DropDownList"};

        private static readonly List<string> ContentControlTypesAlwaysHandledAsPlaceholderTags =
            new List<string> {"CheckBox", "DatePicker", "ComboBox", "DropDownList"};

        private readonly string _contentControlType;
        private readonly bool _isLockedContentControl;
        private readonly bool _isShowingPlaceholderText;

        public string ContentControlType
        {
            get { return _contentControlType; }
        }

        public DrarovexContentControlTagSpecification(string contentControlType, bool isLockedContentControl,
            bool isShowingPlaceholderText)
        {
            _contentControlType = contentControlType;
            _isLockedContentControl = isLockedContentControl;
            _isShowingPlaceholderText = isShowingPlaceholderText;
        }

        public virtual bool IsHandledAsTagWithTranslatableContent()
        {
            if (_isLockedContentControl) return false;
            // With placeholder text showing, the default-text list decides; otherwise the
            // regular-text list does. An unlocked DatePicker returns true while its placeholder
            // shows and false otherwise.
            return IsShowingPlaceholderForText() ? IsContentControlWithTranslatableDefaultText() : IsContentControlWithTranslatableRegularText();
        }

        public virtual bool IsHandledAsPlaceholderTag()
        {
            // Type-based placeholder handling applies whether or not the control is locked, so a
            // CheckBox is always a placeholder tag.
            return _isLockedContentControl || ContentControlTypesAlwaysHandledAsPlaceholderTags.Contains(_contentControlType);
        }

        public virtual bool IsHandledAsPlaceholderTagWithTranslatableText()
        {
            // An unlocked ComboBox not showing placeholder text is a placeholder tag with
            // extracted regular text, so this is true. A CheckBox is in neither text list, so this
            // is false.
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

        private bool CanExtractTextContentForTranslation()
        {
            return !_isLockedContentControl && !IsContentControlWithNonTranslatableText();
        }

        private bool MustExtractRegularTextForTranslation()
        {
            // The placeholder check makes this exclusive with the default-text case, so at most
            // one of the two holds.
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

        private bool IsShowingPlaceholderForText()
        {
            // A Picture showing placeholder text still counts as regular content, so its regular
            // text can be extracted.
            return _isShowingPlaceholderText && _contentControlType != "Picture";
        }
    }
}
