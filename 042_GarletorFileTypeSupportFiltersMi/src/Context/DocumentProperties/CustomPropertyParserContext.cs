/*
 * Holds the name and value of one custom document property while it is parsed: name and value are
 * set, BuildCurrentProperty turns them into CurrentProperty, and ResetCurrentProperty clears all
 * three before the next one.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DocumentProperties
{
    internal class CustomPropertyParserContext
    {
        private string _currentPropertyName;
        private string _currentPropertyValue;

        public virtual CustomDocumentProperty CurrentProperty { get; private set; }

        public virtual void SetCurrentPropertyName(string name)
        {
            _currentPropertyName = name;
        }

        /// <summary>
        /// False for both null and empty, so a name never set or set to an empty string counts as
        /// missing.
        /// </summary>
        public virtual bool CurrentPropertyHasName()
        {
            return !string.IsNullOrEmpty(_currentPropertyName);
        }

        public virtual void SetCurrentPropertyValue(string value)
        {
            _currentPropertyValue = value;
        }

        /// <summary>
        /// Uses whatever was set last; a value never set is passed as null.
        /// </summary>
        public virtual void BuildCurrentProperty()
        {
            CurrentProperty = new CustomDocumentProperty(_currentPropertyName, _currentPropertyValue);
        }

        public virtual void ResetCurrentProperty()
        {
            CurrentProperty = null;
            _currentPropertyName = null;
            _currentPropertyValue = null;
        }
    }
}
